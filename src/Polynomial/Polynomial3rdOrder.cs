/*
 * Builds chart data for a third-order polynomial hyperelastic model by overriding the base series
 * builder. It rejects null or empty input, checks for twelve named parameters, reads them and
 * passes attributes, position labels and values to HyperElasticityImpl.GetChartData.
 */
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils = Melmedex.MngdEngrData.ChartDataProvider.Impl.Utils;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity.Polynomial
{
    /// <summary>
    /// Third order sends nine material constants from C10 up to C03, then D1, D2 and D3: twelve
    /// values in all.
    /// </summary>
    [ChartableData("Polynomial", "3rd Order", "")]
    internal sealed class Polynomial3rdOrder : HyperelasticityBase
    {
        private const string ImplName = "poly";

        protected override string ChartTitle => "Polynomial 3rd Order";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            // Both counts are the order, 3, not the twelve values sent.
            const int NUM_PROP = 3, NUM_CONST = 3;

            if (input == null || input.Count == 0)
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));

            string missingVariables = null;
            // D1 appears mid-list here, but this list only drives the presence check. The order of
            // coeffValues decides the positions passed on.
            var neededInputs = new List<string> {
                "Material Constant C10", "Material Constant C01", "Material Constant C20", "Material Constant C11", "Material Constant C02",
                "Incompressibility Parameter D1", "Material Constant C30", "Material Constant C21", "Material Constant C12", "Material Constant C03",
                "Incompressibility Parameter D2", "Incompressibility Parameter D3"
            };
            // A missing name, D2 or D3 included, throws ArgumentNullException with the names
            // gathered into missingVariables.
            if (!Utils.HasNeededInputs(input.Keys.ToList(), neededInputs, ref missingVariables))
               throw new ArgumentNullException(Message.MissingVariables(missingVariables));

            var C10 = input["Material Constant C10"];
            var C01 = input["Material Constant C01"];
            var C20 = input["Material Constant C20"];
            var C11 = input["Material Constant C11"];
            var C02 = input["Material Constant C02"];
            var C30 = input["Material Constant C30"];
            var C21 = input["Material Constant C21"];
            var C12 = input["Material Constant C12"];
            var C03 = input["Material Constant C03"];
            var D1 = input["Incompressibility Parameter D1"];
            var D2 = input["Incompressibility Parameter D2"];
            var D3 = input["Incompressibility Parameter D3"];

            var attribs = SetAttributes(isArrayImplementation: false, implName: ImplName, numProp: NUM_PROP, numConstant: NUM_CONST);
            // Position labels run 1..12 and must stay the same length as coeffValues; label n tags
            // the nth value.
            var coeffNames = new List<string>() { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };
            // All nine C constants come first, by rising total order, then D1 to D3. So label "10"
            // tags D1 and "12" tags D3.
            var coeffValues = new List<double>() { C10, C01, C20, C11, C02, C30, C21, C12, C03, D1, D2, D3 };

            // The leading 0 and the inherited FunctionName and SeriesNames are the same as in the
            // other model classes.
            return HyperElasticityImpl.GetChartData(0, FunctionName, attribs, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
