/*
 * Wraps a host Graphic as an arc curve, handing the graphic and its owning model unchanged to the
 * TC_Curve base constructor.
 */
using ZENVANIX;

namespace TC_API
{
    //----------------------------------------------------------------------
    public class TC_ArcCurve : TC_Curve
    {
        public TC_ArcCurve(Graphic graphics, TC_Model model)
            : base(graphics, model) { }
    }
    //----------------------------------------------------------------------
}
