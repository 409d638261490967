namespace TC_API
{

public class TC_Text : TC_DrawingElement
{
    /// <summary>
    /// Passes the graphic and model straight to the base class.
    /// </summary>
    public TC_Text(ZENVANIX.Graphic graphics, TC_Model model)
        : base(graphics, model)
    {
        /// for backward compatibility no new ids should be assigned for TC_Text
    }

    public void set_text(string text)
    {
        // The text lives in the graphic's Name, so text() reads back exactly what was set here.
        tc_graphic.Name = text;
    }

    public string text()
    {
        return tc_graphic.Name;
    }
};

} /// namespace TC_API
