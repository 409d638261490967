/*
 * Adds display behaviour to an entity by forwarding to its ZENVANIX graphic: bounding box,
 * deletion, visibility and layer. Visibility lives only in the graphic's Visible flag, which
 * hidden and visible read as inverses. The shadow and material members return fixed values.
 */
namespace TC_API
{
public class TC_DrawingElement : TC_Entity
{
	public TC_DrawingElement(ZENVANIX.Graphic graphics, TC_API.TC_Model model) : base(graphics, model) {
	}
	
	/// <summary>
	/// Returns null when ZENVANIX gives no bounding box.
	/// </summary>
	public TC_API.TC_BoundingBox bounds() {
		TC_API.TC_BoundingBox b = null;
		ZENVANIX.BoundingBox bb = tc_graphic.CalcBoundingBox(null);
		if (bb != null) {
			b = new TC_BoundingBox(bb);
		}
		return b;
	}

	public bool set_casts_shadows()
	{
		return false;
	}

	public bool casts_shadows() {
		return false;
	}

	public bool erase() {
		tc_graphic.Delete();
		return true;
	}

	public void set_hidden(bool hidden) {
		tc_graphic.Visible = !hidden;
	}

	public bool hidden() {
		return !tc_graphic.Visible;
	}

	public TC_API.TC_Layer layer() {
		// Builds a fresh layer wrapper on each call.
		return new TC_Layer(tc_graphic.Layer, tc_model);
	}

	public TC_API.TC_Layer set_layer(TC_API.TC_Layer new_layer) {
		// Stores the ZENVANIX layer taken from the wrapper, then returns that same wrapper.
		tc_graphic.Layer = new_layer.get_tc_layer();
		return new_layer;
	}

	public TC_API.TC_Material material()
	{
		return null;
	}

	public TC_API.TC_Material set_material() {
		return null;
	}

	public bool set_receives_shadows(bool receive)
	{
		return false;
	}
	public bool receives_shadows() {
		return false;
	}

	public bool set_visible(bool visibility) {
		set_hidden(!visibility);
		return true;
	}

	public bool visible() {
		return !hidden();
	}
}
}
