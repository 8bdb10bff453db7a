/*
 * Wraps the native curve-fit calls for hyperelastic charts. SetAttributeValue builds
 * MAT_CFAttribute entries whose numeric fields point to unmanaged buffers from AllocCoTaskMem.
 * GetChartData validates its lists, sets up a model in the library, samples three or more named
 * curves over strain 0 to 1, and then deletes the model. On both its success and setup-failure
 * paths, it frees the attribute buffers. The attribute list therefore belongs to one GetChartData
 * call and must not be reused after it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Melmedex.MngdEngrData.ChartDataProvider.Impl;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity
{
    internal sealed class HyperElasticityImpl
    {
        /// <summary>
        /// String overload: it searches by name, and a new entry gets the string plus zeroed int
        /// and double buffers.
        /// </summary>
        internal static void SetAttributeValue(List<MAT_CFAttribute> attributes, string name, string value)
        {
            if (attributes == null)
            {
                attributes = new List<MAT_CFAttribute>();
            }

            MAT_CFAttribute attrib;
            bool foundAttrib = false;

            for (int i = 0; i < attributes.Count; i++)
            {
                attrib = attributes[i];
                if (attrib.m_pName == name)
                {
                    foundAttrib = true;
                    break;
                }
            }

            if (!foundAttrib)
            {
                attrib = new MAT_CFAttribute();
                attrib.m_pName = name;
                attrib.m_sValue = value;
                // Both numeric fields get unmanaged memory, even for a string attribute, because
                // GetChartData frees m_dValue and m_iValue on every entry.
                attrib.m_dValue = Marshal.AllocCoTaskMem(sizeof(double));
                Marshal.StructureToPtr(0.0, attrib.m_dValue, false);
                attrib.m_iValue = Marshal.AllocCoTaskMem(sizeof(int));
                Marshal.StructureToPtr(0, attrib.m_iValue, false);

                attributes.Add(attrib);
            }
            else
            {
                attrib.m_sValue = value;
            }
        }

        /// <summary>
        /// Int overload: it overwrites an existing entry's int buffer in place, or adds a new entry
        /// with that int, a zero double and an empty string.
        /// </summary>
        internal static void SetAttributeValue(List<MAT_CFAttribute> attributes, string name, int value)
        {
            if (attributes == null)
            {
                attributes = new List<MAT_CFAttribute>();
            }

            MAT_CFAttribute attrib;
            bool foundAttrib = false;

            for (int i = 0; i < attributes.Count; i++)
            {
                attrib = attributes[i];
                if (attrib.m_pName == name)
                {
                    foundAttrib = true;
                    // Writes into the buffer already allocated for this entry, so repeated calls
                    // with one name allocate no more memory.
                    Marshal.StructureToPtr(value, attrib.m_iValue, false);
                    break;
                }
            }

            if (!foundAttrib)
            {
                attrib = new MAT_CFAttribute();
                attrib.m_pName = name;
                attrib.m_iValue = Marshal.AllocCoTaskMem(sizeof(int));
                Marshal.StructureToPtr(value, attrib.m_iValue, false);
                attrib.m_dValue = Marshal.AllocCoTaskMem(sizeof(double));
                Marshal.StructureToPtr(0.0, attrib.m_dValue, false);
                attrib.m_sValue = string.Empty;

                attributes.Add(attrib);
            }
        }

        /// <summary>
        /// Returns one series for each name in seriesNames, in the same order. Each point is the
        /// library's fitted stress at a sampled strain.
        /// </summary>
        internal static List<ChartSeries> GetChartData(int MatID, string functionName, List<MAT_CFAttribute> attributes,
            List<string> coeffNames, List<double> coeffValues, string chartName, List<string> seriesNames)
        {
            // All four lists must be non-empty before any native call; coeffNames.Count is the
            // count sent for both coefficient arrays.
            if (attributes == null || attributes.Count < 1)
            {
                throw new ArgumentNullException("attributes",
                        "Parameter can not be null or empty. Populate with appropriate data.");
            }

            if (coeffNames == null || coeffNames.Count < 1)
            {
                throw new ArgumentNullException("coeffNames",
                        "Coefficient names can not be null or empty. Populate with appropriate data.");
            }

            if (coeffValues == null || coeffValues.Count < 1)
            {
                throw new ArgumentNullException("coeffValues",
                        "Coefficient values can not be null or empty. Populate with appropriate data.");
            }

            if (seriesNames == null || seriesNames.Count < 1)
            {
                throw new ArgumentNullException("seriesNames",
                    "Parameter can not be null or empty. Names should be provided to populate chart series.");
            }

            // Setup CurveFit and Chart. A non-zero status is a failed step: the model is deleted,
            // its buffers freed and the error raised, so no chart is drawn from a partial setup.
            if (CurveFit.ConstructConstitutiveModel_(MatID) != 0
                || CurveFit.AddConstitutiveFunction_(MatID, functionName, attributes.ToArray(), attributes.Count) != 0
                || CurveFit.SetConstitutiveFunctionDataSet_(MatID, functionName, coeffNames.ToArray(), coeffValues.ToArray(), coeffNames.Count) != 0)
            {
                CurveFit.DeleteConstitutiveModel_(MatID);
                attributes.ForEach(a => { Marshal.FreeCoTaskMem(a.m_dValue); Marshal.FreeCoTaskMem(a.m_iValue); });
                throw new InvalidOperationException($"The curve-fit library could not set up the {chartName} model.");
            }

            // Strain runs over the closed interval 0 to 1.
            var startStrain = 0.0;
            var endStrain = 1.0;
            var stress = 0.0;
            // Bounds cover the whole double range, so only the status, NaN and infinity checks
            // drop points in practice.
            var yMin = double.MinValue;
            var yMax = double.MaxValue;

            List<ChartSeries> seriesList = new List<ChartSeries>(seriesNames.Count);
            foreach (var item in seriesNames)
            {
                seriesList.Add(new ChartSeries(item));
            }

            // Gives 99 evenly spaced strains: 0, then i/98 for i = 1..97, then 1.0; for example i
            // = 49 gives 0.5.
            var strainList = new List<double>();
            strainList.Add(startStrain);
            for (int i = 1; i < 98; ++i)
            {
                var nextStrain = startStrain + (endStrain - startStrain) * i / 98;
                strainList.Add(nextStrain);
            }
            strainList.Add(endStrain);

            foreach (var series in seriesList)
            {
                Trace.WriteLine(string.Format("{0}\n", series.Name));
                foreach (var strain in strainList)
                {
                    // stress is shared across calls and only used when status is 0, so a failed
                    // call's leftover value is never plotted.
                    var status = CurveFit.GetFittedDataPoint_(MatID, functionName, series.Name, new string[] { "strain" }, new double[] { strain }, 1, ref stress);

                    // Failed, NaN and infinite results are dropped, so a series can have fewer
                    // than 99 points.
                    if (status == 0 && !double.IsInfinity(stress) && !double.IsNaN(stress) && !double.IsInfinity(strain) && !double.IsNaN(strain)
                        && stress <= yMax && stress >= yMin)
                    {
                        series.AddPoint(strain, stress);
                    }
                }
            }
            // Deletes the model and frees every attribute buffer once all series are sampled.
            CurveFit.DeleteConstitutiveModel_(MatID);
            attributes.ForEach(a => { Marshal.FreeCoTaskMem(a.m_dValue); Marshal.FreeCoTaskMem(a.m_iValue); });

            return seriesList;
        }
    }
}
