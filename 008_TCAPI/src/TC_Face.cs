/*
 * A drawing element for a face, built from a graphic and a model; it adds nothing to its base.
 */
using ZENVANIX;

namespace  TC_API
{
    public class TC_Face : TC_DrawingElement
    {
        public TC_Face(Graphic graphics, TC_Model model) : base(graphics, model)
        {
        }
    }
}
