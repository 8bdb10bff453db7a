/*
 * Tests the chart providers end to end. Each test looks up a provider through
 * ChartableDataRegistry, passes it coefficient sets keyed by set name, and reads back the series
 * it computed. The helpers chain together: Data wraps coefficients in one set keyed "set", Chart
 * creates that chart and indexes the set's series by name, and StressAt reads the stress at one
 * grid strain. Expected stresses are worked by hand at stretch 2, where strain is stretch minus
 * one. Other tests cover lookup, several sets in one call, GetChartData called directly, and the
 * exceptions for malformed or out-of-range input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.MngdEngrData.ChartDataProvider;
using Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;
using Melmedex.MngdEngrData.ChartDataProvider.Interfaces;
using Xunit;

// Every chart is computed under material id 0 of the one native library, so no two may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melmedex.MngdEngrData.ChartDataProvider.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Builds the shape that Create takes: a single data set under the key "set". Repeating a
        /// coefficient name makes ToDictionary throw. Passing no pairs gives an empty set, which is
        /// used to provoke the empty-input error.
        /// </summary>
        private static IDictionary<string, IReadOnlyDictionary<string, double>> Data(params (string Name, double Value)[] coefficients)
        {
            return new Dictionary<string, IReadOnlyDictionary<string, double>>
            {
                ["set"] = coefficients.ToDictionary(c => c.Name, c => c.Value)
            };
        }

        /// <summary>
        /// Indexing by series name lets tests pick "unia", "biax" or "shea" directly. ToDictionary
        /// throws if a provider returns two series with the same name.
        /// </summary>
        private static Dictionary<string, ChartSeries> Chart(string name, string subVariant, params (string, double)[] coefficients)
        {
            var chart = ChartableDataRegistry.Get(name, subVariant).Create(Data(coefficients));
            return chart.SeriesBySet["set"].ToDictionary(s => s.Name);
        }

        /// <summary>
        /// Single throws unless exactly one point's strain lies within 1e-12 of the requested one.
        /// Callers must therefore pass a grid strain i/98, such as 0, 0.5 (49/98) or 1.
        /// </summary>
        private static double StressAt(ChartSeries series, double strain)
        {
            return series.Points.Single(p => Math.Abs(p.X - strain) < 1e-12).Y;
        }

        [Fact]
        public void LookupFindsEveryListedModelAndReportsAnUnknownOne()
        {
            var orders = new[] { "1st Order", "2nd Order", "3rd Order" };
            // Builds 17 lookups: four models with a blank sub-variant, Mooney-Rivlin in four
            // parameter counts, and Polynomial, Yeoh and Ogden in three orders each.
            var entries = new[] { ("Neo-Hookean", ""), ("Arruda-Boyce", ""), ("Gent", ""), ("Blatz-Ko", "") }
                .Concat(new[] { "2 Parameter", "3 Parameter", "5 Parameter", "9 Parameter" }.Select(s => ("Mooney-Rivlin", s)))
                .Concat(new[] { "Polynomial", "Yeoh", "Ogden" }.SelectMany(m => orders.Select(o => (m, o))));

            foreach (var (name, subVariant) in entries)
            {
                Assert.NotNull(ChartableDataRegistry.Get(name, subVariant));
            }
            // The Mooney-Rivlin variants listed above are 2, 3, 5 and 9 parameters. "4 Parameter"
            // therefore matches no attribute and Get throws.
            Assert.Throws<KeyNotFoundException>(() => ChartableDataRegistry.Get("Mooney-Rivlin", "4 Parameter"));
        }

        [Fact]
        public void NeoHookeanChartsThreeSeriesOverTheStrainGrid()
        {
            var chart = ChartableDataRegistry.Get("Neo-Hookean", "")
                .Create(Data(("Initial Shear Modulus Mu", 2), ("Incompressibility Parameter D1", 0)));

            Assert.Equal("Neo-Hookean", chart.Title);
            Assert.Equal(("Strain", "Stress"), (chart.Info.Axis.XLabel, chart.Info.Axis.YLabel));
            var series = chart.SeriesBySet["set"];
            Assert.Equal(new[] { "unia", "biax", "shea" }, series.Select(s => s.Name));
            // Every series shares the same 99-point strain grid from 0 to 1 in steps of 1/98.
            Assert.All(series, s => Assert.Equal(Enumerable.Range(0, 99).Select(i => i / 98.0), s.Points.Select(p => p.X)));
            // mu = 2 at strain 1 (stretch 2): 2 (2 - 1/4) mu/2, 2 (2 - 1/32) mu/2, 2 (2 - 1/8) mu/2.
            Assert.Equal(3.5, StressAt(series[0], 1), 9);
            Assert.Equal(3.9375, StressAt(series[1], 1), 9);
            Assert.Equal(3.75, StressAt(series[2], 1), 9);
            // At strain 0 the stretch is 1, so the uniaxial stress must vanish.
            Assert.Equal(0, StressAt(series[0], 0), 12);
        }

        [Fact]
        public void MooneyRivlinThreeParameterAddsTheC11Term()
        {
            var series = Chart("Mooney-Rivlin", "3 Parameter", ("Material Constant C10", 0.5), ("Material Constant C01", 0.1),
                ("Material Constant C11", 0.2), ("Incompressibility Parameter D1", 0));

            // Uniaxial at stretch 2: I1 = 5, I2 = 4.25; W1 = 0.5 + 0.2 * 1.25, W2 = 0.1 + 0.2 * 2;
            // P = 2 (2 - 1/4) (0.75 + 0.5 / 2) = 3.5.
            Assert.Equal(3.5, StressAt(series["unia"], 1), 9);
        }

        [Fact]
        public void PolynomialSecondOrderReadsItsConstantsByPosition()
        {
            // All five constants and both D terms must be supplied even when they are zero. With
            // C01 and C11 set to zero, W2 comes from the C02 term alone.
            var series = Chart("Polynomial", "2nd Order", ("Material Constant C10", 0.5), ("Material Constant C01", 0),
                ("Material Constant C20", 0.1), ("Material Constant C11", 0), ("Material Constant C02", 0.05),
                ("Incompressibility Parameter D1", 0), ("Incompressibility Parameter D2", 0));

            // Planar shear at stretch 2: I1 - 3 = I2 - 3 = 2.25; W1 = 0.5 + 2 * 0.1 * 2.25,
            // W2 = 2 * 0.05 * 2.25; P = 2 (2 - 1/8) (0.95 + 0.225) = 4.40625.
            Assert.Equal(4.40625, StressAt(series["shea"], 1), 9);
        }

        [Fact]
        public void YeohThirdOrderSumsItsThreeTerms()
        {
            var series = Chart("Yeoh", "3rd Order", ("Material Constant C10", 0.5), ("Material Constant C20", -0.01),
                ("Material Constant C30", 0.001), ("Incompressibility Parameter D1", 0), ("Incompressibility Parameter D2", 0),
                ("Incompressibility Parameter D3", 0));

            // Uniaxial at stretch 2: I1 - 3 = 2; W1 = 0.5 - 2 * 0.01 * 2 + 3 * 0.001 * 4 = 0.472;
            // P = 2 (2 - 1/4) 0.472 = 1.652.
            Assert.Equal(1.652, StressAt(series["unia"], 1), 9);
        }

        [Fact]
        public void OgdenSecondOrderSumsItsTwoTerms()
        {
            var series = Chart("Ogden", "2nd Order", ("Material Constant MU1", 1), ("Material Constant A1", 2),
                ("Material Constant MU2", -0.5), ("Material Constant A2", -2), ("Incompressibility Parameter D1", 0),
                ("Incompressibility Parameter D2", 0));

            // Equibiaxial at stretch 2: 1 (2^1 - 2^-5) - 0.5 (2^-3 - 2^3) = 1.96875 + 3.9375.
            Assert.Equal(5.90625, StressAt(series["biax"], 1), 9);
        }

        [Fact]
        public void ArrudaBoyceUsesTheLimitingStretch()
        {
            // This test checks the result with an absolute tolerance of 1e-9. The other tests
            // round both values to 9 decimal places instead.
            var series = Chart("Arruda-Boyce", "", ("Initial Shear Modulus Mu", 1), ("Limiting Network Stretch", 2),
                ("Incompressibility Parameter D1", 0));

            // Uniaxial at stretch 2, I1 = 5: W1 = 1/2 + 1/20 * 2 * 5/4 + 11/1050 * 3 * 25/16
            // + 19/7000 * 4 * 125/64 + 519/673750 * 5 * 625/256 = 0.704715764; P = 3.5 W1.
            Assert.Equal(2.4665051745, StressAt(series["unia"], 1), 1e-9);
        }

        [Fact]
        public void GentDropsThePointsPastItsLimit()
        {
            var series = Chart("Gent", "", ("Initial Shear Modulus Mu", 1), ("Limiting Value", 1.5),
                ("Incompressibility Parameter D1", 0));

            var uniaxial = series["unia"];
            // Gent must keep at least one of the 99 grid points and drop at least one.
            Assert.InRange(uniaxial.Points.Count, 1, 98);
            // Each kept point needs I1 - 3 = λ² + 2/λ - 3 below the limit 1.5, with λ = 1 +
            // strain. At strain 1 that gives 4 + 1 - 3 = 2, so that point is gone.
            Assert.All(uniaxial.Points, p => Assert.True(Math.Pow(1 + p.X, 2) + 2 / (1 + p.X) - 3 < 1.5));
            // Stretch 1.5: I1 - 3 = 7/12; W1 = 0.5 / (1 - 7/18) = 9/11; P = 2 (1.5 - 4/9) 9/11 = 19/11.
            Assert.Equal(19.0 / 11, StressAt(uniaxial, 0.5), 9);
        }

        [Fact]
        public void BlatzKoChartsFromMuAlone()
        {
            // Blatz-Ko is given only mu, with no incompressibility parameter.
            var series = Chart("Blatz-Ko", "", ("Initial Shear Modulus Mu", 2));

            // Equibiaxial at stretch 2: W2 = mu/2 = 1; P = 2 (2 - 1/32) (0 + 4 * 1) = 15.75.
            Assert.Equal(15.75, StressAt(series["biax"], 1), 9);
        }

        [Fact]
        public void SeveralDataSetsKeepTheirSeriesUnderTheirKeys()
        {
            // The two sets differ only in mu, so their stresses should differ by a factor of two.
            var data = new Dictionary<string, IReadOnlyDictionary<string, double>>
            {
                ["soft"] = new Dictionary<string, double> { ["Initial Shear Modulus Mu"] = 1, ["Incompressibility Parameter D1"] = 0 },
                ["stiff"] = new Dictionary<string, double> { ["Initial Shear Modulus Mu"] = 2, ["Incompressibility Parameter D1"] = 0 }
            };

            var chart = ChartableDataRegistry.Get("Neo-Hookean", "").Create(data);

            // The keys are sorted before comparing, so the dictionary's own order is not part of
            // the check.
            Assert.Equal(new[] { "soft", "stiff" }, chart.SeriesBySet.Keys.OrderBy(k => k));
            Assert.All(chart.SeriesBySet.Values, s => Assert.Equal(new[] { "unia", "biax", "shea" }, s.Select(x => x.Name)));
            // Uniaxial stress at strain 1 is 1.75 mu: 1.75 for "soft" (mu 1) and 3.5 for "stiff"
            // (mu 2).
            Assert.Equal(1.75, StressAt(chart.SeriesBySet["soft"][0], 1), 9);
            Assert.Equal(3.5, StressAt(chart.SeriesBySet["stiff"][0], 1), 9);
        }

        [Fact]
        public void GetChartDataDropsFailedPointsAndRejectsAFailedSetup()
        {
            // A new attribute list is built on every call, so the two GetChartData calls below
            // never share one.
            List<MAT_CFAttribute> NeoHookeanAttributes()
            {
                var attributes = new List<MAT_CFAttribute>();
                HyperElasticityImpl.SetAttributeValue(attributes, "opt", "neo");
                return attributes;
            }
            var mu = new List<double> { 2 };

            // The stand-in knows no experiment "none", so each of its points fails after "unia"
            // has left a stress behind.
            var series = HyperElasticityImpl.GetChartData(0, "Hyper", NeoHookeanAttributes(), new List<string> { "1" }, mu, "Neo-Hookean",
                new List<string> { "unia", "none" });
            Assert.Equal(99, series[0].Points.Count);
            Assert.Empty(series[1].Points);

            // Coefficient position 0 is refused, which would leave the model with no coefficients.
            Assert.Throws<InvalidOperationException>(() => HyperElasticityImpl.GetChartData(0, "Hyper", NeoHookeanAttributes(),
                new List<string> { "0" }, mu, "Neo-Hookean", new List<string> { "unia" }));
        }

        [Fact]
        public void CreateRejectsMalformedData()
        {
            var neoHookean = ChartableDataRegistry.Get("Neo-Hookean", "");

            // Null input gives ArgumentNullException, while an object of the wrong type, here a
            // string, gives InvalidCastException.
            Assert.Throws<ArgumentNullException>(() => neoHookean.Create(null));
            Assert.Throws<InvalidCastException>(() => neoHookean.Create("Initial Shear Modulus Mu=1"));
            // An empty dictionary and a set holding no coefficients are both rejected as null
            // input. The second message names the model.
            Assert.Throws<ArgumentNullException>(() => neoHookean.Create(new Dictionary<string, IReadOnlyDictionary<string, double>>()));
            var empty = Assert.Throws<ArgumentNullException>(() => neoHookean.Create(Data()));
            Assert.Contains("Neo-Hookean", empty.Message);

            var missing = Assert.Throws<ArgumentNullException>(() =>
                ChartableDataRegistry.Get("Mooney-Rivlin", "2 Parameter").Create(Data(("Material Constant C10", 1))));
            // Only absent names appear, in this order and comma-joined. C10 was supplied, so it is
            // not listed.
            Assert.Contains("Material Constant C01, Incompressibility Parameter D1", missing.Message);
        }

        [Fact]
        public void CreateRejectsCoefficientsOutOfRange()
        {
            // Each row holds a model, its sub-variant, its coefficients, and the coefficient name
            // the error message must contain. The values tested are a zero mu, a zero limiting
            // stretch and a negative D1.
            var outOfRange = new (string, string, (string, double)[], string)[]
            {
                ("Blatz-Ko", "", new[] { ("Initial Shear Modulus Mu", 0.0) }, "Initial Shear Modulus Mu"),
                ("Arruda-Boyce", "", new[] { ("Initial Shear Modulus Mu", 1.0), ("Limiting Network Stretch", 0.0),
                    ("Incompressibility Parameter D1", 0.0) }, "Limiting Network Stretch"),
                ("Arruda-Boyce", "", new[] { ("Initial Shear Modulus Mu", 1.0), ("Limiting Network Stretch", 2.0),
                    ("Incompressibility Parameter D1", -1.0) }, "Incompressibility Parameter D1"),
                ("Gent", "", new[] { ("Initial Shear Modulus Mu", 1.0), ("Limiting Value", 1.5),
                    ("Incompressibility Parameter D1", -1.0) }, "Incompressibility Parameter D1")
            };

            foreach (var (name, subVariant, coefficients, rejected) in outOfRange)
            {
                var error = Assert.Throws<ArgumentOutOfRangeException>(() =>
                    ChartableDataRegistry.Get(name, subVariant).Create(Data(coefficients)));
                // Matching on the coefficient name checks that the error points at the value that
                // is out of range, not merely that an exception was thrown.
                Assert.Contains(rejected, error.Message);
            }
        }
    }
}
