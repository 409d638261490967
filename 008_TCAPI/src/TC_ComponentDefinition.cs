/*
 * Wraps a ZENVANIX block, exposing its name, its graphics as entities, and its anchor as an
 * insertion point that can be read or replaced.
 */
namespace TC_API
{
public class TC_ComponentDefinition : TC_DrawingElement
{
	private ZENVANIX.Block block_;

	public ZENVANIX.Block block() {
		return block_;
	}
	
	/// <summary>
	/// The base gets a null graphic, so the block alone carries this definition's data.
	/// </summary>
	public TC_ComponentDefinition(ZENVANIX.Block block , TC_API.TC_Model model) : base(null, model) {
		this.block_ = block;
	}

	private TC_API.TC_Entities entities() {
		TC_API.TC_Entities e = null;
		e = new TC_Entities(block_.Graphics, tc_model);
		return e;
	}

	private string name() {
		return block_.Name;
	}
	
	private TC_API.TC_Vector3d insertion_point() {
		return new TC_Vector3d(block_.Anchor.X, block_.Anchor.Y, block_.Anchor.Z);
	}

	private TC_API.TC_ComponentDefinition set_insertion_point(TC_API.TC_Vector3d new_point) {
		block_.Anchor.X = new_point.x;
		block_.Anchor.Y = new_point.y;
		block_.Anchor.Z = new_point.z;
		return this;
	}
}
}
