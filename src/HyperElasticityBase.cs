/*
 * Shared base for every hyperelastic model chart. Create takes a map from data set name to input
 * values, asks the subclass for series per set, and adds each series to one XY chart under its set
 * name. Subclasses supply the title and the per-set logic and call SetAttributes to build the
 * native attribute list. Every model uses the function name "Hyper" and the three series names in
 * SeriesNames.
 */
using System;
using System.Collections.Generic;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity
{
    internal abstract class HyperelasticityBase : IChartable
    {
        protected const string xAxisLabel = "Strain";
        protected const string yAxisLabel = "Stress";

        /// <summary>
        /// Passed to GetChartData, which makes one series per name and asks the library for that
        /// name's curve, so these three strings decide which curves each data set gets.
        /// </summary>
        protected List<string> SeriesNames = new List<string> { "unia", "biax", "shea" };

        protected abstract string ChartTitle { get; }
        protected abstract List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input);

        protected string FunctionName => "Hyper";

        public IChart Create(object data)
        {
            if (data is null)
            {
                throw new ArgumentNullException(Message.CanNotBeNullOrEmpty("input data for Hyperelasticity Base model"));
            }

            // Any other type of data, even a dictionary with different value types, fails the cast
            // and throws InvalidCastException.
            var inputVariables = data as IDictionary<string, IReadOnlyDictionary<string, double>>;
            if (inputVariables is null)
            {
                throw new InvalidCastException($"{Message.CanNotCastToType("IDictionary<string, IReadOnlyDictionary<string, double>>")} : Hyperelasticity");
            }
            // An empty map is rejected as well, so a chart always has at least one data set behind
            // it.
            if (inputVariables.Count == 0)
            {
                throw new ArgumentNullException();
            }
            // main chart
            var chart = new ChartXY(ChartTitle);

            // Each data set is turned into series independently; if any set fails its checks, the
            // exception stops the whole chart.
            foreach (var kvp in inputVariables)
            {
                var chartData = PopulateChartSeriesForDataSet(kvp.Value);
                foreach (var series in chartData)
                {
                    chart.AddSeriesForUniqueSet(kvp.Key, series);
                }
            }
            chart.Info = new ChartInfo(new Axis(xAxisLabel, yAxisLabel, ""));
            return chart;
        }

        /// <summary>
        /// Builds a new list with five attributes in a fixed order; each call allocates native
        /// buffers that GetChartData frees after use.
        /// </summary>
        protected List<MAT_CFAttribute> SetAttributes(bool isArrayImplementation, string implName, short numProp, short numConstant)
        {
            List<MAT_CFAttribute> attributes = new List<MAT_CFAttribute>();
            HyperElasticityImpl.SetAttributeValue(attributes, "usetruestress", isArrayImplementation ? 1 : 0);
            HyperElasticityImpl.SetAttributeValue(attributes, "cfname", FunctionName);
            HyperElasticityImpl.SetAttributeValue(attributes, "opt", implName);
            HyperElasticityImpl.SetAttributeValue(attributes, "numpts", numProp);
            HyperElasticityImpl.SetAttributeValue(attributes, "order", numConstant);

            return attributes;
        }
    }
}
