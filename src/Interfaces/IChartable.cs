namespace Melmedex.MngdEngrData.ChartDataProvider.Interfaces
{
    /// <summary>
    /// A provider that turns its input data into a chart.
    /// </summary>
    public interface IChartable
    {
        IChart Create(object data);
    }
}
