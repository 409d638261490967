using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ObteRex;
using ObteRexExample;
using Xunit;

// tests/data/site.dwg.markup.tap holds site.dwg and site.dwg.Markup/User/Model.xml with three
// entities: Hypermarks "North gate" (photo, video, audio, note) and "Pump house" (note), and the
// Circle "Fence line"; markup.files/ holds the media.
public class ObteRexTests
{
    static readonly ExampleUIFactory ui = new ExampleUIFactory();
    static readonly TSGeoApplication app = new TSGeoApplication(ui);
    static readonly string Tap = Path.GetFullPath("data/site.dwg.markup.tap");

    static ObteRexTests()
    {
        ui.createPanel();
    }

    // Runs act while answering its dialogs (Cancel on the folder prompt, so the temporary folder
    // is used; Yes to overwrite; OK to messages); returns the dialogs' titles.
    static List<string> Answering(Action act)
    {
        var seen = new List<string>();
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
            {
                seen.Add(f.Text);
                f.DialogResult = f.Text == "Overwrite?" ? DialogResult.Yes : DialogResult.Cancel;
            }
        };
        timer.Start();
        try { act(); } finally { timer.Dispose(); }
        return seen;
    }

    static List<string> LoadTap(string path)
    {
        return Answering(() => app.DocManager.LoadTAPFile(ui, new FileSelectedEventArgs { TapFilePath = path }));
    }

    static T Find<T>(Control c, Func<T, bool> match) where T : Control
    {
        return c.Controls.Cast<Control>().SelectMany(k => new[] { k as T, Find(k, match) }).FirstOrDefault(k => k != null && match(k));
    }

    [Fact]
    public void PackagesAreValidatedAndBadOnesRefused()
    {
        Assert.True(TSDocManager.ValidateZipFile(Tap));
        string broken = Path.Combine(Path.GetTempPath(), "broken.dwg.markup.tap");
        byte[] bytes = File.ReadAllBytes(Tap);
        bytes[40] ^= 0xFF; // inside the first entry's data
        File.WriteAllBytes(broken, bytes);
        Assert.False(TSDocManager.ValidateZipFile(broken));
        Assert.Equal(new[] { "TAP Error" }, LoadTap(broken));

        string bare = Path.Combine(Path.GetTempPath(), "bare.markup.tap");
        using (var zip = ZipFile.Create(bare))
        {
            zip.BeginUpdate();
            zip.Add(new StaticDiskDataSource(broken), "notes.txt");
            zip.CommitUpdate();
        }
        Assert.Equal("Drawing Error", LoadTap(bare).Last());
    }
}
