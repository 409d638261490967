using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using HostAutomation;
using TC_API;
using Xunit;

public class TCAPITests
{
    /// <summary>
    /// GetIUnknownForObject adds a reference, and the wrapper built from the pointer takes one of
    /// its own (see ZenvanixTests). Releasing p afterwards leaves the module holding exactly one
    /// reference.
    /// </summary>
    static TC_Module Bind(HostApplication host)
    {
        IntPtr p = Marshal.GetIUnknownForObject(host);
        TC_Module tc = new TC_Module();
        tc.init_module(new ZENVANIX.GXMGDCreatorApplication().CreateFromDispatch(p, false));
        Marshal.Release(p);
        return tc;
    }

    static TC_Vector3d V(double x, double y, double z) { return new TC_Vector3d(x, y, z); }

    /// <summary>
    /// Each vertex prints as "(x y z)", so a two-point line reads "(1 2 0) (2 2 0)".
    /// </summary>
    static string Points(HostApplication host, int i) { return string.Join(" ", host.Active.GraphicList.Items[i].VertexList); }

    [Fact]
    public void BindsToTheHostAndReadsTheModel()
    {
        // Before binding, a module has no model and reports itself as invalid.
        TC_Module unbound = new TC_Module();
        Assert.Null(unbound.active_model());
        Assert.False(unbound.is_valid());
        HostApplication host = new HostApplication();
        host.Active.FullName = "/drawings/site.drw";
        TC_Module tc = Bind(host);
        Assert.Equal("Host", tc.app_name());
        TC_Model model = tc.active_model();
        Assert.Equal("site.drw", model.name());
        Assert.Equal("/drawings/site.drw", model.path());
        // file_new returns the same module, and the fresh model has no path yet.
        Assert.Same(tc, tc.file_new());
        Assert.Equal("", tc.active_model().path());
    }

    [Fact]
    public void LayersAddFindAndKeepTheirSettings()
    {
        TC_Layers layers = Bind(new HostApplication()).active_model().layers();
        TC_Layer walls = layers.add("Walls");
        walls.set_color(new TC_Color(10, 20, 30));
        walls.set_linewidth(0.25);
        layers.add("Doors").set_visible(false);
        // The count is 3 after adding two layers, so a new model already holds one layer at index
        // 0.
        Assert.Equal(3, layers.count());
        // unique_name always appends a number, even when nothing clashes: "Roof" becomes "Roof
        // #0".
        Assert.Equal("Walls #1", layers.unique_name("Walls"));
        Assert.Equal("Roof #0", layers.unique_name("Roof"));
        // Adding a name that already exists creates no second layer.
        layers.add("Walls");
        Assert.Equal(3, layers.count());
        TC_Layer found = layers.at(1);
        Assert.Equal(new byte[] { 10, 20, 30 }, new[] { found.color().red, found.color().green, found.color().blue });
        Assert.Equal(0.25, found.linewidth());
        Assert.False(layers.at(2).visible());
        layers.hide_all(false);
        Assert.True(layers.at(2).visible());
    }

    [Fact]
    public void AttributeDictionariesSetGetListAndDelete()
    {
        TC_Model model = Bind(new HostApplication()).active_model();
        model.set_attribute("job", "client", "ACME");
        // Setting the same key twice overwrites the value.
        model.set_attribute("job", "client", "Initech");
        Assert.Equal("Initech", model.get_attribute("job", "client", "none"));
        Assert.Equal("none", model.get_attribute("job", "site", "none"));
        TC_Entity line = model.entities().add_line(V(0, 0, 0), V(1, 0, 0));
        line.set_attribute("survey", "height", "12");
        line.set_attribute("survey", "owner", "city");
        line.attribute_dictionary("notes", true).set_at("text", "x");
        TC_EntityAttributeDictionary dict = (TC_EntityAttributeDictionary)line.attribute_dictionary("survey");
        // Keys and values come back in insertion order.
        Assert.Equal(new[] { "height", "owner" }, dict.keys());
        Assert.Equal(new[] { "12", "city" }, dict.values());
        // delete_key returns the removed value, or null when the key is absent.
        Assert.Null(dict.delete_key("width"));
        Assert.Equal("12", dict.delete_key("height"));
        Assert.Equal(new[] { "owner" }, dict.keys());
        TC_AttributeDictionaries dicts = line.attribute_dictionaries();
        // Dictionaries are walked in creation order, and next returns null past the end.
        Assert.Equal("survey", dicts.first().name());
        Assert.Equal("notes", dicts.next().name());
        Assert.Null(dicts.next());
        dicts.delete_by_name("survey");
        Assert.Null(line.attribute_dictionary("survey"));
        Assert.Equal("x", line.get_attribute("notes", "text"));
        Assert.Equal("-", line.get_attribute("notes", "colour", "-"));
    }

    [Fact]
    public void SelectionAddsFindsRemovesShiftsAndClears()
    {
        TC_Model model = Bind(new HostApplication()).active_model();
        TC_Entities entities = model.entities();
        TC_Edge a = entities.add_line(V(0, 0, 0), V(1, 0, 0)), b = entities.add_line(V(0, 0, 0), V(0, 1, 0)), c = entities.add_line(V(0, 0, 0), V(0, 0, 1));
        TC_Selection selection = model.selection();
        selection.add(a);
        selection.add(b);
        selection.add(c);
        // Adding an already selected entity is ignored, so the count stays 3.
        selection.add(a);
        Assert.Equal(3, selection.count());
        Assert.True(selection.contains(entities.at(1)));
        Assert.True(selection.remove(b));
        Assert.False(selection.remove(b));
        // shift removes and returns the first selected entity. With b removed, c is left at index
        // 0.
        Assert.Equal(a.entityID(), selection.shift().entityID());
        Assert.Equal(c.entityID(), selection.at(0).entityID());
        selection.clear();
        Assert.True(selection.is_empty());
        // Clearing the selection leaves the entities themselves in place.
        Assert.Equal(3, entities.count());
    }

    [Fact]
    public void OperationsCommitAbortAndUndo()
    {
        TC_Module tc = Bind(new HostApplication());
        TC_Model model = tc.active_model();
        // Committing with no operation started fails.
        Assert.False(model.commit_operation());
        Assert.True(model.start_operation("first"));
        model.entities().add_line(V(0, 0, 0), V(1, 0, 0));
        Assert.True(model.commit_operation());
        model.start_operation("second");
        model.entities().add_line(V(0, 0, 0), V(2, 0, 0));
        model.entities().add_line(V(0, 0, 0), V(3, 0, 0));
        model.commit_operation();
        model.start_operation("dropped");
        model.entities().add_line(V(0, 0, 0), V(4, 0, 0));
        model.abort_operation();
        Assert.Equal(3, model.entities().count());
        tc.undo();
        // One undo reverts all of "second" (two lines), taking the count from 3 to 1. The aborted
        // operation left nothing to undo.
        Assert.Equal(1, model.entities().count());
        tc.undo();
        // The extra undo with nothing left to undo is harmless.
        tc.undo();
        Assert.Equal(0, model.entities().count());
    }

    [Fact]
    public void SavesExportsThroughAFilterAndImports()
    {
        HostApplication host = new HostApplication();
        TC_Model model = Bind(host).active_model();
        model.entities().add_line(V(0, 0, 0), V(1, 2, 3));
        model.entities().add_cpoint(V(5, 5, 0));
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        // A thumbnail path needs a known extension. The .txt export does not rename the model, so
        // its path stays "".
        Assert.False(model.save_thumbnail(Path.Combine(dir, "noextension")));
        Assert.False(model.save_thumbnail(Path.Combine(dir, "a.xyz")));
        Assert.True(model.save_thumbnail(Path.Combine(dir, "copy.txt")));
        Assert.Equal("", model.path());
        Assert.True(model.save(Path.Combine(dir, "site.drw")));
        Assert.Equal("site.drw", model.name());
        Assert.False(model.import("", false));
        Assert.True(model.import(Path.Combine(dir, "copy.txt"), false));
        // Importing the .txt export adds both entities again, 2 + 2 = 4. The line comes back as a
        // "GRAPHIC" and the construction point as a "CROSS".
        Assert.Equal(4, model.entities().count());
        HostGraphic line = host.Active.GraphicList.Items[2], cross = host.Active.GraphicList.Items[3];
        Assert.Equal("GRAPHIC 1 3", line.Type + " " + line.VertexList[1].X + " " + line.VertexList[1].Z);
        Assert.Equal("CROSS", cross.Type);
    }

    [Fact]
    public void ProfileSettingsKeepStringsAndInts()
    {
        TC_Module tc = Bind(new HostApplication());
        tc.setProfileString("Scripts", "folder", "/home/me/scripts");
        tc.setProfileInt("Scripts", "runs", 3);
        tc.setProfileString("Scripts", "size", "large");
        Assert.Equal("/home/me/scripts", tc.getProfileString("Scripts", "folder", ""));
        Assert.Equal(3, tc.getProfileInt("Scripts", "runs", 0));
        // A value that is not an integer yields the supplied default.
        Assert.Equal(7, tc.getProfileInt("Scripts", "size", 7));
        Assert.Equal("none", tc.getProfileString("Other", "folder", "none"));
    }

    [Fact]
    public void CleanUpDisposesWhatWasMadeAfterTheIndex()
    {
        // CleanUp on an unbound module does nothing.
        new TC_Module().CleanUp(0);
        TC_Module tc = Bind(new HostApplication());
        TC_Model kept = tc.active_model();
        TC_Layers layers = kept.layers();
        TC_Model later = tc.active_model();
        TC_Entities entities = later.entities();
        // Objects made from index 3 on are disposed. kept and layers were made before that point
        // and stay valid.
        tc.CleanUp(3);
        Assert.True(kept.is_valid());
        Assert.Equal(1, layers.count());
        Assert.False(later.is_valid());
        Assert.False(entities.is_valid());
        // A later index than the survivors disposes nothing more. Index 0 then disposes
        // everything.
        tc.CleanUp(4);
        Assert.True(kept.is_valid());
        tc.CleanUp(0);
        Assert.False(kept.is_valid());
    }

    [Fact]
    public void EntitiesAreAddedReadBackAndErased()
    {
        TC_Entities entities = Bind(new HostApplication()).active_model().entities();
        entities.add_line(V(0, 0, 0), V(4, 0, 0));
        entities.add_arc(V(0, 0, 0), V(2, 0, 0), V(0, 0, 1), 3, 0, Math.PI / 2);
        entities.add_cline(V(0, 0, 0), V(1, 1, 0));
        entities.add_cpoint(V(2, 2, 0));
        entities.add_ngon(V(0, 0, 0), V(0, 0, 1), 1, 4);
        // A closed polyline repeats its first point, so 3 points give 4 vertices.
        Assert.Equal(4, entities.add_polyline(new System.Collections.Generic.List<TC_Vector3d> { V(0, 0, 0), V(1, 0, 0), V(1, 1, 0) }, true).get_graphic().Vertices.Count);
        // Three collinear points define no circle, so null is returned.
        Assert.Null(entities.add_ccircle_3pt(V(0, 0, 0), V(1, 1, 0), V(2, 2, 0)));
        Assert.NotNull(entities.add_ccircle_3pt(V(1, 0, 0), V(0, 1, 0), V(-1, 0, 0)));
        Assert.Equal(7, entities.count());
        // Only the plain line reports "Edge". Every other graphic reports "Drawingelement".
        Assert.Equal(new[] { "Edge", "Drawingelement", "Drawingelement", "Drawingelement", "Drawingelement", "Drawingelement", "Drawingelement" },
            new[] { 0, 1, 2, 3, 4, 5, 6 }.Select(i => entities.at(i).typename_sketchup()));
        Assert.Equal(TC_Entity.GraphicType.Arc, entities.at(1).getGraphicType());
        Assert.Equal(TC_Entity.GraphicType.Face, entities.at(4).getGraphicType());
        TC_Entity point = entities.at(3);
        entities.erase_entities(point);
        Assert.Equal(6, entities.count());
        Assert.DoesNotContain(point.entityID(), new[] { 0, 1, 2, 3, 4, 5 }.Select(i => entities.at(i).entityID()));
        Assert.True(entities.clear());
        Assert.Equal(0, entities.count());
    }

    [Fact]
    public void TransformationsComposeInvertAndApply()
    {
        TC_Transformation move = new TC_Transformation(V(1, 2, 3));
        TC_Transformation scale = new TC_Transformation(2.0);
        // In move * scale the left factor applies first: (1,1,1) + (1,2,3) = (2,3,4), then × 2 =
        // (4,6,8).
        TC_Vector3d p = (move * scale).multiply(V(1, 1, 1));
        Assert.Equal(new[] { 4.0, 6.0, 8.0 }, new[] { p.x, p.y, p.z });
        TC_Transformation both = move * scale;
        Assert.True(TC_Transformation.tc_equal(both * both.inverse(), new TC_Transformation()));
        Assert.True(new TC_Transformation().is_identity());
        Assert.False(move.is_identity());
        // A zero scale has no inverse, so inverse returns null.
        Assert.Null(new TC_Transformation(0.0).inverse());
        // Turning (2,0,0) by π about a vertical axis through (1,0,0) lands on the origin.
        TC_Vector3d turned = new TC_Transformation(V(1, 0, 0), V(0, 0, 1), Math.PI).multiply(V(2, 0, 0));
        Assert.Equal(0.0, turned.x, 9);
        Assert.Equal(0.0, turned.y, 9);
        turned = new TC_Transformation(V(0, 0, 0), V(0, 0, 1), Math.PI / 2).multiply(V(1, 0, 0));
        Assert.Equal(1.0, turned.y, 9);
        // Scaling by 2 about (1,1,1) maps (2,1,1) to (1,1,1) + 2·(1,0,0) = (3,1,1).
        TC_Vector3d scaled = new TC_Transformation().scaling(2, 2, 2, V(1, 1, 1)).multiply(V(2, 1, 1));
        Assert.Equal(new[] { 3.0, 1.0, 1.0 }, new[] { scaled.x, scaled.y, scaled.z });
    }

    [Fact]
    public void CirclesTextDimensionGroupAndInstanceAreReadBackAsEntities()
    {
        HostApplication host = new HostApplication();
        TC_Model model = Bind(host).active_model();
        TC_Entities entities = model.entities();
        TC_Group empty = entities.add_group();
        Assert.Equal(0, empty.entities().count());
        entities.add_circle(V(0, 0, 0), V(0, 0, 1), 2);
        entities.add_circle(V(5, 5, 0), V(0, 0, 1), 1);
        entities.add_text("North", V(1, 1, 0), V(0, 0, 1));
        entities.add_dimension(V(0, 0, 0), V(4, 0, 0), V(0, 1, 0), V(4, 1, 0), V(2, 1, 0), V(2, 2, 0));
        TC_Group group = entities.add_group();
        // The dimension reads back as TypeError. The group created first is listed last, at index
        // 5.
        Assert.Equal(new[] { TC_Entity.GraphicType.Arc, TC_Entity.GraphicType.Arc, TC_Entity.GraphicType.Text, TC_Entity.GraphicType.TypeError, TC_Entity.GraphicType.Group, TC_Entity.GraphicType.Group },
            new[] { 0, 1, 2, 3, 4, 5 }.Select(i => entities.at(i).getGraphicType()).ToArray());
        Assert.Equal("(5 5 0) (6 5 0) (6 5 0) (5 6 0)", Points(host, 1));
        Assert.Equal("North", ((TC_Text)entities.at(2)).text());
        Assert.Equal(6, entities.at(3).get_graphic().Vertices.Count);
        Assert.StartsWith("group", group.name());
        Assert.Equal(empty.entityID(), entities.at(5).entityID());
        Assert.Equal(0, group.entities().count());
        TC_ComponentDefinition door = model.definitions().add("door");
        TC_ComponentInstance instance = entities.add_instance(door, new TC_Transformation(V(5, 0, 0)));
        Assert.Equal("door", instance.definition().block().Name);
        // The translation sits in row 3 of the matrix.
        Assert.Equal(5, instance.transformation()[3, 0]);
        Assert.Equal("(5 0 0)", Points(host, entities.count() - 1));
    }

    [Fact]
    public void EntitiesAreErasedAndTransformed()
    {
        HostApplication host = new HostApplication();
        TC_Entities entities = Bind(host).active_model().entities();
        TC_EntityArray lines = new TC_EntityArray { entities.add_line(V(0, 0, 0), V(1, 0, 0)), entities.add_line(V(0, 0, 0), V(0, 1, 0)) };
        TC_DrawingElement gone = entities.add_line(V(0, 0, 0), V(0, 0, 1));
        // An empty entity array transforms nothing, so the call returns false.
        Assert.False(entities.transform_entities(new TC_Transformation(V(1, 2, 0)), new TC_EntityArray()));
        Assert.True(entities.transform_entities(new TC_Transformation(V(1, 2, 0)), lines));
        Assert.True(gone.erase());
        Assert.False(gone.valid());
        Assert.Equal(2, entities.count());
        Assert.Equal(new[] { "(1 2 0) (2 2 0)", "(1 2 0) (1 3 0)" }, new[] { Points(host, 0), Points(host, 1) });
    }

    [Fact]
    public void CopiesLinearRadialArrayAndMirror()
    {
        HostApplication host = new HostApplication();
        TC_Entities entities = Bind(host).active_model().entities();
        TC_Edge line = entities.add_line(V(2, 0, 0), V(3, 0, 0));
        // A count of 0 copies fails.
        Assert.False(line.linear_copy(1, 0, 0, 0));
        Assert.True(line.linear_copy(0, 1, 0, 3));
        Assert.Equal("(2 2 0) (3 2 0)", Points(host, 2));
        Assert.True(line.radial_copy_absolute(0, 0, 0, 0, 0, 1, 4));
        Assert.Equal("(-2 0 0) (-3 0 0)", Points(host, 4));
        Assert.True(line.radial_copy_angle(0, 0, 0, Math.PI / 2, 0, 2));
        Assert.Equal("(0 2 0) (1 2 0)", Points(host, 6));
        Assert.True(line.array_copy(1, 1, 2, 3));
        // A mirror line running along z is refused.
        Assert.False(line.mirror_copy_line(1, 1, 0, 1, 1, 5));
        Assert.True(line.mirror_copy_line(0, 0, 0, 0, 1, 0));
        Assert.True(line.miror_copy_angle(0, 1, 0, 0));
        Assert.Equal(new[] { "(-2 0 0) (-3 0 0)", "(2 2 0) (3 2 0)" }, new[] { Points(host, 12), Points(host, 13) });
        Assert.Equal(14, entities.count());
    }

    [Fact]
    public void ViewGivesCentreCornersAndZoomsToExtents()
    {
        HostApplication host = new HostApplication();
        TC_Model model = Bind(host).active_model();
        model.entities().add_line(V(0, 0, 0), V(10, 0, 0));
        model.entities().add_line(V(0, 0, 0), V(0, 4, 0));
        TC_View view = model.active_view();
        // The centre is half the corner extents: (4000/2, 3000/2). Corners past the last index
        // come back empty.
        Assert.Equal(new[] { 2000, 1500 }, view.center());
        Assert.Equal(new[] { 4000, 0 }, view.corner(1));
        Assert.Equal(new[] { 0, 3000 }, view.corner(2));
        Assert.Empty(view.corner(4));
        // zoom_extents returns null yet still recentres the host view on the extents' midpoint:
        // (10/2, 4/2) = (5, 2).
        Assert.Null(view.zoom_extents());
        HostView hostView = (HostView)host.Active.ActiveView;
        Assert.Equal(new[] { 5.0, 2.0 }, new[] { hostView.CenterX, hostView.CenterY });
    }
}
