/*
 * A drawing element over a ZENVANIX graphic that adds nothing to the base behaviour.
 */
namespace TC_API
{
public class TC_ConstructionLine : TC_DrawingElement
{
	public TC_ConstructionLine(ZENVANIX.Graphic graphics, TC_API.TC_Model model) : base(graphics, model)
	{
	}
}
}
