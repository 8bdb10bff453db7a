/*
 * Builds Gent chart series from one data set that holds a shear modulus, a limiting value and D1.
 * After the key check, only D1 is range-checked. The three values are sent as coefficients "1" to
 * "3" to HyperElasticityImpl.GetChartData, which returns one series per name in SeriesNames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity
{
    [ChartableData("Gent", "", "")]
    internal sealed class Gent : HyperelasticityBase
    {
        private const string ImplName = "gent";

        protected override string ChartTitle => "Gent";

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
                "Limiting Value",
                "Incompressibility Parameter D1"
            };
            if (!Utils.HasNeededInputs(input.Keys.ToList(), variables, ref errorMessage))
            {
                throw new ArgumentNullException(Message.MissingVariables(errorMessage));
            }

            double Mu = input["Initial Shear Modulus Mu"];
            // Read as given, with no range check in this method.
            double Jm = input["Limiting Value"];
            double D1 = input["Incompressibility Parameter D1"];
            // D1 of 0 is accepted; only negative values throw.
            if (D1 < 0)
            {
                throw new ArgumentOutOfRangeException(Message.MustBeEqualOrGreaterThanZero("Incompressibility Parameter D1"));
            }
            // Uses the "gent" option, with numpts and order both 1.
            List<MAT_CFAttribute> attributes = SetAttributes(false, ImplName, 1, 1);

            // Coefficient names are positions only; the matching values follow in the same order
            // Mu, Jm, D1.
            List<string> coeffNames = new List<string>();
            coeffNames.Add("1");
            coeffNames.Add("2");
            coeffNames.Add("3");
            List<double> coeffValues = new List<double>();
            coeffValues.Add(Mu);
            coeffValues.Add(Jm);
            coeffValues.Add(D1);

            return HyperElasticityImpl.GetChartData(0, FunctionName, attributes, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
