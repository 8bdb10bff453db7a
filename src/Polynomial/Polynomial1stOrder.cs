/*
 * Builds first-order polynomial chart series from one data set holding C10, C01 and D1. After the
 * key check, the three values go unchanged as coefficients "1" to "3" to
 * HyperElasticityImpl.GetChartData. The "poly" option is used with numpts and order 1;
 * Polynomial2ndOrder shares that option but passes 2 for both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity.Polynomial
{
    [ChartableData("Polynomial", "1st Order", "")]
    internal sealed class Polynomial1stOrder : HyperelasticityBase
    {
        private const string ImplName = "poly";

        protected override string ChartTitle => "Polynomial 1st Order";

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
                "Material Constant C01",
                "Incompressibility Parameter D1"
            };
            // Missing constants are all reported in one ArgumentNullException, built from
            // errorMessage.
            if (!Utils.HasNeededInputs(input.Keys.ToList(), variables, ref errorMessage))
            {
                throw new ArgumentNullException(Message.MissingVariables(errorMessage));
            }

            double C10 = input["Material Constant C10"];
            double C01 = input["Material Constant C01"];
            double D1 = input["Incompressibility Parameter D1"];
            // The order value 1 here, against 2 in the second-order class, is what tells the two
            // polynomial charts apart among the attributes.
            List<MAT_CFAttribute> attributes = SetAttributes(false, ImplName, 1, 1);

            // Three names for three values; the value order C10, C01, D1 must match the names "1"
            // to "3".
            List<string> coeffNames = new List<string>();
            coeffNames.Add("1");
            coeffNames.Add("2");
            coeffNames.Add("3");
            List<double> coeffValues = new List<double>();
            coeffValues.Add(C10);
            coeffValues.Add(C01);
            coeffValues.Add(D1);

            return HyperElasticityImpl.GetChartData(0, FunctionName, attributes, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
