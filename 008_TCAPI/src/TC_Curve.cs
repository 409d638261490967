/*
 * An entity over a ZENVANIX graphic that adds nothing to the base entity behaviour.
 */
namespace TC_API
{
public class TC_Curve : TC_Entity
{
	public TC_Curve(ZENVANIX.Graphic graphics, TC_API.TC_Model model) : base(graphics, model)
	{
	}
}
}
