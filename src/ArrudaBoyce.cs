/*
 * Turns one data set of Arruda-Boyce inputs into stress-strain chart series. It checks that the
 * three named inputs are present and in range, and packs them as numbered coefficients. It then
 * passes them, with the attribute list built by SetAttributes, to
 * HyperElasticityImpl.GetChartData, which evaluates the curves through the native curve-fit
 * library. HyperelasticityBase.Create calls PopulateChartSeriesForDataSet once for each data set
 * it receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity
{
    [ChartableData("Arruda-Boyce", "", "")]
    internal sealed class ArrudaBoyce : HyperelasticityBase
    {
        /// <summary>
        /// Sent to the library as the value of the "opt" attribute through SetAttributes.
        /// </summary>
        private const string ImplName = "boyce";

        protected override string ChartTitle => "Arruda-Boyce";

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
                "Limiting Network Stretch",
                "Incompressibility Parameter D1"
            };
            // The lookups below only run after this check passes, so a missing key raises
            // ArgumentNullException listing the missing names rather than a KeyNotFoundException.
            if (!Utils.HasNeededInputs(input.Keys.ToList(), variables, ref errorMessage))
            {
                throw new ArgumentNullException(Message.MissingVariables(errorMessage));
            }

            double Mu = input["Initial Shear Modulus Mu"];
            double lambdam = input["Limiting Network Stretch"];
            // The stretch must be strictly positive, so 0 is rejected, while D1 below may be 0 but
            // not negative.
            if (lambdam <= 0)
            {
                throw new ArgumentOutOfRangeException(Message.MustHavePositiveValue("Limiting Network Stretch"));
            }
            double D1 = input["Incompressibility Parameter D1"];
            if (D1 < 0)
            {
                throw new ArgumentOutOfRangeException(Message.MustBeEqualOrGreaterThanZero("Incompressibility Parameter D1"));
            }
            // false makes usetruestress 0; the two 1s become the numpts and order attributes.
            List<MAT_CFAttribute> attributes = SetAttributes(false, ImplName, 1, 1);

            // Names and values travel as parallel arrays, so the value order Mu, lambdam, D1 must
            // stay aligned with the names "1" to "3".
            List<string> coeffNames = new List<string>();
            coeffNames.Add("1");
            coeffNames.Add("2");
            coeffNames.Add("3");
            List<double> coeffValues = new List<double>();
            coeffValues.Add(Mu);
            coeffValues.Add(lambdam);
            coeffValues.Add(D1);

            return HyperElasticityImpl.GetChartData(0, FunctionName, attributes, coeffNames, coeffValues, ChartTitle, SeriesNames);
        }
    }
}
