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

        tc.CleanUp(0);
        Console.WriteLine("after clean-up the model is valid: {0}", model.is_valid());
    }
}
