using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider
{
    /// <summary>
    /// Finds the chart providers of this library by the name and sub-variant of their
    /// [ChartableData] attribute.
    /// </summary>
    public static class ChartableDataRegistry
    {
        /// <summary>
        /// Creates the provider listed under name and subVariant (blank for a model with none).
        /// Throws KeyNotFoundException when no provider is listed so.
        /// </summary>
        public static IChartable Get(string name, string subVariant)
        {
            var type = typeof(ChartableDataRegistry).Assembly.GetTypes().FirstOrDefault(t =>
                typeof(IChartable).IsAssignableFrom(t) && !t.IsAbstract
                && t.GetCustomAttribute<ChartableDataAttribute>() is ChartableDataAttribute a
                && a.Name == name && a.SubVariant == subVariant);
            if (type is null)
            {
                throw new KeyNotFoundException($"No chart provider is listed under \"{name}\", \"{subVariant}\".");
            }
            return (IChartable)Activator.CreateInstance(type);
        }
    }
}
