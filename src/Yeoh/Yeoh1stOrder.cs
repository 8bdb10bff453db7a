/*
 * Builds first-order Yeoh chart series from one data set holding C10 and D1. It checks only that
 * both keys exist, then sends the two values as coefficients "1" and "2" to
 * HyperElasticityImpl.GetChartData. It uses the "yeoh" option with numpts and order 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity.Yeoh
{
    [ChartableData("Yeoh", "1st Order", "")]
    internal sealed class Yeoh1stOrder : HyperelasticityBase
    {
        private const string ImplName = "yeoh";

        protected override string ChartTitle => "Yeoh 1st Order";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            if (input is null || input.Count == 0)
            {
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));
            }

            var errorMessage = string.Empty;
            var variables = new List<string>
            {
                "Material Constant C10",
                "Incompressibility Parameter D1"
            };
            // Both keys are required; if one is absent, ArgumentNullException is thrown with the
            // names from errorMessage.
            if (!Utils.HasNeededInputs(input.Keys.ToList(), variables, ref errorMessage))
            {
                throw new ArgumentNullException(Message.MissingVariables(errorMessage));
            }

            double C10 = input["Material Constant C10"];
            double D1 = input["Incompressibility Parameter D1"];
            // All three Yeoh classes share the "yeoh" option, so only the numpts and order values
            // of 1, 2 or 3 tell them apart.
            List<MAT_CFAttribute> attributes = SetAttributes(false, ImplName, 1, 1);

            // The value order C10 then D1 must match the names "1" and "2".
            List<string> coeffNames = new List<string>();
            coeffNames.Add("1");
            coeffNames.Add("2");
            List<double> coeffValues = new List<double>();
            coeffValues.Add(C10);
            coeffValues.Add(D1);

            return HyperElasticityImpl.GetChartData(0, FunctionName, attributes, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
