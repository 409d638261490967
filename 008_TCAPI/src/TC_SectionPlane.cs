namespace TC_API
{
/// <summary>
/// An entity over a ZENVANIX graphic that adds nothing beyond the base entity.
/// </summary>
public class TC_SectionPlane : TC_Entity
{
	public TC_SectionPlane(ZENVANIX.Graphic graphics, TC_API.TC_Model model) : base(graphics, model) {
	}
}
}
