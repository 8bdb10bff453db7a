/*
 * Declares the native curve-fit entry points used by HyperElasticityImpl.GetChartData, all with
 * the Cdecl convention and an int status where 0 means success. The caller uses them in a fixed
 * order: construct a model for a material id, add a function with its attributes, set its
 * coefficient data, query fitted points, and then delete the model.
 */
using System.Runtime.InteropServices;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity
{
    internal class CurveFit
    {
        [DllImport("Melmedex.MAPDL.CurveFit.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ConstructConstitutiveModel_(int oMatID);

        [DllImport("Melmedex.MAPDL.CurveFit.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int AddConstitutiveFunction_(int oMatID, string pFunctionName, MAT_CFAttribute[] pAttrList,
            int iNumAttribs);

        [DllImport("Melmedex.MAPDL.CurveFit.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int SetConstitutiveFunctionDataSet_(int oMatID, string pFunctionName, string[] pParameterName,
            double[] pParameterData, int iNumParameters);

        /// <summary>
        /// Writes the computed value into FittedVal through the ref parameter; the returned status
        /// tells whether that value may be used.
        /// </summary>
        [DllImport("Melmedex.MAPDL.CurveFit.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GetFittedDataPoint_(int iMatId, string ConsFuncName, string ExpName,
            string[] AttrNames, double[] AttrValues, int NumAttrs, ref double FittedVal);

        /// <summary>
        /// Called on both the failure and the success path of GetChartData, so a model is never
        /// left in place after a chart is built.
        /// </summary>
        [DllImport("Melmedex.MAPDL.CurveFit.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int DeleteConstitutiveModel_(int iMatID);
    }
}
