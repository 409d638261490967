/*
 * Base wrapper that ties a ZENVANIX graphic to its model, shared by the drawing-element, curve and
 * section-plane wrappers. Attribute reads and writes go through the graphic's Properties, either
 * through dictionary wrappers or a PropertiesWrapper. Pen colour, width and style are read and
 * written by property name. Copy operations forward to ZENVANIX and judge success by how many
 * graphics come back. Dispose releases the graphic and clears both references, after which members
 * that reach tc_graphic have nothing to work on.
 */
namespace TC_API 
{
public partial class TC_Entity
{
	/// <summary>
	/// Every member below reads this graphic; Dispose sets it and tc_model to null.
	/// </summary>
	public ZENVANIX.Graphic tc_graphic;
	public TC_API.TC_Model tc_model;
	
	public TC_Entity()
	{
	}

	public TC_Entity(ZENVANIX.Graphic graphics, TC_API.TC_Model model)
	{
		this.tc_graphic = graphics;
		this.tc_model = model;
	}
	
	~TC_Entity()
	{
		Dispose();
	}
	
	public virtual void Dispose() {
		// After the first call tc_graphic is null, so a second call, such as the one from the
		// finalizer, disposes nothing again.
		if (tc_graphic != null) {
			tc_graphic.Dispose();
		}
		tc_graphic = null;
		tc_model = null;
	}
	
	public bool add_observer() {
		return false;
	}
	
	public TC_API.TC_AttributeDictionaries attribute_dictionaries() {
		ZENVANIX.Properties props = tc_graphic.Properties;
		TC_API.TC_AttributeDictionaries dicts = new TC_EntityAttributeDictionaries(props);

		return dicts;
	}
	
	/// <summary>
	/// Looks the name up first; only when it is missing and create is true is a dictionary built,
	/// otherwise a missing name returns null.
	/// </summary>
	public TC_API.TC_AttributeDictionary attribute_dictionary(string name, bool create=false) {
		TC_API.TC_AttributeDictionary dict = null;
		dict = attribute_dictionaries().at(name);
		if (dict == null) {
			if (create) {
				ZENVANIX.Properties props = tc_graphic.Properties;
				// The name tc_properties is wrapped directly with the constructor, while any other
				// name goes through createDictionary.
				if (name == "tc_properties") {
					dict = new TC_EntityAttributeDictionary(props, name);
				} else {
					dict = TC_EntityAttributeDictionary.createDictionary(props, name);
				}
			}
		}
		return dict;
	}
	
	private void delete_attribute(string dictionary_name, string key) {
		// A missing dictionary is never created here, so there is then nothing to delete and the
		// call returns quietly.
		TC_API.TC_AttributeDictionary dict = this.attribute_dictionary(dictionary_name, false);
		if (dict != null) {
			dict.delete_key(key);
		}
	}
	
	public enum GraphicType {
		Line,
		Text,
		Group,
		Arc,
		Face,
		TypeError
	}
	
	/// <summary>
	/// Any ZENVANIX type outside these five cases maps to TypeError, which Utility.toEntity leaves as
	/// a TC_DrawingElement.
	/// </summary>
	public TC_API.TC_Entity.GraphicType getGraphicType() {
		TC_API.TC_Entity.GraphicType ret = TC_API.TC_Entity.GraphicType.TypeError;
		// TypeByValue is read once and mapped; typename_sketchup maps the same source values
		// differently.
		ZENVANIX.VelrilinGraphicType type = tc_graphic.TypeByValue;
		switch (type) {
			case ZENVANIX.VelrilinGraphicType.VelrilinGraphicType_LINE2:
				ret = GraphicType.Line;
				break;
			case ZENVANIX.VelrilinGraphicType.VelrilinGraphicType_TEXT:
				ret = GraphicType.Text;
				break;
			case ZENVANIX.VelrilinGraphicType.VelrilinGraphicType_GROUP:
				ret = GraphicType.Group;
				break;
			case ZENVANIX.VelrilinGraphicType.VelrilinGraphicType_ARC2:
				ret = GraphicType.Arc;
				break;
			case ZENVANIX.VelrilinGraphicType.VelrilinGraphicType_POLYGON:
				ret = GraphicType.Face;
				break;
			default:
				ret = GraphicType.TypeError;
				break;
		}
		return ret;
	}
	
	public bool deleted() {
		return tc_graphic.Deleted;
	}
	
	public int entityID() {
		return tc_graphic.ID;
	}

	/// <summary>
	/// default_value is returned when the key is missing.
	/// </summary>
	public string get_attribute(string dict_name, string key, string default_value = "")
	{
		// Each call wraps the graphic's Properties anew.
		PropertiesWrapper props = new PropertiesWrapper(tc_graphic.Properties);
		return props.GetAttribute(dict_name, key) ?? default_value;
	}

	public TC_API.TC_Model model() {
		return tc_model;
	}

	public TC_API.TC_Entity parent() {
		return null;
	}

	public bool remove_observer() {
		return false;
	}

	public string set_attribute(string dict_name, string key, string value)
	{
		PropertiesWrapper props = new PropertiesWrapper(tc_graphic.Properties);
		// Tries to overwrite an existing attribute first and creates it only when SetAttribute
		// reports false; the value passed in is returned either way.
		if (!props.SetAttribute(dict_name, key, value))
		{
			props.CreateAttribute(dict_name, key, value);
		}

		return value;
	}
	
	public string to_s() {
		return "Entity";
	}
	
	public string typename_tc() {
		return "Entity";
	}
	
	public bool valid() {
		return !deleted();
	}
	
	public TC_API.TC_Color color() {
		// PenColor is read as an int and split by Color.FromArgb, then rebuilt with 0xFF as its
		// first byte followed by R, G and B, so 0x00FF0000 yields 0xFF, 255, 0, 0.
		int c = get_property<int>("PenColor");
		System.Drawing.Color col = System.Drawing.Color.FromArgb(c);
		return new TC_API.TC_Color((byte)0xFF, col.R, col.G, col.B);
	}

	public TC_API.TC_Material set_color_name(string colorname) {
		// Builds a colour from the name and returns whatever set_color returns for it.
		return set_color(new TC_API.TC_Color(colorname));
	}

	public double linewidth() {
		return get_property<double>("PenWidth");
	}

	public void set_linewidth(double new_linewidth) {
		set_property<double>("PenWidth", new_linewidth);
	}
	
	public int penstyle() {
		return get_property<int>("PenStyle");
	}
	
	public void set_penstyle(int new_penstyle) {
		set_property<int>("PenStyle", new_penstyle);
	}

	public string typename_sketchup() {
		// Unlike getGraphicType, arcs and polygons fall to the default and report Drawingelement;
		// only lines, text and groups get their own names, and Entity is never returned because
		// every branch overwrites it.
		string type = "Entity";
		ZENVANIX.VelrilinGraphicType itype = tc_graphic.TypeByValue;
		switch (itype) {
			case ZENVANIX.VelrilinGraphicType.VelrilinGraphicType_LINE2:
				type = "Edge";
				break;
			case ZENVANIX.VelrilinGraphicType.VelrilinGraphicType_TEXT:
				type = "Text";
				break;
			case ZENVANIX.VelrilinGraphicType.VelrilinGraphicType_GROUP:
				type = "Group";
				break;
			default:
				type = "Drawingelement";
				break;
		}
		return type;
	}

	/// <summary>
	/// Zero or negative copies return false without calling ZENVANIX. Success means the returned set
	/// holds copies-1 graphics, e.g. copies=4 expects 3.
	/// </summary>
	public bool linear_copy(double x, double y, double z, int copies) {
		bool ret  = false;
		if (copies > 0) {
			ZENVANIX.GraphicSet gs = tc_graphic.LinearCopyRelative(x, y, z, copies, false);
			if (gs.Count == copies-1) {
				ret = true;
			}
		}
		return ret;
	}

	public bool linear_copy_angle(double length, double angle, long copies) {
	       	return false;
	}
	
	public bool radial_copy_absolute(double x0, double y0, double z0, double x1, double y1, double z1, int copies) {
		bool ret = false;
		if (copies > 0) {
			ZENVANIX.GraphicSet gs = tc_graphic.RadialCopyAbsolute(x0, y0, z0, x1, y1, z1, copies, false);
			// Same count rule as linear_copy: success only when copies-1 graphics come back.
			if (gs.Count == copies-1) {
				ret = true;
			}
		}
		return ret;
	}

	public bool radial_copy_angle(double x, double y, double z, double angle, double rotation_angle, int copies) {
		bool ret = false;
		if (copies > 0) {
			ZENVANIX.GraphicSet gs = tc_graphic.RadialCopyAngle(x, y, z, angle, rotation_angle, copies, false);
			if (gs.Count == copies-1) {
				ret = true;
			}
		}
		return ret;
	}
		
	public bool array_copy(double x, double y, int rows, int columns) {
		bool ret = false;
		// Rows and columns go straight to ZENVANIX; success needs rows*columns-1 graphics back, so
		// 2 rows by 3 columns expects 5.
		ZENVANIX.GraphicSet gs = tc_graphic.ArrayCopyRelative(x, y, rows, columns, false);
		if (gs.Count == rows*columns - 1) {
			ret = true;
		}
		return ret;
	}

	public bool mirror_copy_line(double x0, double y0, double z0, double x1, double y1, double z1) {
		bool ret = false;
		ZENVANIX.GraphicSet gs = tc_graphic.MirrorCopyLine(x0, y0, z0, x1, y1, z1);
		// Any non-empty result counts as success; the number of mirrored graphics is not compared
		// with an expected count.
		if (gs.Count > 0) {
			ret = true;
		}
		return ret;
	}

	public bool miror_copy_angle(double x, double y, double z, double angle) {
		bool ret = false;
		ZENVANIX.GraphicSet gs = tc_graphic.MirrorCopyAngle(x, y, z, angle);
		// Same rule as mirror_copy_line: any returned graphic means success.
		if (gs.Count > 0) {
			ret = true;
		}
		return ret;
	}
}
}
