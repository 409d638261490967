using System;
using DocumentFormat.OpenXml;

namespace RalreBex
{
    /// <summary>
    /// Conversions between the host's colours and the spreadsheet's hex colour strings.
    /// </summary>
    public static class XmlsxColorHelper
    {
        /// <summary>
        /// A COLORREF (0x00BBGGRR) as an opaque ARGB string, for example 0x0000FF gives "FFFF0000".
        /// </summary>
        public static HexBinaryValue HexFromRGB(uint clr)
        {
            return new HexBinaryValue(String.Format("FF{0:X2}{1:X2}{2:X2}", clr & 0xFF, (clr >> 8) & 0xFF, (clr >> 16) & 0xFF));
        }

        /// <summary>
        /// A 0xAARRGGBB value as its eight hex digits.
        /// </summary>
        public static HexBinaryValue HexFromARGB(uint argb)
        {
            return new HexBinaryValue(argb.ToString("X8"));
        }

        /// <summary>
        /// Applies a tint (-1 darkest to 1 lightest) to the lightness of an RGB or ARGB hex colour,
        /// as the spreadsheet format defines it; the alpha digits, if any, stay as they are.
        /// </summary>
        public static HexBinaryValue CalculateARGB(HexBinaryValue hex, DoubleValue tint)
        {
            string strHex = hex.Value;
            string strAlpha = strHex.Substring(0, strHex.Length - 6);
            int rgb = Convert.ToInt32(strHex.Substring(strHex.Length - 6), 16);
            double r = ((rgb >> 16) & 0xFF) / 255.0, g = ((rgb >> 8) & 0xFF) / 255.0, b = (rgb & 0xFF) / 255.0;

            double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
            double h = 0, s = 0, l = (max + min) / 2;
            if (max != min)
            {
                double d = max - min;
                s = l > 0.5 ? d / (2 - max - min) : d / (max + min);
                h = (max == r ? (g - b) / d + (g < b ? 6 : 0) : max == g ? (b - r) / d + 2 : (r - g) / d + 4) / 6;
            }

            double t = tint.Value;
            l = t < 0 ? l * (1 + t) : l * (1 - t) + t;

            if (s == 0)
            {
                r = g = b = l;
            }
            else
            {
                double q = l < 0.5 ? l * (1 + s) : l + s - l * s, p = 2 * l - q;
                r = HueToRgb(p, q, h + 1 / 3.0);
                g = HueToRgb(p, q, h);
                b = HueToRgb(p, q, h - 1 / 3.0);
            }

            return new HexBinaryValue(String.Format("{0}{1:X2}{2:X2}{3:X2}", strAlpha,
                (int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255)));
        }

        private static double HueToRgb(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            if (t < 1 / 6.0) return p + (q - p) * 6 * t;
            if (t < 1 / 2.0) return q;
            if (t < 2 / 3.0) return p + (q - p) * (2 / 3.0 - t) * 6;
            return p;
        }
    }
}
