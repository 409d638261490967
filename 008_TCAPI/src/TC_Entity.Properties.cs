using System;
using System.Globalization;

namespace TC_API
{
public partial class TC_Entity
{
	public ZENVANIX.Graphic get_graphic() {
		return tc_graphic;
	}

	/// <summary>
	/// The graphic's property of that name, converted to T.
	/// </summary>
	public T get_property<T>(string name) {
		return (T)Convert.ChangeType(tc_graphic.Properties[name].Value, typeof(T), CultureInfo.InvariantCulture);
	}

	public void set_property<T>(string name, T value) {
		tc_graphic.Properties[name].Value = value;
	}

	/// <summary>
	/// Stores the pen colour the way color() reads it back (red in bits 16-23). An entity has no
	/// material, so none is returned.
	/// </summary>
	public TC_API.TC_Material set_color(TC_API.TC_Color new_color) {
		set_property<int>("PenColor", (new_color.red << 16) | (new_color.green << 8) | new_color.blue);
		return null;
	}
}
}
