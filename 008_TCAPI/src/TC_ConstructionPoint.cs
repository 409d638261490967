/*
 * A drawing element for a construction point, built from a graphic and a model; it adds nothing to
 * its base.
 */
using ZENVANIX;

namespace TC_API
{
    public class TC_ConstructionPoint : TC_DrawingElement
    {
        public TC_ConstructionPoint(Graphic graphics, TC_Model model) : base(graphics, model)
        {
        }
    }
}
