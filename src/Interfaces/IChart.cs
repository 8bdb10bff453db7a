using System.Collections.Generic;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;

namespace Melmedex.MngdEngrData.ChartDataProvider.Interfaces
{
    /// <summary>
    /// A chart as returned by <see cref="IChartable.Create"/>: its title, its axis labels and,
    /// for each data-set key, the series computed from that set.
    /// </summary>
    public interface IChart
    {
        string Title { get; }
        ChartInfo Info { get; }
        IReadOnlyDictionary<string, List<ChartSeries>> SeriesBySet { get; }
    }
}
