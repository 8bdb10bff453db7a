/*
 * Builds Neo-Hookean chart series from one data set with a shear modulus and D1. It checks only
 * that both keys are present. The two values are sent as coefficients "1" and "2" to
 * HyperElasticityImpl.GetChartData, using the "neo" option with numpts and order set to 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity
{
    [ChartableData("Neo-Hookean", "", "")]
    internal sealed class NeoHookean : HyperelasticityBase
    {
        private const string ImplName = "neo";

        protected override string ChartTitle => "Neo-Hookean";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            if (input is null || input.Count == 0)
            {
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));
            }

            var errorMessage = string.Empty;
            var variables = new List<string>
            {
                "Initial Shear Modulus Mu",
                "Incompressibility Parameter D1"
            };
            // A missing key throws before the indexer lookups, listing the names HasNeededInputs
            // reported.
            if (!Utils.HasNeededInputs(input.Keys.ToList(), variables, ref errorMessage))
            {
                throw new ArgumentNullException(Message.MissingVariables(errorMessage));
            }

            // Both values go to the library as given; there is no range check in this method.
            double Mu = input["Initial Shear Modulus Mu"];
            double D1 = input["Incompressibility Parameter D1"];
            // Must be built before GetChartData, which frees these attributes' buffers when it
            // finishes.
            List<MAT_CFAttribute> attributes = SetAttributes(false, ImplName, 1, 1);

            // Two positional names match the two values, in the order Mu then D1.
            List<string> coeffNames = new List<string>();
            coeffNames.Add("1");
            coeffNames.Add("2");
            List<double> coeffValues = new List<double>();
            coeffValues.Add(Mu);
            coeffValues.Add(D1);

            return HyperElasticityImpl.GetChartData(0, FunctionName, attributes, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
