/*
 * Wraps a ZENVANIX layer and its model, and passes name, visibility, colour, line width, editable,
 * frozen and z-order straight through to the layer as getter and setter pairs. Each instance
 * registers with TcObjsManager when it is built. Its finalizer unregisters it and then releases
 * the layer through Dispose.
 */
using ZENVANIX;

namespace TC_API
{
    public class TC_Layer
    {
        ZENVANIX.Layer tc_layer;
        TC_Model tc_model;

        public Layer get_tc_layer()
        {
            return tc_layer;
        }

        public TC_Layer(Layer layer, TC_Model model)
        {
            TcObjsManager.Add(this);
            tc_layer = layer;
            tc_model = model;
        }

        ~TC_Layer()
        {
            TcObjsManager.Remove(this);
            Dispose();
        }
        /// <summary>
        /// Dispose can also be called directly. Afterwards only name() still works, because the
        /// other accessors read tc_layer without a null check.
        /// </summary>
        public void Dispose()
        {
            if (tc_layer != null)
            {
                tc_layer.Dispose();
                tc_layer = null;
            }
            tc_model = null;
        }
        public string name()
        {
            // A disposed wrapper reports an empty name instead of throwing.
            if (tc_layer != null)
            {
                return tc_layer.Name;
            }
            return "";
        }

        public void set_name(string name)
        {
            tc_layer.Name = name;
        }

        public bool visible()
        {
            return tc_layer.Visible;
        }

        public void set_visible(bool visible)
        {
            tc_layer.Visible = visible;
        }

        public TC_Color color()
        {
            int color = tc_layer.Color;
            // The int holds red in its low byte, green in the next byte and blue in the third.
            // Each cast keeps the low 8 bits. Example: 0x00FF8000 gives red 0x00, green 0x80 and
            // blue 0xFF.
            byte red = (byte)color;
            byte grn = (byte)(color >> 8);
            byte blu = (byte)(color >> 16);

            TC_Color item_color = new TC_Color(red, grn, blu);
            return item_color;
        }

        public void set_color(TC_Color new_color)
        {
            tc_layer.Color = new_color.to_i();
        }

        public double linewidth()
        {
	       return tc_layer.Width;
        }

        public void set_linewidth(double width)
        {
	        tc_layer.Width = width;
        }

        public bool editable()
        {
	        return tc_layer.Editable;
        }

        public void set_editable(bool editable)
        {
	        tc_layer.Editable = editable;
        }

        public bool frozen()
        {
	        return tc_layer.Frozen;
        }

        public void set_frozen(bool frozen)
        {
	        tc_layer.Frozen = frozen;
        }

        // duplicate z_order and zorder
        public int zorder()
        {
	        return tc_layer.ZOrder;
        }

        // duplicate z_order and zorder
        public void set_zorder(int zorder)
        {
	        tc_layer.ZOrder = zorder;
        }
    }
}
