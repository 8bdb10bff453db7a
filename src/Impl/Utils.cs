using System.Collections.Generic;
using System.Linq;

namespace Melmedex.MngdEngrData.ChartDataProvider.Impl
{
    internal static class Utils
    {
        /// <summary>
        /// True when every needed name is among the keys; otherwise false, with missing naming
        /// all the absent ones, comma separated.
        /// </summary>
        internal static bool HasNeededInputs(List<string> keys, List<string> needed, ref string missing)
        {
            var absent = needed.Where(name => !keys.Contains(name)).ToList();
            missing = string.Join(", ", absent);
            return absent.Count == 0;
        }
    }
}
