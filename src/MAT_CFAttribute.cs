/*
 * Sequential struct, packed to 4-byte boundaries, holding a name string beside two pointer fields
 * and a string field for interop marshaling.
 */
using System.Runtime.InteropServices;

namespace Melmedex.MngdEngrData.ChartDataProvider.Hyperelasticity
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    struct MAT_CFAttribute
    {
        public string m_pName;
        public System.IntPtr m_dValue;
        public string m_sValue;
        public System.IntPtr m_iValue;
    }
}
