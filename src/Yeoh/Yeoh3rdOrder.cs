/*
 * Builds third-order Yeoh chart series from one data set holding three material constants and
 * three incompressibility parameters. All six keys must be present; no value is range-checked
 * here. The values are sent as coefficients "1" to "6" to HyperElasticityImpl.GetChartData, with
 * the "yeoh" option and numpts and order 3. The constants come before the D terms, as in the
 * lower-order Yeoh classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity.Yeoh
{
    [ChartableData("Yeoh", "3rd Order", "")]
    internal sealed class Yeoh3rdOrder : HyperelasticityBase
    {
        private const string ImplName = "yeoh";

        protected override string ChartTitle => "Yeoh 3rd Order";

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
                "Material Constant C30",
                "Incompressibility Parameter D1",
                "Incompressibility Parameter D2",
                "Incompressibility Parameter D3"
            };
            // Any of the six keys that is missing stops the method before the lookups; it raises
            // ArgumentNullException with the names from errorMessage.
            if (!Utils.HasNeededInputs(input.Keys.ToList(), variables, ref errorMessage))
            {
                throw new ArgumentNullException(Message.MissingVariables(errorMessage));
            }

            double C10 = input["Material Constant C10"];
            double C20 = input["Material Constant C20"];
            double C30 = input["Material Constant C30"];
            double D1 = input["Incompressibility Parameter D1"];
            double D2 = input["Incompressibility Parameter D2"];
            double D3 = input["Incompressibility Parameter D3"];
            // Passing 3 for both settings gives numpts 3 and order 3, the highest order among the
            // Yeoh classes.
            List<MAT_CFAttribute> attributes = SetAttributes(false, ImplName, 3, 3);

            // Six positional names pair by index with the values C10, C20, C30, D1, D2, D3, so the
            // list order must stay as it is.
            List<string> coeffNames = new List<string>();
            coeffNames.Add("1");
            coeffNames.Add("2");
            coeffNames.Add("3");
            coeffNames.Add("4");
            coeffNames.Add("5");
            coeffNames.Add("6");
            List<double> coeffValues = new List<double>();
            coeffValues.Add(C10);
            coeffValues.Add(C20);
            coeffValues.Add(C30);
            coeffValues.Add(D1);
            coeffValues.Add(D2);
            coeffValues.Add(D3);

            return HyperElasticityImpl.GetChartData(0, FunctionName, attributes, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
