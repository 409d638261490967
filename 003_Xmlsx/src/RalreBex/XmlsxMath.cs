using System;

namespace RalreBex
{
    /// <summary>
    /// Column letters and the scale between the host's sizes and the spreadsheet's. Column
    /// indexes are zero-based here: 0 is "A", 25 is "Z", 26 is "AA".
    /// </summary>
    public static class XmlsxMath
    {
        /// <summary>
        /// The host gives sizes in points. A row height is stored in points; a column width in
        /// widths of the default font's digit (7 pixels at 96 dpi, that is 5.25 points).
        /// </summary>
        public static double scaleCloumnWidth = 1.0 / 5.25;
        public static double scaleRowHeight = 1.0;

        public static string itoAZ(uint nIndex)
        {
            string strName = "";
            ulong n = (ulong)nIndex + 1;

            while (n > 0)
            {
                n--;
                strName = (char)('A' + (int)(n % 26)) + strName;
                n /= 26;
            }

            return strName;
        }

        /// <summary>
        /// The inverse of itoAZ; letters are read case-insensitively.
        /// </summary>
        public static uint aztoI(string strName)
        {
            uint n = 0;

            foreach (char c in strName.ToUpperInvariant())
                n = n * 26 + (uint)(c - 'A' + 1);

            return n - 1;
        }
    }
}
