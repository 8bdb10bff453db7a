namespace Melmedex.MngdEngrData.ChartDataProvider.Impl
{
    /// <summary>
    /// The axis labels of a chart; an XY chart leaves the Z label blank.
    /// </summary>
    public class Axis
    {
        public Axis(string xLabel, string yLabel, string zLabel)
        {
            XLabel = xLabel;
            YLabel = yLabel;
            ZLabel = zLabel;
        }

        public string XLabel { get; }
        public string YLabel { get; }
        public string ZLabel { get; }
    }
}
