namespace TC_API
{
    /// <summary>
    /// An RGB colour with alpha; to_i packs it as the layers store it, red in the low byte.
    /// </summary>
    public class TC_Color
    {
        public byte alpha = 0xFF, red, green, blue;

        public TC_Color(byte red, byte green, byte blue)
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
        }

        public TC_Color(byte alpha, byte red, byte green, byte blue) : this(red, green, blue)
        {
            this.alpha = alpha;
        }

        /// <summary>
        /// Takes the colour of that name from TC_Colors; the name must be one of its keys.
        /// </summary>
        public TC_Color(string colorname)
        {
            TC_Color named = new TC_Colors().fromName(colorname);
            red = named.red;
            green = named.green;
            blue = named.blue;
        }

        public int to_i()
        {
            return red | (green << 8) | (blue << 16);
        }
    }
}
