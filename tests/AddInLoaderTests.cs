using System;
using System.Drawing;
using System.Runtime.InteropServices;
using HostAutomation;
using TCDotNetInterfaces;
using Xunit;

/// <summary>
/// An add-in of the tests' own: the loader finds it in this assembly.
/// </summary>
public class ProbeTool : ITurboCADTool
{
    /// <summary>
    /// Static, so the test can see what the loader handed Initialize whichever instance the loader
    /// created.
    /// </summary>
    public static object SeenApplication;
    public static int Runs;

    public string Description { get { return "probe"; } }

    public bool GetToolInfo(out TurboCADToolInfo ToolInfo)
    {
        // Starting from default leaves every unset name and image null and both flags false.
        ToolInfo = default(TurboCADToolInfo);
        ToolInfo.InternalCommand = "CMD_PROBE";
        return true;
    }

    public bool Initialize(ZENVANIX.Tool Context)
    {
        using (ZENVANIX.Application app = Context.Application)
            SeenApplication = app.toObject();
        // True only for Id 1000, so a true result shows the loader passed the host's own tool
        // through.
        return Context.Id == 1000;
    }

    public bool Run(ZENVANIX.Tool Context) { Runs++; return true; }
    public void Terminate(ZENVANIX.Tool Context) { }
    /// <summary>
    /// Clearing Enabled lets the test see the ref value travel back through the loader.
    /// </summary>
    public bool UpdateToolStatus(ZENVANIX.Tool Context, ref bool Enabled, ref bool Checked) { Enabled = false; return true; }
}

public class ProbePalette : ITurboCADPalette { }
public class ProbeRegen : ITurboCADRegen { }
public class ProbeTieServer : ITurboCADSmartTieServer { }

public class AddInLoaderTests
{
    static bool WithTool(HostTool tool, Func<IntPtr, bool> call)
    {
        // The loader takes the raw IUnknown pointer as the host would pass it; the reference this
        // adds is released even when the call throws.
        IntPtr p = Marshal.GetIUnknownForObject(tool);
        try { return call(p); }
        finally { Marshal.Release(p); }
    }

    [Fact]
    public void LoaderRegistersToolsAndPassesTheHostsCalls()
    {
        string dll = typeof(ProbeTool).Assembly.Location;
        Assert.Equal(new[] { "CMD_PROBE" }, AddInLoader.LoadAddIn(dll));
        var app = new HostApplication();
        HostTool tool = app.ToolList.Add("CMD_PROBE");
        Assert.True(WithTool(tool, p => AddInLoader.Initialize("CMD_PROBE", p)));
        // The add-in must see the host's application object itself, not a copy.
        Assert.Same(app, ProbeTool.SeenApplication);
        int runs = ProbeTool.Runs;
        Assert.True(WithTool(tool, p => AddInLoader.Run("CMD_PROBE", p)));
        Assert.Equal(runs + 1, ProbeTool.Runs);
        bool enabled = true, isChecked = false;
        Assert.True(WithTool(tool, p => AddInLoader.UpdateToolStatus("CMD_PROBE", p, ref enabled, ref isChecked)));
        Assert.False(enabled);
        // An unknown command gives false rather than throwing.
        Assert.False(WithTool(tool, p => AddInLoader.Run("CMD_NONE", p)));

        // Loading the add-in again: its tool replaces the first, while a palette, regen or tie
        // server under a key already taken is refused.
        ITurboCADTool first = ToolManager.GetTool("CMD_PROBE");
        // The tool is re-registered even though the load as a whole throws, as the next assertion
        // shows.
        Assert.Throws<ArgumentException>(() => AddInLoader.LoadAddIn(dll));
        Assert.NotSame(first, ToolManager.GetTool("CMD_PROBE"));
        Assert.Throws<ArgumentException>(() => RegenManager.AddRegen(typeof(ProbeRegen).FullName, dll, "", new ProbeRegen()));
        Assert.Throws<ArgumentException>(() => TieServerManager.AddTieServer(typeof(ProbeTieServer).FullName, dll, "", new ProbeTieServer()));
    }

    [Fact]
    public void PalettePictureComesBackOnlyWithItsPalette()
    {
        var picture = new Bitmap(1, 1);
        // Stored with a null palette, the picture is not handed back.
        PaletteManager.AddPalette("no-palette", "", "", null, picture);
        PaletteManager.AddPalette("palette", "", "", new ProbePalette(), picture);
        Assert.Null(PaletteManager.GetPalettePicture("no-palette"));
        Assert.Same(picture, PaletteManager.GetPalettePicture("palette"));
    }
}
