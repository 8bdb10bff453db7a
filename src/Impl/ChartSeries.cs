using System.Collections.Generic;

namespace Melmedex.MngdEngrData.ChartDataProvider.Impl
{
    /// <summary>
    /// One named curve of a chart, its points in the order they were added.
    /// </summary>
    public class ChartSeries
    {
        private readonly List<(double X, double Y)> points = new List<(double X, double Y)>();

        public ChartSeries(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public IReadOnlyList<(double X, double Y)> Points => points;

        public void AddPoint(double x, double y)
        {
            points.Add((x, y));
        }
    }
}
