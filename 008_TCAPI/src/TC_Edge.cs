namespace TC_API
{
    /// <summary>
    /// A line of the model.
    /// </summary>
    public class TC_Edge : TC_DrawingElement
    {
        public TC_Edge(ZENVANIX.Graphic graphics, TC_Model model) : base(graphics, model)
        {
        }
    }
}
