namespace Melmedex.MngdEngrData.ChartDataProvider.Impl
{
    /// <summary>
    /// Describes how a chart is drawn: its axes.
    /// </summary>
    public class ChartInfo
    {
        public ChartInfo(Axis axis)
        {
            Axis = axis;
        }

        public Axis Axis { get; }
    }
}
