using System.Collections.Generic;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Impl
{
    /// <summary>
    /// An XY chart whose series are kept under the key of the data set they came from.
    /// </summary>
    public class ChartXY : IChart
    {
        private readonly Dictionary<string, List<ChartSeries>> seriesBySet = new Dictionary<string, List<ChartSeries>>();

        public ChartXY(string title)
        {
            Title = title;
        }

        public string Title { get; }
        public ChartInfo Info { get; set; }
        public IReadOnlyDictionary<string, List<ChartSeries>> SeriesBySet => seriesBySet;

        public void AddSeriesForUniqueSet(string setKey, ChartSeries series)
        {
            if (!seriesBySet.TryGetValue(setKey, out var list))
            {
                list = new List<ChartSeries>();
                seriesBySet.Add(setKey, list);
            }
            list.Add(series);
        }
    }
}
