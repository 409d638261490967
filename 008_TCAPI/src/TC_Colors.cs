/*
 * Builds a per-instance lookup table from color names to TC_Color values and answers name lookups
 * against it. The constructor fills the table once, each entry giving three hexadecimal byte
 * components. fromName reads one entry, and allNames hands out the table itself so callers can
 * enumerate every name and value. Nothing is added or removed after construction except through
 * the table that allNames returns.
 */
using System.Collections;

namespace TC_API
{
    public class TC_Colors
    {
        /// <summary>
        /// Keys are the exact name strings below, and values are TC_Color objects stored as object.
        /// The default Hashtable comparer is case-sensitive, so "red" or "RED" does not find "Red".
        /// </summary>
        private Hashtable colors = new Hashtable();

        /// <summary>
        /// Every name is inserted with Hashtable.Add, which throws ArgumentException on a key
        /// already present, so a repeated name anywhere in this list makes construction fail; keep
        /// each name unique when adding entries. Each new TC_Colors rebuilds the whole table, so
        /// sharing one instance avoids repeating this work.
        /// </summary>
        public TC_Colors()
        {
            // The three arguments go to the TC_Color constructor in the order written. Insertion
            // order has no effect on lookup or on enumeration.
            colors.Add("AliceBlue", new TC_Color(0xF0, 0xF8, 0xFF));
            colors.Add("AntiqueWhite", new TC_Color(0xFA, 0xEB, 0xD7));
            colors.Add("Aqua", new TC_Color(0x00, 0xFF, 0xFF));
            colors.Add("Aquamarine", new TC_Color(0x7F, 0xFF, 0xD4));
            colors.Add("Azure", new TC_Color(0xF0, 0xFF, 0xFF));
            colors.Add("Beige", new TC_Color(0xF5, 0xF5, 0xDC));
            colors.Add("Bisque", new TC_Color(0xFF, 0xE4, 0xC4));
            colors.Add("Black", new TC_Color(0x00, 0x00, 0x00));
            colors.Add("BlanchedAlmond", new TC_Color(0xFF, 0xEB, 0xCD));
            colors.Add("Blue", new TC_Color(0x00, 0x00, 0xFF));
            colors.Add("BlueViolet", new TC_Color(0x8A, 0x2B, 0xE2));
            colors.Add("Brown", new TC_Color(0xA5, 0x2A, 0x2A));
            colors.Add("BurlyWood", new TC_Color(0xDE, 0xB8, 0x87));
            colors.Add("CadetBlue", new TC_Color(0x5F, 0x9E, 0xA0));
            colors.Add("Chartreuse", new TC_Color(0x7F, 0xFF, 0x00));
            colors.Add("Chocolate", new TC_Color(0xD2, 0x69, 0x1E));
            colors.Add("Coral", new TC_Color(0xFF, 0x7F, 0x50));
            colors.Add("CornflowerBlue", new TC_Color(0x64, 0x95, 0xED));
            colors.Add("Cornsilk", new TC_Color(0xFF, 0xF8, 0xDC));
            colors.Add("Crimson", new TC_Color(0xDC, 0x14, 0x3C));
            // Cyan is given the same three components as Aqua above, so two keys lead to equal
            // color values; they are separate TC_Color objects, not one shared instance.
            colors.Add("Cyan", new TC_Color(0x00, 0xFF, 0xFF));
            colors.Add("DarkBlue", new TC_Color(0x00, 0x00, 0x8B));
            colors.Add("DarkCyan", new TC_Color(0x00, 0x8B, 0x8B));
            colors.Add("DarkGoldenrod", new TC_Color(0xB8, 0x86, 0x0B));
            colors.Add("DarkGray", new TC_Color(0xA9, 0xA9, 0xA9));
            colors.Add("DarkGreen", new TC_Color(0x00, 0x64, 0x00));
            colors.Add("DarkKhaki", new TC_Color(0xBD, 0xB7, 0x6B));
            colors.Add("DarkMagenta", new TC_Color(0x8B, 0x00, 0x8B));
            colors.Add("DarkOliveGreen", new TC_Color(0x55, 0x6B, 0x2F));
            colors.Add("DarkOrange", new TC_Color(0xFF, 0x8C, 0x00));
            colors.Add("DarkOrchid", new TC_Color(0x99, 0x32, 0xCC));
            colors.Add("DarkRed", new TC_Color(0x8B, 0x00, 0x00));
            colors.Add("DarkSalmon", new TC_Color(0xE9, 0x96, 0x7A));
            colors.Add("DarkSeaGreen", new TC_Color(0x8F, 0xBC, 0x8F));
            colors.Add("DarkSlateBlue", new TC_Color(0x48, 0x3D, 0x8B));
            colors.Add("DarkSlateGray", new TC_Color(0x2F, 0x4F, 0x4F));
            colors.Add("DarkTurquoise", new TC_Color(0x00, 0xCE, 0xD1));
            colors.Add("DarkViolet", new TC_Color(0x94, 0x00, 0xD3));
            colors.Add("DeepPink", new TC_Color(0xFF, 0x14, 0x93));
            colors.Add("DeepSkyBlue", new TC_Color(0x00, 0xBF, 0xFF));
            colors.Add("DimGray", new TC_Color(0x69, 0x69, 0x69));
            colors.Add("DodgerBlue", new TC_Color(0x1E, 0x90, 0xFF));
            colors.Add("FireBrick", new TC_Color(0xB2, 0x22, 0x22));
            colors.Add("FloralWhite", new TC_Color(0xFF, 0xFA, 0xF0));
            colors.Add("ForestGreen", new TC_Color(0x22, 0x8B, 0x22));
            // Fuchsia uses the same components as Magenta further down, so lookups by either name
            // give equal values.
            colors.Add("Fuchsia", new TC_Color(0xFF, 0x00, 0xFF));
            colors.Add("Gainsboro", new TC_Color(0xDC, 0xDC, 0xDC));
            colors.Add("GhostWhite", new TC_Color(0xF8, 0xF8, 0xFF));
            colors.Add("Gold", new TC_Color(0xFF, 0xD7, 0x00));
            colors.Add("Goldenrod", new TC_Color(0xDA, 0xA5, 0x20));
            colors.Add("Gray", new TC_Color(0x80, 0x80, 0x80));
            colors.Add("Green", new TC_Color(0x00, 0x80, 0x00));
            colors.Add("GreenYellow", new TC_Color(0xAD, 0xFF, 0x2F));
            colors.Add("Honeydew", new TC_Color(0xF0, 0xFF, 0xF0));
            colors.Add("HotPink", new TC_Color(0xFF, 0x69, 0xB4));
            colors.Add("IndianRed", new TC_Color(0xCD, 0x5C, 0x5C));
            colors.Add("Indigo", new TC_Color(0x4B, 0x00, 0x82));
            colors.Add("Ivory", new TC_Color(0xFF, 0xFF, 0xF0));
            colors.Add("Khaki", new TC_Color(0xF0, 0xE6, 0x8C));
            colors.Add("Lavender", new TC_Color(0xE6, 0xE6, 0xFA));
            colors.Add("LavenderBlush", new TC_Color(0xFF, 0xF0, 0xF5));
            colors.Add("LawnGreen", new TC_Color(0x7C, 0xFC, 0x00));
            colors.Add("LemonChiffon", new TC_Color(0xFF, 0xFA, 0xCD));
            colors.Add("LightBlue", new TC_Color(0xAD, 0xD8, 0xE6));
            colors.Add("LightCoral", new TC_Color(0xF0, 0x80, 0x80));
            colors.Add("LightCyan", new TC_Color(0xE0, 0xFF, 0xFF));
            colors.Add("LightGoldenrodYellow", new TC_Color(0xFA, 0xFA, 0xD2));
            colors.Add("LightGreen", new TC_Color(0x90, 0xEE, 0x90));
            // This key is spelled LightGrey, while the neighbouring entries such as DarkGray,
            // DimGray and SlateGray use Gray. Lookups need the exact spelling, so LightGray is not
            // found.
            colors.Add("LightGrey", new TC_Color(0xD3, 0xD3, 0xD3));
            colors.Add("LightPink", new TC_Color(0xFF, 0xB6, 0xC1));
            colors.Add("LightSalmon", new TC_Color(0xFF, 0xA0, 0x7A));
            colors.Add("LightSeaGreen", new TC_Color(0x20, 0xB2, 0xAA));
            colors.Add("LightSkyBlue", new TC_Color(0x87, 0xCE, 0xFA));
            colors.Add("LightSlateGray", new TC_Color(0x77, 0x88, 0x99));
            colors.Add("LightSteelBlue", new TC_Color(0xB0, 0xC4, 0xDE));
            colors.Add("LightYellow", new TC_Color(0xFF, 0xFF, 0xE0));
            colors.Add("Lime", new TC_Color(0x00, 0xFF, 0x00));
            colors.Add("LimeGreen", new TC_Color(0x32, 0xCD, 0x32));
            colors.Add("Linen", new TC_Color(0xFA, 0xF0, 0xE6));
            // This is the second key sharing Fuchsia's components; removing either name leaves the
            // other usable.
            colors.Add("Magenta", new TC_Color(0xFF, 0x00, 0xFF));
            colors.Add("Maroon", new TC_Color(0x80, 0x00, 0x00));
            colors.Add("MediumAquamarine", new TC_Color(0x66, 0xCD, 0xAA));
            colors.Add("MediumBlue", new TC_Color(0x00, 0x00, 0xCD));
            colors.Add("MediumOrchid", new TC_Color(0xBA, 0x55, 0xD3));
            colors.Add("MediumPurple", new TC_Color(0x93, 0x70, 0xDB));
            colors.Add("MediumSeaGreen", new TC_Color(0x3C, 0xB3, 0x71));
            colors.Add("MediumSlateBlue", new TC_Color(0x7B, 0x68, 0xEE));
            colors.Add("MediumSpringGreen", new TC_Color(0x00, 0xFA, 0x9A));
            colors.Add("MediumTurquoise", new TC_Color(0x48, 0xD1, 0xCC));
            colors.Add("MediumVioletRed", new TC_Color(0xC7, 0x15, 0x85));
            colors.Add("MidnightBlue", new TC_Color(0x19, 0x19, 0x70));
            colors.Add("MintCream", new TC_Color(0xF5, 0xFF, 0xFA));
            colors.Add("MistyRose", new TC_Color(0xFF, 0xE4, 0xE1));
            colors.Add("Moccasin", new TC_Color(0xFF, 0xE4, 0xB5));
            colors.Add("NavajoWhite", new TC_Color(0xFF, 0xDE, 0xAD));
            colors.Add("Navy", new TC_Color(0x00, 0x00, 0x80));
            colors.Add("OldLace", new TC_Color(0xFD, 0xF5, 0xE6));
            colors.Add("Olive", new TC_Color(0x80, 0x80, 0x00));
            colors.Add("OliveDrab", new TC_Color(0x6B, 0x8E, 0x23));
            colors.Add("Orange", new TC_Color(0xFF, 0xA5, 0x00));
            colors.Add("OrangeRed", new TC_Color(0xFF, 0x45, 0x00));
            colors.Add("Orchid", new TC_Color(0xDA, 0x70, 0xD6));
            colors.Add("PaleGoldenrod", new TC_Color(0xEE, 0xE8, 0xAA));
            colors.Add("PaleGreen", new TC_Color(0x98, 0xFB, 0x98));
            colors.Add("PaleTurquoise", new TC_Color(0xAF, 0xEE, 0xEE));
            colors.Add("PaleVioletRed", new TC_Color(0xDB, 0x70, 0x93));
            colors.Add("PapayaWhip", new TC_Color(0xFF, 0xEF, 0xD5));
            colors.Add("PeachPuff", new TC_Color(0xFF, 0xDA, 0xB9));
            colors.Add("Peru", new TC_Color(0xCD, 0x85, 0x3F));
            colors.Add("Pink", new TC_Color(0xFF, 0xC0, 0xCB));
            colors.Add("Plum", new TC_Color(0xDD, 0xA0, 0xDD));
            colors.Add("PowderBlue", new TC_Color(0xB0, 0xE0, 0xE6));
            colors.Add("Purple", new TC_Color(0x80, 0x00, 0x80));
            colors.Add("Red", new TC_Color(0xFF, 0x00, 0x00));
            colors.Add("RosyBrown", new TC_Color(0xBC, 0x8F, 0x8F));
            colors.Add("RoyalBlue", new TC_Color(0x41, 0x69, 0xE1));
            colors.Add("SaddleBrown", new TC_Color(0x8B, 0x45, 0x13));
            colors.Add("Salmon", new TC_Color(0xFA, 0x80, 0x72));
            colors.Add("SandyBrown", new TC_Color(0xF4, 0xA4, 0x60));
            colors.Add("SeaGreen", new TC_Color(0x2E, 0x8B, 0x57));
            colors.Add("Seashell", new TC_Color(0xFF, 0xF5, 0xEE));
            colors.Add("Sienna", new TC_Color(0xA0, 0x52, 0x2D));
            colors.Add("Silver", new TC_Color(0xC0, 0xC0, 0xC0));
            colors.Add("SkyBlue", new TC_Color(0x87, 0xCE, 0xEB));
            colors.Add("SlateBlue", new TC_Color(0x6A, 0x5A, 0xCD));
            colors.Add("SlateGray", new TC_Color(0x70, 0x80, 0x90));
            colors.Add("Snow", new TC_Color(0xFF, 0xFA, 0xFA));
            colors.Add("SpringGreen", new TC_Color(0x00, 0xFF, 0x7F));
            colors.Add("SteelBlue", new TC_Color(0x46, 0x82, 0xB4));
            colors.Add("Tan", new TC_Color(0xD2, 0xB4, 0x8C));
            colors.Add("Teal", new TC_Color(0x00, 0x80, 0x80));
            colors.Add("Thistle", new TC_Color(0xD8, 0xBF, 0xD8));
            colors.Add("Tomato", new TC_Color(0xFF, 0x63, 0x47));
            colors.Add("Turquoise", new TC_Color(0x40, 0xE0, 0xD0));
            colors.Add("Violet", new TC_Color(0xEE, 0x82, 0xEE));
            colors.Add("Wheat", new TC_Color(0xF5, 0xDE, 0xB3));
            colors.Add("White", new TC_Color(0xFF, 0xFF, 0xFF));
            colors.Add("WhiteSmoke", new TC_Color(0xF5, 0xF5, 0xF5));
            colors.Add("Yellow", new TC_Color(0xFF, 0xFF, 0x00));
            // This is the last entry. After it the table holds every name above, a fixed set that
            // fromName compares against exactly.
            colors.Add("YellowGreen", new TC_Color(0x9A, 0xCD, 0x32));
        }

        /// <summary>
        /// Looks up the name as an exact, case-sensitive key. The Hashtable indexer yields null
        /// rather than throwing for a name that is not a key, and that null is what the cast
        /// receives. A null name makes the indexer throw ArgumentNullException.
        /// </summary>
        public TC_Color fromName(string name)
        {
            // The indexer returns object, so the cast restores the TC_Color type stored by the
            // constructor. A value of another type put in through allNames would make this cast
            // throw InvalidCastException.
            return (TC_Color)colors[name];
        }

        /// <summary>
        /// Returns the live table, not a copy: anything a caller adds, removes or replaces through
        /// it changes what later fromName calls on this instance return. Enumerating it yields
        /// DictionaryEntry pairs in Hashtable bucket order, which need not match the alphabetical
        /// insertion order above.
        /// </summary>
        public Hashtable allNames()
        {
            return colors;
        }
    }
}
