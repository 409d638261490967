using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// The ContourByChain tool (001) in the stand-in host, driven through the host program's stdin.
/// </summary>
public class ChainToolTests
{
    static string Host(string commands)
    {
        // Four levels up from the test assembly's folder, where both relative paths below start.
        string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ChainToolTests).Assembly.Location), "../../../.."));
        var start = new ProcessStartInfo("mono", "stubs/Host/bin/Debug/net48/Host.exe 001_ChainTool/bin/Debug/net48/ChainTool.dll")
        { WorkingDirectory = root, RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
        using (Process host = Process.Start(start))
        {
            // Semicolons separate commands; the trailing quit and the closed stdin end the host,
            // so ReadToEnd returns.
            host.StandardInput.Write(commands.Replace(';', '\n') + "\nquit\n");
            host.StandardInput.Close();
            string output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();
            Assert.Equal(0, host.ExitCode);
            return output;
        }
    }

    [Fact]
    public void ToolIsListedAndEnabledOnlyWithGraphics()
    {
        string output = Host("tools;line 0 0 10 0;tools");
        // The first listing comes before any graphic exists, the second after the line is drawn.
        Assert.Contains("CMD_CHAINPILYLINE | Contour/by Chain | Contour by Chain | Contour by Chain | images yes | disabled\n", output);
        Assert.Contains("| images yes | enabled\n", output);
    }

    [Fact]
    public void ChainFollowsLinesCirclesAndArcsThroughIntersections()
    {
        Assert.Contains("TCW50Polyline 8: (0 0 0) (5 0 0) (5 5 0)\n", Host("line 0 0 10 0;line 5 -5 5 5;run CMD_CHAINPILYLINE;click 0.5 0;click 5 0;menu 0;list"));
        Assert.Contains(": (-10 0 0) (-5 0 0) (0 0 0) (0 -5 0) (5 0 0)\n", Host("circle 0 0 5;line -10 0 10 0;run CMD_CHAINPILYLINE;click -9.5 0;click -5 0;menu 0;list"));
        // 5 / √2 ≈ 3.536: the arc's point at 135°, between its crossing at (0 5) and its end at
        // (-5 0).
        Assert.Contains(": (0 -10 0) (0 5 0) (0 0 0) (-3.536 3.536 0) (-5 0 0)\n", Host("arc 5 0 0 5 -5 0;line 0 -10 0 10;run CMD_CHAINPILYLINE;click 0 -9.5;click 0 5;menu 0;list"));
        // A click away from every graphic adds nothing, so the drawing keeps its one line.
        Assert.Contains("1 graphics\n", Host("line 0 0 10 0;run CMD_CHAINPILYLINE;click 3 3;menu 0;list"));
    }

    [Fact]
    public void ChainOnOneEllipseIsAnEllipticalArcAndOneLeavingItAPolyline()
    {
        Assert.Contains("ARC 5: (0 0 0) (10 0 0) (0 5 0)\n", Host("ellipse 0 0 10 0 0.5;line 0 -10 0 10;run CMD_CHAINPILYLINE;click 10 0;menu 0;list"));
        Assert.Matches(@"TCW50Polyline 8: \(-15 2 0\) \(-9.141 2 0\) .* \(0 5 0\) .* \(9.141 2 0\)\n", Host("ellipse 0 0 10 0 0.5;line -15 2 15 2;run CMD_CHAINPILYLINE;click -14.5 2;click -9.1 2.1;menu 0;list"));
    }

    [Fact]
    public void DrawingChangesAndCancelEndTheOperation()
    {
        string file = Path.GetTempFileName();
        const string start = "line 0 0 10 0;save {0};run CMD_CHAINPILYLINE;click 0.5 0;";
        // Each ending, whether a new drawing, reopening the file, closing another window or
        // cancelling, must stop the chain and leave the drawing as it was.
        foreach (string end in new[] { "new;switch 0", "open {0};switch 0", "new;switch 0;switch 1;close", "cancel" })
        {
            string output = Host(string.Format(start + end + ";list;menu", file));
            // EndsWith also shows that the closing menu command printed nothing once the operation
            // had ended.
            Assert.EndsWith("1 graphics\nGRAPHIC 1: (0 0 0) (10 0 0)\n", output);
        }
        File.Delete(file);
    }
}
