/*
 * Builds second-order polynomial chart series from one data set holding five material constants
 * and two incompressibility parameters. All seven keys must be present; no value is range-checked
 * here. The values are sent as coefficients "1" to "7" in a fixed order to
 * HyperElasticityImpl.GetChartData, with the "poly" option and numpts and order set to 2. Adding
 * or reordering a constant means changing the key list, the lookups, and both coefficient lists
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity.Polynomial
{
    [ChartableData("Polynomial", "2nd Order", "")]
    internal sealed class Polynomial2ndOrder : HyperelasticityBase
    {
        private const string ImplName = "poly";

        protected override string ChartTitle => "Polynomial 2nd Order";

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
                "Material Constant C20",
                "Material Constant C11",
                "Material Constant C02",
                "Incompressibility Parameter D1",
                "Incompressibility Parameter D2"
            };
            // Each of the seven names must appear as a key; any missing name throws before the
            // values are read.
            if (!Utils.HasNeededInputs(input.Keys.ToList(), variables, ref errorMessage))
            {
                throw new ArgumentNullException(Message.MissingVariables(errorMessage));
            }

            double C10 = input["Material Constant C10"];
            double C01 = input["Material Constant C01"];
            double C20 = input["Material Constant C20"];
            double C11 = input["Material Constant C11"];
            double C02 = input["Material Constant C02"];
            double D1 = input["Incompressibility Parameter D1"];
            double D2 = input["Incompressibility Parameter D2"];
            // Both 2s differ from the first-order class, which shares the "poly" option but passes
            // 1.
            List<MAT_CFAttribute> attributes = SetAttributes(false, ImplName, 2, 2);

            // Seven positional names pair by index with the seven values below, so the value order
            // is C10, C01, C20, C11, C02, then D1 and D2.
            List<string> coeffNames = new List<string>();
            coeffNames.Add("1");
            coeffNames.Add("2");
            coeffNames.Add("3");
            coeffNames.Add("4");
            coeffNames.Add("5");
            coeffNames.Add("6");
            coeffNames.Add("7");
            List<double> coeffValues = new List<double>();
            coeffValues.Add(C10);
            coeffValues.Add(C01);
            coeffValues.Add(C20);
            coeffValues.Add(C11);
            coeffValues.Add(C02);
            coeffValues.Add(D1);
            coeffValues.Add(D2);

            // Every data set makes its own native model and frees it inside this call, so sets do
            // not share attribute memory.
            return HyperElasticityImpl.GetChartData(0, FunctionName, attributes, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
