using System;

namespace Melmedex.MngdEngrData.ChartDataProvider.Interfaces
{
    /// <summary>
    /// Lists a chart provider under a name and a sub-variant; the third field is free text.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ChartableDataAttribute : Attribute
    {
        public ChartableDataAttribute(string name, string subVariant, string description)
        {
            Name = name;
            SubVariant = subVariant;
            Description = description;
        }

        public string Name { get; }
        public string SubVariant { get; }
        public string Description { get; }
    }
}
