/*
 * Builds Blatz-Ko chart series from one data set that needs only "Initial Shear Modulus Mu". The
 * value must be positive; it is sent as the single coefficient "1" to
 * HyperElasticityImpl.GetChartData, together with the attributes from SetAttributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity
{
    [ChartableData("Blatz-Ko", "", "")]
    internal sealed class BlatzKo : HyperelasticityBase
    {
        private const string ImplName = "blat";

        protected override string ChartTitle => "Blatz-Ko";

        protected override List<ChartSeries> PopulateChartSeriesForDataSet(IReadOnlyDictionary<string, double> input)
        {
            if (input is null || input.Count == 0)
            {
                throw new ArgumentNullException(Message.NoInputDefinedForDataSet(ChartTitle));
            }

            var errorMessage = string.Empty;
            var variables = new List<string>
            {
                "Initial Shear Modulus Mu"
            };
            if (!Utils.HasNeededInputs(input.Keys.ToList(), variables, ref errorMessage))
            {
                throw new ArgumentNullException(Message.MissingVariables(errorMessage));
            }

            double Mu = input["Initial Shear Modulus Mu"];
            // Strictly positive only: a Mu of 0 or -1 throws ArgumentOutOfRangeException before
            // any native call is made.
            if (Mu <= 0)
            { throw new ArgumentOutOfRangeException(Message.MustHavePositiveValue("Initial Shear Modulus Mu")); }
            // Same attribute settings as the other one-term models: usetruestress 0, numpts 1,
            // order 1.
            List<MAT_CFAttribute> attributes = SetAttributes(false, ImplName, 1, 1);

            // One name and one value, so the coefficient count passed on is 1.
            List<string> coeffNames = new List<string>();
            coeffNames.Add("1");
            List<double> coeffValues = new List<double>();
            coeffValues.Add(Mu);

            return HyperElasticityImpl.GetChartData(0, FunctionName, attributes, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
