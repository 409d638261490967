// Plays a script against the stand-in host through TC_API, as the scripting bridge would: the host's
// application goes to TC_Module as the ZENVANIX.Application made from its pointer.
using System;
using System.IO;
using System.Runtime.InteropServices;
using HostAutomation;
using TC_API;

static class Program
{
    static void Main()
    {
        HostApplication host = new HostApplication();
        IntPtr p = Marshal.GetIUnknownForObject(host);
        TC_Module tc = new TC_Module();
        tc.init_module(new ZENVANIX.GXMGDCreatorApplication().CreateFromDispatch(p, false));
        Marshal.Release(p);
        Console.WriteLine("application {0} {1}", tc.app_name(), tc.version());

        TC_Model model = tc.active_model();
        Console.WriteLine("model '{0}' at '{1}'", model.name(), model.path());

        TC_Layers layers = model.layers();
        TC_Layer walls = layers.add("Walls");
        walls.set_color(new TC_Color("Red"));
        walls.set_linewidth(0.5);
        layers.add(layers.unique_name("Walls")).set_visible(false);
        for (int i = 0; i < layers.count(); i++)
            Console.WriteLine("layer {0}: visible {1}, colour {2}, width {3}", layers.at(i).name(), layers.at(i).visible(), layers.at(i).color().to_i(), layers.at(i).linewidth());

        model.start_operation("two lines");
        TC_Edge a = model.entities().add_line(new TC_Vector3d(0, 0, 0), new TC_Vector3d(10, 0, 0));
        TC_Edge b = model.entities().add_line(new TC_Vector3d(0, 0, 0), new TC_Vector3d(0, 10, 0));
        model.commit_operation();
        TC_Selection selection = model.selection();
        selection.add(a);
        selection.add(b);
        Console.WriteLine("{0} entities, {1} selected, first line selected: {2}", model.entities().count(), selection.count(), selection.contains(a));
        tc.undo();
        Console.WriteLine("after undo: {0} entities", model.entities().count());

        string file = Path.Combine(Path.GetTempPath(), "tcapi-example.txt");
        model.entities().add_line(new TC_Vector3d(1, 2, 3), new TC_Vector3d(4, 5, 6));
        Console.WriteLine("export through a filter: {0}; import: {1}; {2} entities", model.save_thumbnail(file), model.import(file, false), model.entities().count());

        tc.setProfileString("Example", "last", file);
        tc.setProfileInt("Example", "runs", tc.getProfileInt("Example", "runs", 0) + 1);
        Console.WriteLine("profile: {0}, runs {1}", tc.getProfileString("Example", "last", ""), tc.getProfileInt("Example", "runs", 0));

        TC_Transformation move = TC_Transformation.transMat(new TC_Vector3d(1, 2, 3));
        TC_Vector3d moved = (move * new TC_Transformation(new TC_Vector3d(0, 0, 1), new TC_Vector3d(0, 0, 1), Math.PI / 2)).multiply(new TC_Vector3d(1, 0, 0));
        Console.WriteLine("transformed point: {0:0.###} {1:0.###} {2:0.###}", moved.x, moved.y, moved.z);

        TC_Entities entities = model.entities();
        entities.clear();
        entities.add_circle(new TC_Vector3d(0, 0, 0), new TC_Vector3d(0, 0, 1), 2);
        entities.add_text("North", new TC_Vector3d(0, 3, 0), new TC_Vector3d(0, 0, 1));
        entities.add_dimension(new TC_Vector3d(0, 0, 0), new TC_Vector3d(4, 0, 0), new TC_Vector3d(0, 1, 0), new TC_Vector3d(4, 1, 0), new TC_Vector3d(2, 1, 0), new TC_Vector3d(2, 2, 0));
        TC_Group group = entities.add_group();
        TC_ComponentInstance door = entities.add_instance(model.definitions().add("door"), new TC_Transformation(new TC_Vector3d(5, 0, 0)));
        for (int i = 0; i < entities.count(); i++)
            Console.WriteLine("entity {0}: {1} {2}", i, entities.at(i).typename_sketchup(), entities.at(i).get_graphic().Type);
        Console.WriteLine("text '{0}', group '{1}' of {2}, instance of '{3}' at x {4}", ((TC_Text)entities.at(0)).text(), group.name(), group.entities().count(), door.definition().block().Name, door.transformation()[3, 0]);

        TC_Edge edge = entities.add_line(new TC_Vector3d(2, 0, 0), new TC_Vector3d(3, 0, 0));
        int before = entities.count();
        Console.WriteLine("copies: linear {0}, radial {1}, by angle {2}, array {3}, mirror {4}, mirror on a point {5}, by angle {6}; {7} new entities",
            edge.linear_copy(0, 1, 0, 3), edge.radial_copy_absolute(0, 0, 0, 0, 0, 1, 4), edge.radial_copy_angle(0, 0, 0, Math.PI / 2, 0, 2),
            edge.array_copy(1, 1, 2, 3), edge.mirror_copy_line(0, 0, 0, 0, 1, 0), edge.mirror_copy_line(1, 1, 0, 1, 1, 0), edge.miror_copy_angle(0, 1, 0, 0), entities.count() - before);
        TC_EntityArray pair = new TC_EntityArray { entities.at(entities.count() - 1), entities.at(entities.count() - 2) };
        Console.WriteLine("transform two: {0}; erase one: {1}; {2} entities", entities.transform_entities(new TC_Transformation(new TC_Vector3d(10, 10, 0)), pair), ((TC_DrawingElement)entities.at(0)).erase(), entities.count());

        TC_View view = model.active_view();
        view.zoom_extents();
        Console.WriteLine("view: centre {0}, corner 3 {1}, corner 4 {2} values; after zoom to extents the centre shows the world point {3}",
            string.Join(" ", view.center()), string.Join(" ", view.corner(3)), view.corner(4).Count, WorldAt(host, view.center()[0], view.center()[1]));

        tc.CleanUp(0);
        Console.WriteLine("after clean-up the model is valid: {0}", model.is_valid());
    }

    static string WorldAt(HostApplication host, int x, int y)
    {
        double xw, yw, zw;
        host.Active.ActiveView.ScreenToWorld(x, y, out xw, out yw, out zw);
        return string.Format("{0:0.###} {1:0.###}", xw, yw);
    }
}
