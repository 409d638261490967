/*
 * Wraps a single drawing and hands out wrapper objects over its collections: entities, layers,
 * selection, block definitions, active view and active layer. These return null or an empty string
 * once the drawing reference has been cleared. Attributes are read and written by wrapping the
 * drawing's property list in PropertiesWrapper, which updates an existing entry before adding a
 * new one. Edits are grouped into one undo record: start_operation opens it in tc_ur, then
 * commit_operation closes it or abort_operation deletes it. Only one record is held at a time.
 * Several members return fixed values instead of reaching the drawing.
 */
using System;

namespace TC_API
{

public class TC_Model
{
    public TC_Model(ZENVANIX.Drawing tc_obj)
    {
        // Registers the wrapper with TcObjsManager before storing the drawing; the finalizer
        // removes it again.
        TcObjsManager.Add(this);
        tc_drawing = tc_obj;
    }

    /// <summary>
    /// Finalization repeats the work of Dispose. The null check means a drawing already released by
    /// Dispose is not disposed a second time.
    /// </summary>
    ~TC_Model()
    {
        TcObjsManager.Remove(this);
        if (tc_drawing != null)
        {
            tc_drawing.Dispose();
        }
        tc_drawing = null;
    }

    /// <summary>
    /// Calling this again does nothing, because the reference is cleared after the first call.
    /// </summary>
    internal void Dispose()
    {
        if (tc_drawing != null)
        {
            tc_drawing.Dispose();
        }
        tc_drawing = null;
    }


    /// <summary>
    /// Deleting the open record and clearing tc_ur lets the next start_operation open a fresh one.
    /// The method reports false whether or not a record was open.
    /// </summary>
    public bool abort_operation()
    {
        if (tc_ur != null)
        {
            tc_ur.Delete();
            tc_ur.Dispose();
            tc_ur = null;
        }
        return false;
    }

    public TC_Entities active_entities()
    {
        return null;
    }

    public TC_View active_view()
    {
        if (tc_drawing != null)
        {
            TC_View view = new TC_View(tc_drawing.ActiveView);
            return view;
        }
        return null;
    }

    public void activate()
    {
        if (tc_drawing != null)
        {
            tc_drawing.Activate();
        }
    }

    /// <summary>
    /// The returned collection looks dictionaries up by name pattern in the drawing's property
    /// list. It is null when the drawing has no property list.
    /// </summary>
    public TC_AttributeDictionaries attribute_dictionaries()
    {
        TC_AttributeDictionaries attr_dictionaries = null;
        ZENVANIX.Properties properties = tc_drawing.Properties;
        if (properties != null)
        {
            attr_dictionaries = new TC_EntityAttributeDictionaries(properties);
        }
        return attr_dictionaries;
    }

    public TC_AttributeDictionary attribute_dictionary(string name, bool create = false)
    {
        TC_AttributeDictionary attr_dictionary = null;
        TC_AttributeDictionaries attr_dictionaries = attribute_dictionaries();
        // Yields null when no property name contains the pattern built from name.
        attr_dictionary = attr_dictionaries.at(name);
        if (attr_dictionary == null)
        {
        }
        return attr_dictionary;
    }

    public TC_DefinitionList definitions()
    {
        if (tc_drawing == null)
        {
            return null;
        }

        TC_DefinitionList definition_list = null;
        ZENVANIX.Blocks blocks = tc_drawing.Blocks;
        if (blocks != null)
        {
            definition_list = new TC_DefinitionList(blocks, this);
        }
        return definition_list;
    }

    public TC_Entities entities()
    {
        TC_Entities entities = null;
        if (tc_drawing != null)
        {
            ZENVANIX.Graphics graphics = tc_drawing.Graphics;
            if (graphics != null)
            {
                entities = new TC_Entities(graphics, this);
            }
        }
        return entities;
    }

    /// <summary>
    /// Only tells whether the drawing reference is still held, which Dispose clears.
    /// </summary>
    public bool is_valid()
    {
        if (tc_drawing == null)
        {
            return false;
        }
        return true;
    }

    public TC_Selection selection()
    {
        TC_Selection selection = null;
        if (tc_drawing != null)
        {
            ZENVANIX.Selection tc_selection = tc_drawing.Selection;
            if (tc_selection != null)
            {
                selection = new TC_Selection(tc_selection, this);
            }
        }
        return selection;
    }


    public TC_Layers layers()
    {
        TC_Layers layers = null;
        if (tc_drawing != null)
        {
            ZENVANIX.Layers tc_layers = tc_drawing.Layers;
            if (tc_layers != null)
            {
                layers = new TC_Layers(tc_layers, this);
            }
        }
        return layers;
    }

    public TC_Layer active_layer()
    {
        if (tc_drawing != null)
        {
            return new TC_Layer(tc_drawing.ActiveLayer, this);
        }
        return null;
    }

    public string name()
    {
        if (tc_drawing != null)
        {
            return tc_drawing.Name;
        }
        else
        {
            return "";
        }
    }

    public void set_name(string name)
    {
    }

    public bool mipmapping()
    {
        return false;
    }

    public bool set_mipmapping(bool mipmapping)
    {
        return false;
    }

    public string path()
    {
        if (tc_drawing != null)
        {
            return tc_drawing.FullName;
        }
        else
        {
            return "";
        }
    }

    public bool georeferenced()
    {
        return false;
    }

    /// <summary>
    /// Find is called with its create flag set and writes a position into location. The table at
    /// that position is returned only when Find reports 1; otherwise null comes back so the caller
    /// can create the table.
    /// </summary>
    private static ZENVANIX.CustomTable FindRubyAttributesTable(ZENVANIX.Drawing drawing, string name)
    {
        ZENVANIX.CustomTables tables = drawing.CustomTables;
        if (tables != null)
        {
            bool create_if_non_existent = true;
            bool is_local = true;
            int location = 0;
            object location_object = location;
            int find_result = tables.Find(name, create_if_non_existent, is_local, ref location);
            if (find_result == 1 && location_object != null)
            {
                return tables.GetItem(location);
            }
        }
        return null;
    }

    /// <summary>
    /// Builds a table with the given name and adds it to the drawing's collection. Returns null
    /// when the drawing has no table collection or New yields nothing.
    /// </summary>
    private static ZENVANIX.CustomTable CreateRubyAttributesTable(ZENVANIX.Drawing drawing, string name)
    {
        ZENVANIX.CustomTables tables = drawing.CustomTables;
        ZENVANIX.CustomTable new_table = null;
        if (tables != null)
        {
            new_table = tables.New(name);
            bool friend = true; /// if I dont set this flag the table is not created for exsintg drawing
            if (new_table != null)
            {
                tables.Add(new_table, friend);
            }
        }
        return new_table;
    }

    /// <summary>
    /// Returns the position FindEntry writes into attr_pos, which starts at 0; the return value of
    /// FindEntry itself is not read.
    /// </summary>
    private static int FindAttribute(ZENVANIX.CustomTable table, string name)
    {
        int attr_pos = 0;
        table.FindEntry(name, true, true, ref attr_pos);
        return attr_pos;
    }

    /// <summary>
    /// Looks up the table named RubyAttributes and creates it when the lookup returns null, then
    /// returns the entry position for attr_name. If creation also fails it returns 0 and leaves
    /// table null.
    /// </summary>
    private static int FindTableAndAttributeId(ZENVANIX.Drawing drawing, string attr_name, ref ZENVANIX.CustomTable table)
    {
        const string RUBY_ATTRIBUTES_NAME = "RubyAttributes";
        table = FindRubyAttributesTable(drawing, RUBY_ATTRIBUTES_NAME);
        if (table == null)
        {
            table = CreateRubyAttributesTable(drawing, RUBY_ATTRIBUTES_NAME);
            if (table == null)
            {
                return 0;
            }
        }
        return FindAttribute(table, attr_name);
    }

    public string get_attribute(string dict_name, string key, string defaultvalue)
    {
        // Returns defaultvalue when the drawing has no property list or when the key is missing.
        ZENVANIX.Properties properties = tc_drawing.Properties;
        if (properties != null)
        {
            PropertiesWrapper props = new PropertiesWrapper(properties);
            // PropertiesWrapper converts the stored value with the invariant culture, so numbers
            // come back in the same format on every locale.
            string value = props.GetAttribute(dict_name, key);
            return value ?? defaultvalue;
        }
        else
        {
            return defaultvalue;
        }
    }


    /// <summary>
    /// Updates first, then creates. SetAttribute returns false when no property has exactly the
    /// pattern name, and only then is a new one added, so repeated calls with the same dict_name
    /// and key keep a single entry. The value passed in is returned even when the drawing has no
    /// property list and nothing is stored.
    /// </summary>
    public string set_attribute(string dict_name, string key, string value)
    {
        ZENVANIX.Properties properties = tc_drawing.Properties;
        if (properties != null)
        {
            PropertiesWrapper props = new PropertiesWrapper(properties);
            bool set_result = props.SetAttribute(dict_name, key, value);
            if (!set_result)
            {
                props.CreateAttribute(dict_name, key, value);
            }
        }
        return value;
    }

    public int get_product_family()
    {
        return 16;
    }

    public bool start_operation(string op_name = "", bool disable_ui = false,
        bool transparent = false, bool prev_trans = false)
    {
        /** 
         * An Undo Record has a restriction that it can not cross the view tabs,
         * therefore if we start current Undo Record on View Tab#1, 
         * then we should finish the current Undo Record on the View Tab#1,
         * otherwise we will lose data.
         */
        bool start_operation_result = false;
        if (tc_drawing == null)
        {
            return start_operation_result;
        }
        // Only one record is held. A second call while one is open does not nest: it renames the
        // open record, or returns false when op_name is null or empty. Example:
        // start_operation("Move") creates a record and returns true; start_operation("") then
        // returns false; start_operation("Rotate") returns true, and the same record now shows
        // "Rotate".
        if (tc_ur == null)
        {
            /// There is no current Undo Record, therefore create new one
            tc_ur = tc_drawing.AddUndoRecord(op_name);
            start_operation_result = true;
        }
        else if ((op_name != null) && (op_name != "")) 
        { 
            // Change the operation name to the New One
            tc_ur.MenuText = op_name;
            start_operation_result = true;
        }

        return start_operation_result;
    }

    /// <summary>
    /// Closes the record opened by start_operation and clears tc_ur. Returns false when the drawing
    /// is gone or no record is open.
    /// </summary>
    public bool commit_operation()
    {
        if (tc_drawing == null)
        {
            return false;
        }
        if (tc_ur == null)
        {
            return false;
        }
        tc_ur.Close();
        tc_ur.Dispose();
        tc_ur = null;
        return true;
    }

    public TC_Text add_note(string note, double x, double y)
    {
        // Places the text at (x, y, 0) and passes (0, 0, 1) as the second vector.
        return entities().add_text(note, new TC_Vector3d(x, y, 0.0), new TC_Vector3d(0.0, 0.0, 1.0));
    }

    public TC_Behavior behavior()
    {
        return null;
    }

    public TC_BoundingBox bounds()
    {
        return null;
    }

    public bool close_active()
    {
        return false;
    }

    public bool export_(string filename)
    {
        return false;
    }

    public string get_datum()
    {
        return "NOT SUPPORTED";
    }

    /// <summary>
    /// An empty filename returns false without touching the drawing. Otherwise the file is inserted
    /// and true is returned whatever show_summary is.
    /// </summary>
    public bool import(string filename, bool show_summary)
    {
        if (filename.Length < 1)
        {
            return false;
        }
        tc_drawing.InsertFile(filename, true);
        return true;
    }

    /// <summary>
    /// Copies the inputs into x and y unchanged with z set to 0, so (51.5, -0.1) becomes (51.5,
    /// -0.1, 0).
    /// </summary>
    public TC_Vector3d latlong_to_point(double lat, double lon)
    {
        TC_Vector3d point = new TC_Vector3d(lat, lon, 0.0);
        return point;
    }

    public string list_datums()
    {
        return "NOT SUPPORTED";
    }

    public TC_Vector3d point_to_latlong(TC_Vector3d point)
    {
        TC_Vector3d latlong = new TC_Vector3d(0.0, 0.0, 0.0);
        return latlong;
    }

    public TC_UTM point_to_utm(TC_Vector3d point)
    {
        TC_UTM utm = new TC_UTM();
        return utm;
    }

    public TC_RenderingOptions rendering_options()
    {
        TC_RenderingOptions options = new TC_RenderingOptions();
        return options;
    }

    /// <summary>
    /// Any exception thrown by SaveAs is caught and reported as false.
    /// </summary>
    public bool save(string filename)
    {
        try
        {
            tc_drawing.SaveAs(filename);
            return true;
        }
        catch (Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Succeeds only when the last dot comes after the first character and is not the final
    /// character. Examples: "plan.png" gives "png" and "a.b.jpg" gives "jpg". ".png" (dot at 0) and
    /// "plan." both return false and leave extension untouched.
    /// </summary>
    static bool getFileExtension(string filename, ref string extension)
    {
        bool get_file_extension_result = false;
        int ext_position = filename.LastIndexOf('.');
        bool has_extension = ((ext_position > 0) && (ext_position < (filename.Length - 1)));
        if (has_extension)
        {
            extension = filename.Substring(ext_position + 1);
            get_file_extension_result = true;
        }
        return get_file_extension_result;
    }

    /// <summary>
    /// Returns the index of the first filter whose name contains the extension, ignoring case.
    /// Returns -1 when no filter matches or the list is empty. Because this is a substring match,
    /// the earliest filter that mentions the extension anywhere in its name wins.
    /// </summary>
    static int getFilterId(ZENVANIX.Filters filters, string file_ext)
    {
        /// find a filter
        int filters_count = filters.Count;
        if (filters_count > 0)
        {
            for (int i = 0; i < filters_count; i++)
            {
                ZENVANIX.Filter filter = filters[i];
                if (filter != null)
                {
                    string name = filter.Name;
                    if (name != null)
                    {
                        bool compare_result = name.IndexOf(file_ext, StringComparison.OrdinalIgnoreCase) >= 0;
                        if (compare_result == true)
                        {
                            return i;
                        }
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Saves a copy of the whole drawing to filename through the export filter chosen by its
    /// extension. Returns false for an empty name, a name without an extension, no matching filter,
    /// or any exception from the application calls.
    /// </summary>
    public bool save_thumbnail(string filename)
    {
        bool save_thumbnail_result = false;
        if (filename.Length < 1)
        {
            return false;
        }
        /// we take extension and find a filter
        string ext = null;
        bool get_file_result = getFileExtension(filename, ref ext);
        if (get_file_result == false)
        {
            return false;
        }

        try
        {
            ZENVANIX.Application application = tc_drawing.Application;
            ZENVANIX.Filters filters = application.Filters;
            int filter_id = getFilterId(filters, ext);
            if (filter_id != -1)
            {
                ZENVANIX.Filter active_filter = filters[filter_id];
                if (active_filter != null)
                {
                    tc_drawing.SaveCopyAs(filename, active_filter);
                    save_thumbnail_result = true;
                }
            }
        }
        catch (Exception)
        {
        }
        return save_thumbnail_result;
    }

    public TC_ShadowInfo shadow_info()
    {
        TC_ShadowInfo shadow_info = new TC_ShadowInfo();
        return shadow_info;
    }

    public TC_Styles styles()
    {
        TC_Styles styles = new TC_Styles();
        return styles;
    }

    public string tags()
    {
        return "";
    }

    private ZENVANIX.Drawing tc_drawing;
    /// <summary>
    /// The undo record opened by start_operation, or null when no operation is in progress.
    /// </summary>
    private ZENVANIX.UndoRecord tc_ur;
};

} /// namespace TC_API
