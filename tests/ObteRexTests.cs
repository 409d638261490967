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
    // is used; overwrite, Yes by default, to "Overwrite?"; OK to messages); returns the dialogs' titles.
    static List<string> Answering(Action act, DialogResult overwrite = DialogResult.Yes)
    {
        var seen = new List<string>();
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
            {
                seen.Add(f.Text);
                f.DialogResult = f.Text == "Overwrite?" ? overwrite : DialogResult.Cancel;
            }
        };
        timer.Start();
        try { act(); } finally { timer.Dispose(); }
        return seen;
    }

    static List<string> LoadTap(string path, DialogResult overwrite = DialogResult.Yes)
    {
        return Answering(() => app.DocManager.LoadTAPFile(ui, new FileSelectedEventArgs { TapFilePath = path }), overwrite);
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

    [Fact]
    public void PackageLoadsIntoEntitiesWithMedia()
    {
        LoadTap(Tap);
        string photo = app.CurrentDoc.DataList()[0].Photos.Single();
        LoadTap(Tap, DialogResult.Cancel); // stops that unpacking alone
        File.Delete(photo);
        LoadTap(Tap);
        TSDoc doc = app.CurrentDoc;
        Assert.EndsWith("site.dwg", doc.FullName);
        List<CMarkupEntityData> data = doc.DataList();
        Assert.Equal(new[] { "North gate", "Pump house", "Fence line" }, data.Select(d => d.Name));
        CMarkupEntityData gate = data[0];
        Assert.Equal(CMarkupEntityData.MarkupEntityType.Circle, data[2].Type);
        Assert.Equal("Gate post leans to the east.", gate.Description);
        Assert.True(File.Exists(gate.Photos.Single()));
        Assert.EndsWith("gate.avi", gate.Videos.Single());
        Assert.EndsWith("gate.wav", gate.Audios.Single());
        Assert.Equal(24, gate.EndPoint.Y);
        Assert.Equal(new[] { "North gate", "Pump house" }, doc.GMEntities.Select(e => e.Name));
    }

    [Fact]
    public void DocumentsOpenActivateAndClose()
    {
        LoadTap(Tap);
        TSDocManager docs = app.DocManager;
        TSDoc doc = docs.CurrentDoc;
        var changes = new List<TSDocManager.DocumentChangeEventArgs>();
        docs._ActiveDocumentChanged += (s, e) => changes.Add(e);
        docs.activateDocument(null);
        docs.onActivateDocument(doc.FullName);
        Assert.Same(doc, docs.CurrentDoc);
        Assert.Same(doc, changes[0].PreviousDoc);
        Assert.Same(doc, changes[1].ActiveDoc);
        docs.CloseDocument(doc);
        Assert.Null(docs.CurrentDoc);
        Assert.Empty(docs.getAllOpenDocuments());
        Assert.True(docs.needsCleanUp());
        docs.Cleanup();
        Assert.False(docs.needsCleanUp());
        docs.onActivateDocument(doc.FullName);
        Assert.NotSame(doc, docs.CurrentDoc);
        Assert.Equal(2, docs.CurrentDoc.GMEntities.Count);
    }

    [Fact]
    public void PanelListsSelectsAndSearchesEntities()
    {
        LoadTap(Tap);
        ListBox list = Find<ListBox>(ui.Panel, l => true);
        Assert.Equal(new[] { "North gate", "Pump house" }, list.Items.Cast<string>());
        list.SelectedIndex = 0;
        Assert.Equal("North gate", ui.SelectedGM.Text);
        Assert.NotNull(Find<TextBox>(ui.Panel, t => t.Text == "Gate post leans to the east."));
        Assert.EndsWith("gate.png", ui.Photos.Single());
        Assert.Single(ui.Videos);
        Assert.Single(ui.Audios);
        ui.SelectedGMTextBox.Text = "pump";
        Assert.Equal("Pump house", list.SelectedItem);
        Assert.Equal("pump", ui.SelectedGMTextBox.Text);
        Assert.Equal("North gate", app.CurrentDoc.CurrentSelectedGM.Value.Name);
        ui.GMSelectionListItem_DoubleClick(list, EventArgs.Empty);
        Assert.Equal("Pump house", app.CurrentDoc.CurrentSelectedGM.Value.Name);
        Assert.NotNull(Find<TextBox>(ui.Panel, t => t.Text == "Check the valve."));
        Assert.Empty(ui.Photos);
    }

    [Fact]
    public void TrReadsTheIniFileOrGivesTheKey()
    {
        // tr() reads LangExt.ini beside the running program: here, the test host.
        string ini = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "LangExt.ini");
        File.WriteAllText(ini, "[ObteRex]\nBrowse=Parcourir\n\\n is not valid TAP package.=\\n n'est pas un paquet TAP.\n");
        try
        {
            Assert.Equal("Parcourir", UIFactory.tr("Browse"));
            Assert.Equal("\n n'est pas un paquet TAP.", UIFactory.tr("\n is not valid TAP package."));
            Assert.Equal("Search", UIFactory.tr("Search"));
        }
        finally
        {
            File.Delete(ini);
        }
    }
}
