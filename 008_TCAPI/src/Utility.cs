/*
 * Picks the entity wrapper class for a ZENVANIX graphic.
 */
namespace TC_API
{
public class Utility
{
	public static TC_API.TC_Entity toEntity(ZENVANIX.Graphic tcad_entity, TC_API.TC_Model m)
	{
		// A drawing element is built first only to read the type; lines, text and groups replace
		// it with their own wrapper, and every other type keeps it.
		TC_API.TC_Entity entity = new TC_DrawingElement(tcad_entity, m);

		switch (entity.getGraphicType())
		{
			case TC_Entity.GraphicType.Line:
				entity = new TC_Edge(tcad_entity, m) ;
				break;
			case TC_Entity.GraphicType.Text:
				entity = new TC_Text(tcad_entity, m) ;
				break;
			case TC_Entity.GraphicType.Group:
				entity = new TC_Group(tcad_entity, m) ;
				break;
			default:
				break;
		}

		return entity;
	}
}
}
