/*
 * Wraps a graphic as a group. Child entities, cloning, exploding, bounds, naming and transforms
 * all go to the underlying graphic. Each method that builds a new wrapper returns null when the
 * library call yields null. Generated names come from one static counter shared by every group.
 * Locking, observer removal and transformation_set return fixed values without touching the
 * graphic.
 */
namespace TC_API
{

public class TC_Group : TC_DrawingElement
{
    public TC_Group(ZENVANIX.Graphic graphics, TC_Model model)
        : base(graphics, model)
    {
    }

    public TC_Entities entities()
    {
        TC_Entities entities = null;
        ZENVANIX.Graphics graphics = tc_graphic.Graphics;
        if (graphics != null)
        {
            entities = new TC_Entities(graphics, tc_model);
        }
        return entities;
    }

    public TC_Group copy()
    {
        TC_Group result = null;
        // Clones with the default copy flags and wraps the clone in a new group that shares this
        // group's model.
        ZENVANIX.Graphic clone = tc_graphic.Clone(ZENVANIX.VelrilinGraphicCopyFlags.eGfxCopyDefault);
        if (clone != null)
        {
            result = new TC_Group(clone, tc_model);
        }
        return result;
    }

    public string description()
    {
        return description_;
    }

    public void set_description(string val)
    {
        // string.Copy throws when val is null, so callers have to pass a string.
        description_ = string.Copy(val);
    }

    public TC_GraphicSetArray explode()
    {
        TC_GraphicSetArray result = null;
        ZENVANIX.GraphicSet graphic_set = tc_graphic.Explode();
        if (graphic_set != null)
        {
            result = new TC_GraphicSetArray(graphic_set);
        }
        return result;
    }

    public TC_BoundingBox local_bounds()
    {
        TC_BoundingBox result = null;
        ZENVANIX.BoundingBox bounding_box = tc_graphic.CalcBoundingBox(null);
        if (bounding_box != null)
        {
            result = new TC_BoundingBox(bounding_box);
        }
        return result;
    }

    public bool set_locked()
    {
        return false;
    }

    public bool locked()
    {
        return false;
    }

    /// <summary>
    /// Renames the graphic with the next generated name, such as "group0" on the first call, and
    /// returns this same wrapper.
    /// </summary>
    public TC_Group make_unique()
    {
        tc_graphic.Name = uniq_name();
        return this;
    }

    /// <summary>
    /// Identical to transform; the matrix is applied on top of the graphic's current placement.
    /// </summary>
    public TC_Group move(TC_Transformation matrix)
    {
        return transform(matrix);
    }

    public string name()
    {
        return tc_graphic.Name;
    }

    public string set_name(string new_name)
    {
        tc_graphic.Name = new_name;
        return name();
    }

    public bool remove_observer()
    {
        return false;
    }

    public TC_Group transform(TC_Transformation transform_val)
    {
        // Starts from the graphic's current UCS matrix, lets the transformation fill it, then
        // applies the result to the graphic.
        ZENVANIX.Matrix matrix = tc_graphic.UCS.Duplicate();
        transform_val.fillTcMatrix(ref matrix);
        tc_graphic.Transform(matrix);
        return this;
    }

    public TC_Transformation transformation()
    {
        return new TC_Transformation(tc_graphic.UCS);
    }

    public TC_Group transformation_set(TC_Transformation transform_val)
    {
        return null;
    }

    public static int uniq_id()
    {
        // The post-increment returns the current value before raising it, so the first call gives
        // 0 and the next gives 1.
        return uniq_id_++;
    }

    public static string uniq_name()
    {
        return "group" + uniq_id();
    }

    static int uniq_id_ = 0;
    private string description_ = "";
};

} /// namespace TC_API
