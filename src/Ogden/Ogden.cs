/*
 * Builds chart data for first-, second- and third-order Ogden models, one class per order, each
 * overriding the base series builder. Every class rejects null or empty input, then confirms all
 * required parameter names are present and reads them in a fixed order. It then calls
 * SetAttributes with the order as both counts and hands position labels, values, the inherited
 * FunctionName and SeriesNames to HyperElasticityImpl.GetChartData. Unlike the Mooney-Rivlin set,
 * each order adds its own MU, A and D values, so an order-n model sends 3n values.
 */
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils = Melmedex.MngdEngrData.ChartDataProvider.Impl.Utils;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity.Ogden
{
    /// <summary>
    /// First order sends MU1, A1 and D1: three values for counts of 1.
    /// </summary>
    [ChartableData("Ogden", "1st Order", "")]
    internal sealed class Ogden1stOrder : HyperelasticityBase
    {
        private const string ImplName = "ogde";

        protected override string ChartTitle => "Ogden 1st Order";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            // Both counts are the order, 1, not the number of values sent, which is three.
            const int NUM_PROP = 1, NUM_CONST = 1;

            if (input == null || input.Count == 0)
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));

            string missingVariables = null;
            var neededInputs = new List<string> {
                "Material Constant MU1", "Material Constant A1", "Incompressibility Parameter D1"
            };
            // When any name is missing, HasNeededInputs reports it through missingVariables and
            // the method throws before any value is read.
            if (!Utils.HasNeededInputs(input.Keys.ToList(), neededInputs, ref missingVariables))
               throw new ArgumentNullException(Message.MissingVariables(missingVariables));

            var MU1 = input["Material Constant MU1"];
            var A1 = input["Material Constant A1"];
            var D1 = input["Incompressibility Parameter D1"];

            var attribs = SetAttributes(isArrayImplementation: false, implName: ImplName, numProp: NUM_PROP, numConstant: NUM_CONST);
            // One label per value in coeffValues, in the same order.
            var coeffNames = new List<string>() { "1", "2", "3" };
            var coeffValues = new List<double>() { MU1, A1, D1 };

            return HyperElasticityImpl.GetChartData(0, FunctionName, attribs, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }

    /// <summary>
    /// Second order sends MU1, A1, MU2 and A2, then D1 and D2: six values for counts of 2.
    /// </summary>
    [ChartableData("Ogden", "2nd Order", "")]
    internal sealed class Ogden2ndOrder : HyperelasticityBase
    {
        private const string ImplName = "ogde";

        protected override string ChartTitle => "Ogden 2nd Order";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            const int NUM_PROP = 2, NUM_CONST = 2;

            if (input == null || input.Count == 0)
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));

            string missingVariables = null;
            // Two incompressibility values are required here, one per term, so input carrying only
            // D1 fails the check.
            var neededInputs = new List<string> {
                "Material Constant MU1", "Material Constant A1", "Material Constant MU2", "Material Constant A2",
                "Incompressibility Parameter D1", "Incompressibility Parameter D2"
            };
            if (!Utils.HasNeededInputs(input.Keys.ToList(), neededInputs, ref missingVariables))
               throw new ArgumentNullException(Message.MissingVariables(missingVariables));

            var MU1 = input["Material Constant MU1"];
            var A1 = input["Material Constant A1"];
            var MU2 = input["Material Constant MU2"];
            var A2 = input["Material Constant A2"];
            var D1 = input["Incompressibility Parameter D1"];
            var D2 = input["Incompressibility Parameter D2"];

            var attribs = SetAttributes(isArrayImplementation: false, implName: ImplName, numProp: NUM_PROP, numConstant: NUM_CONST);
            var coeffNames = new List<string>() { "1", "2", "3", "4", "5", "6" };
            // Labels "1" to "6" tag these in order, with "5" and "6" tagging D1 and D2.
            var coeffValues = new List<double>() { MU1, A1, MU2, A2, D1, D2 };

            // The leading 0 matches every other class here. Only the attributes and the six-entry
            // lists change between orders.
            return HyperElasticityImpl.GetChartData(0, FunctionName, attribs, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }

    /// <summary>
    /// Third order sends three MU/A pairs and D1 to D3: nine values for counts of 3, following the
    /// 3n pattern.
    /// </summary>
    [ChartableData("Ogden", "3rd Order", "")]
    internal sealed class Ogden3rdOrder : HyperelasticityBase
    {
        private const string ImplName = "ogde";

        protected override string ChartTitle => "Ogden 3rd Order";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            // Counts of 3 match the order; the nine values come from three terms of three values
            // each.
            const int NUM_PROP = 3, NUM_CONST = 3;

            if (input == null || input.Count == 0)
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));

            string missingVariables = null;
            var neededInputs = new List<string> {
                "Material Constant MU1", "Material Constant A1", "Material Constant MU2", "Material Constant A2",
                "Material Constant MU3", "Material Constant A3", "Incompressibility Parameter D1", "Incompressibility Parameter D2", "Incompressibility Parameter D3"
            };
            // All nine names must be present, including D2 and D3, before any lookup runs.
            if (!Utils.HasNeededInputs(input.Keys.ToList(), neededInputs, ref missingVariables))
               throw new ArgumentNullException(Message.MissingVariables(missingVariables));

            var MU1 = input["Material Constant MU1"];
            var A1 = input["Material Constant A1"];
            var MU2 = input["Material Constant MU2"];
            var A2 = input["Material Constant A2"];
            var MU3 = input["Material Constant MU3"];
            var A3 = input["Material Constant A3"];
            var D1 = input["Incompressibility Parameter D1"];
            var D2 = input["Incompressibility Parameter D2"];
            var D3 = input["Incompressibility Parameter D3"];

            var attribs = SetAttributes(isArrayImplementation: false, implName: ImplName, numProp: NUM_PROP, numConstant: NUM_CONST);
            var coeffNames = new List<string>() { "1", "2", "3", "4", "5", "6", "7", "8", "9" };
            // MU and A stay interleaved per term, followed by D1 to D3; coeffNames must keep nine
            // entries to match.
            var coeffValues = new List<double>() { MU1, A1, MU2, A2, MU3, A3, D1, D2, D3 };

            // The result is the series list from GetChartData, unchanged.
            return HyperElasticityImpl.GetChartData(0, FunctionName, attribs, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
