// Example program for the markup-document library (010_ObteRex): it does the host application's
// part and no more. It hands TSGeoApplication a small concrete UIFactory that shows the panel in a
// window, opens each unpacked drawing as a document whose view makes one entity per markup
// record, and loads the TAP package named on the command line.
using System;
using System.IO;
using System.Windows.Forms;
using ObteRex;

namespace ObteRexExample
{
    public class ExampleUIFactory : UIFactory
    {
        public Form Window { get; private set; }
        public Panel Panel { get; private set; }

        public override Panel createPanel()
        {
            Panel = new Panel();
            Panel.Dock = DockStyle.Fill;
            InitUI(Panel);
            Window = new Form();
            Window.Text = "ObteRex example";
            Window.ClientSize = new System.Drawing.Size(320, 560);
            Window.Controls.Add(Panel);
            return Panel;
        }

        public override UIDocView createDocView(TSDoc docIn)
        {
            return new ExampleDocView(docIn);
        }

        /// <summary>The drawing itself is not shown; it is opened as the active document.</summary>
        public override bool loadDrawingFile(string pathDrawing)
        {
            m_App.DocManager.onActivateDocument(pathDrawing);
            return m_App.CurrentDoc != null;
        }

        public override void showUIWind(bool prompMessage)
        {
            Window.Show();
        }
    }

    public class ExampleDocView : UIDocView
    {
        private readonly TSDoc doc;

        public ExampleDocView(TSDoc docIn)
        {
            doc = docIn;
        }

        public override void Update()
        {
            int i = 1;
            foreach (CMarkupEntityData data in doc.DataList())
                doc.addEntity(new ExampleEntity(doc, data, i++));
        }
    }

    /// <summary>A markup entity; the host would also mark it in the drawing.</summary>
    public class ExampleEntity : GMEntity
    {
        private readonly TSDoc doc;

        public ExampleEntity(TSDoc docIn, CMarkupEntityData data, int i) : base(data, i)
        {
            doc = docIn;
        }

        /// <summary>
        /// Selecting the selected entity again does nothing: the panel's search reselects it while
        /// showing it, and a second photo load in between throws on Mono's PictureBox.
        /// </summary>
        public override void Select()
        {
            if (!doc.isSelected(Name))
                doc.SelectGM(this);
        }

        public override void UnSelect()
        {
        }

        public override bool isEqual(object rhs)
        {
            return rhs is GMEntity && ((GMEntity)rhs).Data == Data;
        }
    }

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            ExampleUIFactory factory = new ExampleUIFactory();
            TSGeoApplication app = new TSGeoApplication(factory);
            UIFactory.abtDlg += () => MessageBox.Show("ObteRex example");
            factory.createPanel();
            if (args.Length > 0)
            {
                FileSelectedEventArgs tap = new FileSelectedEventArgs();
                tap.TapFilePath = Path.GetFullPath(args[0]);
                factory.Window.Shown += (s, e) => app.DocManager.LoadTAPFile(factory, tap);
            }
            System.Windows.Forms.Application.Run(factory.Window);
        }
    }
}
