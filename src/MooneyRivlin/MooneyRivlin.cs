/*
 * Builds chart data for Mooney-Rivlin models with 2, 3, 5 and 9 material constants, each in its
 * own class that overrides the base class's series builder. Each class first checks that the input
 * dictionary is non-empty and holds every required parameter name. It then reads the values into a
 * fixed order and builds attributes through SetAttributes with its parameter count. Last, it
 * passes position labels and values, with the inherited FunctionName and SeriesNames, to
 * HyperElasticityImpl.GetChartData and returns that series list. The classes share no state and
 * differ only in counts, required keys and value order.
 */
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils = Melmedex.MngdEngrData.ChartDataProvider.Impl.Utils;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity.MooneyRivlin
{
    /// <summary>
    /// Two-constant variant: C10 and C01 plus the single incompressibility value D1, giving three
    /// values in all.
    /// </summary>
    [ChartableData("Mooney-Rivlin", "2 Parameter", "")]
    internal sealed class MooneyRivlin2 : HyperelasticityBase
    {
        private const string ImplName = "moon";

        protected override string ChartTitle => "Mooney-Rivlin 2 Parameter";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            // Both counts equal the parameter count in the title, 2. That is one fewer than the
            // three values sent, because D1 is not counted.
            const int NUM_PROP = 2, NUM_CONST = 2;

            // A null dictionary and an empty one both end here with ArgumentNullException,
            // carrying a message built from the chart title rather than a parameter name.
            if (input == null || input.Count == 0)
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));

            // HasNeededInputs fills missingVariables through the ref argument, and that text
            // becomes the exception message when any required key is absent.
            string missingVariables = null;
            var neededInputs = new List<string> {
                "Material Constant C10", "Material Constant C01", "Incompressibility Parameter D1"
            };
            if (!Utils.HasNeededInputs(input.Keys.ToList(), neededInputs, ref missingVariables))
               throw new ArgumentNullException(Message.MissingVariables(missingVariables));

            // Only these three keys are read, so any other entries in the input are ignored. The
            // dictionary indexer throws KeyNotFoundException for an absent key, which is why the
            // presence check must run first.
            var C10 = input["Material Constant C10"];
            var C01 = input["Material Constant C01"];
            var D1 = input["Incompressibility Parameter D1"];

            var attribs = SetAttributes(isArrayImplementation: false, implName: ImplName, numProp: NUM_PROP, numConstant: NUM_CONST);
            // Labels are positional: "1" tags C10, "2" tags C01, "3" tags D1.
            var coeffNames = new List<string>() { "1", "2", "3" };
            var coeffValues = new List<double>() { C10, C01, D1 };

            // The first argument is the literal 0 in every class here. Whatever GetChartData
            // returns, or throws, passes straight back to the caller.
            return HyperElasticityImpl.GetChartData(0, FunctionName, attribs, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }

    /// <summary>
    /// Three-constant variant: the 2-parameter set plus C11, so four values go out, with counts of
    /// 3.
    /// </summary>
    [ChartableData("Mooney-Rivlin", "3 Parameter", "")]
    internal sealed class MooneyRivlin3 : HyperelasticityBase
    {
        private const string ImplName = "moon";

        protected override string ChartTitle => "Mooney-Rivlin 3 Parameter";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            const int NUM_PROP = 3, NUM_CONST = 3;

            if (input == null || input.Count == 0)
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));

            string missingVariables = null;
            var neededInputs = new List<string> {
                "Material Constant C10", "Material Constant C01", "Material Constant C11", "Incompressibility Parameter D1"
            };
            if (!Utils.HasNeededInputs(input.Keys.ToList(), neededInputs, ref missingVariables))
               throw new ArgumentNullException(Message.MissingVariables(missingVariables));

            var C10 = input["Material Constant C10"];
            var C01 = input["Material Constant C01"];
            var C11 = input["Material Constant C11"];
            var D1 = input["Incompressibility Parameter D1"];

            var attribs = SetAttributes(isArrayImplementation: false, implName: ImplName, numProp: NUM_PROP, numConstant: NUM_CONST);
            var coeffNames = new List<string>() { "1", "2", "3", "4" };
            // C11 comes after C01 and before D1, so D1 stays last, under label "4".
            var coeffValues = new List<double>() { C10, C01, C11, D1 };

            return HyperElasticityImpl.GetChartData(0, FunctionName, attribs, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }

    /// <summary>
    /// Five-constant variant: second-order terms C20, C11 and C02 follow C10 and C01, with counts
    /// of 5.
    /// </summary>
    [ChartableData("Mooney-Rivlin", "5 Parameter", "")]
    internal sealed class MooneyRivlin5 : HyperelasticityBase
    {
        private const string ImplName = "moon";

        protected override string ChartTitle => "Mooney-Rivlin 5 Parameter";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            const int NUM_PROP = 5, NUM_CONST = 5;

            if (input == null || input.Count == 0)
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));

            string missingVariables = null;
            var neededInputs = new List<string> {
                "Material Constant C10", "Material Constant C01", "Material Constant C20", "Material Constant C11",
                "Material Constant C02", "Incompressibility Parameter D1"
            };
            if (!Utils.HasNeededInputs(input.Keys.ToList(), neededInputs, ref missingVariables))
               throw new ArgumentNullException(Message.MissingVariables(missingVariables));

            var C10 = input["Material Constant C10"];
            var C01 = input["Material Constant C01"];
            var C20 = input["Material Constant C20"];
            var C11 = input["Material Constant C11"];
            var C02 = input["Material Constant C02"];
            var D1 = input["Incompressibility Parameter D1"];

            var attribs = SetAttributes(isArrayImplementation: false, implName: ImplName, numProp: NUM_PROP, numConstant: NUM_CONST);
            var coeffNames = new List<string>() { "1", "2", "3", "4", "5", "6" };
            // Six values, one per label "1" to "6". D1 again takes the final position after the
            // five constants.
            var coeffValues = new List<double>() { C10, C01, C20, C11, C02, D1 };

            return HyperElasticityImpl.GetChartData(0, FunctionName, attribs, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }

    /// <summary>
    /// Nine-constant variant: third-order terms C30, C21, C12 and C03 follow the five constants of
    /// the 5-parameter set, so ten values go out with counts of 9.
    /// </summary>
    [ChartableData("Mooney-Rivlin", "9 Parameter", "")]
    internal sealed class MooneyRivlin9 : HyperelasticityBase
    {
        private const string ImplName = "moon";

        protected override string ChartTitle => "Mooney-Rivlin 9 Parameter";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            const int NUM_PROP = 9, NUM_CONST = 9;

            if (input == null || input.Count == 0)
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));

            string missingVariables = null;
            // D1 sits in the middle of this required-name list, but that order only matters for
            // the presence check. The value order passed on is set by coeffValues below.
            var neededInputs = new List<string> {
                "Material Constant C10", "Material Constant C01", "Material Constant C20", "Material Constant C11",
                "Material Constant C02", "Incompressibility Parameter D1", "Material Constant C30", "Material Constant C21",
                "Material Constant C12", "Material Constant C03"
            };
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

            var attribs = SetAttributes(isArrayImplementation: false, implName: ImplName, numProp: NUM_PROP, numConstant: NUM_CONST);
            var coeffNames = new List<string>() { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };
            // Here D1 moves to the end, after C03, so label "10" tags D1 and labels "6" to "9" tag
            // C30 to C03.
            var coeffValues = new List<double>() { C10, C01, C20, C11, C02, C30, C21, C12, C03, D1 };

            // Same call shape as the smaller variants; only the attributes and the ten-entry lists
            // differ.
            return HyperElasticityImpl.GetChartData(0, FunctionName, attribs, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
