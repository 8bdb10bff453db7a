using System;
using System.Collections.Generic;
using System.Globalization;
using Melmedex.MngdEngrData.ChartDataProvider;

// Usage: ChartModel "<model name>" "<sub-variant>" "<coefficient name>=<value>" ...
// Charts one data set of the model and prints each series' points, one "strain stress" pair a line.
var coefficients = new Dictionary<string, double>();
for (int i = 2; i < args.Length; i++)
{
    var split = args[i].LastIndexOf('=');
    coefficients[args[i].Substring(0, split)] = double.Parse(args[i].Substring(split + 1), CultureInfo.InvariantCulture);
}

var chart = ChartableDataRegistry.Get(args[0], args[1])
    .Create(new Dictionary<string, IReadOnlyDictionary<string, double>> { ["1"] = coefficients });

Console.WriteLine(chart.Title);
Console.WriteLine($"{chart.Info.Axis.XLabel} {chart.Info.Axis.YLabel}");
foreach (var series in chart.SeriesBySet["1"])
{
    Console.WriteLine(series.Name);
    foreach (var (x, y) in series.Points)
    {
        Console.WriteLine(string.Create(CultureInfo.InvariantCulture, $"{x} {y}"));
    }
}
