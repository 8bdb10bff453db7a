/*
 * Builds second-order Yeoh chart series from one data set holding C10, C20, D1 and D2. After the
 * key check, the four values go unchanged to HyperElasticityImpl.GetChartData as coefficients "1"
 * to "4". The "yeoh" option is used with numpts and order 2; the number of D terms matches the
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity.Yeoh
{
    [ChartableData("Yeoh", "2nd Order", "")]
    internal sealed class Yeoh2ndOrder : HyperelasticityBase
    {
        private const string ImplName = "yeoh";

        protected override string ChartTitle => "Yeoh 2nd Order";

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
                "Material Constant C20",
                "Incompressibility Parameter D1",
                "Incompressibility Parameter D2"
            };
            // All four keys must be present, or one exception is thrown that lists the missing
            // names.
            if (!Utils.HasNeededInputs(input.Keys.ToList(), variables, ref errorMessage))
            {
                throw new ArgumentNullException(Message.MissingVariables(errorMessage));
            }

            double C10 = input["Material Constant C10"];
            double C20 = input["Material Constant C20"];
            double D1 = input["Incompressibility Parameter D1"];
            double D2 = input["Incompressibility Parameter D2"];
            // Passing 2 for both settings gives numpts 2 and order 2 in the attribute list.
            List<MAT_CFAttribute> attributes = SetAttributes(false, ImplName, 2, 2);

            // Four positional names; the values follow with the constants first and then the D
            // terms: C10, C20, D1, D2.
            List<string> coeffNames = new List<string>();
            coeffNames.Add("1");
            coeffNames.Add("2");
            coeffNames.Add("3");
            coeffNames.Add("4");
            List<double> coeffValues = new List<double>();
            coeffValues.Add(C10);
            coeffValues.Add(C20);
            coeffValues.Add(D1);
            coeffValues.Add(D2);

            return HyperElasticityImpl.GetChartData(0, FunctionName, attributes, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
