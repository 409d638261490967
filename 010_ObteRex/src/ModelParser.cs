/*
 * Shows an image full screen until clicked, loads the markup data that sits next to a drawing
 * file, and tracks which markup entity is selected. The preview form is borderless and maximized,
 * and its picture box stretches the image over the whole client area. For a drawing path, TSDoc
 * looks for a Model.xml in the matching markup folder, records both paths, and passes itself to
 * ModelParser.loadXmlFileData. Entities added to the document can be selected by name or by
 * stepping through the list, and every change of selection is sent through one static event shared
 * by all documents. GMEntity gives each entity a default name and leaves equality to its
 * subclasses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
namespace ObteRex
{
    public class frmPreview : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox pbViewPhotos;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmPreview()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Setting this shows the image stretched to fill the form, because the picture box uses
        /// StretchImage and fills the client area.
        /// </summary>
        public Image PreviewImage
        {
            get { return pbViewPhotos.Image; }
            set { pbViewPhotos.Image = value; }
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbViewPhotos = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbViewPhotos)).BeginInit();
            this.SuspendLayout();
            // 
            // pbViewPhotos
            // 
            this.pbViewPhotos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbViewPhotos.Location = new System.Drawing.Point(0, 0);
            this.pbViewPhotos.Name = "pbViewPhotos";
            this.pbViewPhotos.Size = new System.Drawing.Size(284, 262);
            this.pbViewPhotos.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbViewPhotos.TabIndex = 0;
            this.pbViewPhotos.TabStop = false;
            this.pbViewPhotos.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // frmPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.pbViewPhotos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPreview";
            this.ShowInTaskbar = false;
            this.Text = "frmPreview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.pbViewPhotos)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// The picture box covers the whole form, so a click anywhere closes the preview.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Close();
        }
    }

    
    public class TSDoc
    {
        public delegate void EntitySelectionChangedHandler();

        /// <summary>
        /// Starts true and stays true only for ".tap" names; Load sets it to false for any other
        /// file name.
        /// </summary>
        public bool tempMarkupFolder =true;

        LinkedListNode<GMEntity> _CurrentSelectedGM;
        /// <summary>
        /// This field is static, so every TSDoc instance shares the same subscribers, and a
        /// selection change in any document reaches all of them.
        /// </summary>
        static private EntitySelectionChangedHandler _GMSelectionChangedImpl;

        private System.Collections.Generic.List<CMarkupEntityData> dataList;

        /// <summary>
        /// Receives every entity passed to addEntity, while GMEntities keeps only the Hypermark
        /// ones.
        /// </summary>
        LinkedList<GMEntity> TSMarkupEntities;
        /// <summary>
        /// The file name
        /// </summary>
        private string _FullName;
        LinkedList<GMEntity> _GMEntities;
        private UIDocView _View;
        private string _DwgFilePath;
        private string _ModelFilePath;

        /// <summary>
        /// Constructor -- with an absolute path as argument
        /// </summary>
        /// <param name="name"></param>
        public TSDoc(string name)
        {
            FullName = name;
            dataList = new System.Collections.Generic.List<CMarkupEntityData>();
            GMEntities = new LinkedList<GMEntity>();
            TSMarkupEntities = new LinkedList<GMEntity>();
            View = null;
        }

        /// <summary>
        /// Get file name.
        /// </summary>
        public string FullName
        {
            get { return _FullName; }
            private set { _FullName = value; }
        }

        /// <summary>
        /// A ".tap" file does nothing here. Any other name is checked for existing markup first,
        /// and data is read only if that markup is found.
        /// </summary>
        internal void Load()
        {
            if (!FullName.EndsWith(".tap", StringComparison.OrdinalIgnoreCase))
            {
                tempMarkupFolder = false;
                if (CheckExistingMarkup(FullName) == true)
                {
                    readData();
                }
                else return;
            }

        }

        private void readData()
        {
            ModelParser.loadXmlFileData(this);
        }
        public List<CMarkupEntityData> DataList()
        {
            return dataList;
        }
        public void addData(CMarkupEntityData data)
        {
            dataList.Add(data);
        }

        /// <summary>
        /// Both the drawing file and the model file must exist. For example, "C:\a\plan.dwg" looks
        /// for "C:\a\plan.dwg.Markup\User\Model.xml". The two paths are stored only on success, so
        /// after a failure they keep their earlier values, which are null for a new document.
        /// </summary>
        private bool CheckExistingMarkup(string dwgFile)
        {
            System.IO.FileInfo finfo = new System.IO.FileInfo(dwgFile);
            if (finfo.Exists == false) return false;

            string strSearch = dwgFile + ".Markup" + @"\User" + @"\Model.xml";
            System.IO.FileInfo finfo2 = new System.IO.FileInfo(strSearch);
            if (finfo2.Exists==true)
            {
                ModelFilePath = strSearch;
                DwgFilePath = dwgFile;
                return true;
            }
            else return false;
        }

        public void ClearSelection()
        {
            CurrentSelectedGM = null;
        }

        /// <summary>
        /// Walks GMEntities from the head and returns the first entity whose name matches. If none
        /// matches it returns null; the assert fires only in debug builds.
        /// </summary>
        public GMEntity getGMEntity(string GMName)
        {
            GMEntity ent = null;
            bool found = false;
            var it = GMEntities.First;
            while (it != null)
            {
                if (it.Value.Name == GMName)
                {
                    found = true;
                    ent = it.Value;
                    break;
                }
                it = it.Next;
            }
            Debug.Assert(found);
            return ent;
        }

        /// <summary>
        /// The loop has no break, so with duplicate names the last match ends up selected, and the
        /// selection event fires once for each match. If no name matches, the selection is left
        /// unchanged.
        /// </summary>
        public void SelectGM(string GMName)
        {
            bool found = false;

            var it = GMEntities.First;
            while (it != null)
            {
                if (it.Value.Name == GMName)
                {
                    found = true;
                    CurrentSelectedGM = it;
                }
                it = it.Next;
            }
            Debug.Assert(found);
        }
        /// <summary>
        /// Matches by name rather than by reference, so a different object that carries the same
        /// name selects the node held in the list.
        /// </summary>
        public void SelectGM(GMEntity entIn)
        {
            string GMName = entIn.Name;
            bool found = false;

            var it = GMEntities.First;
            while (it != null)
            {
                if (it.Value.Name == GMName)
                {
                    found = true;
                    CurrentSelectedGM = it;
                }
                it = it.Next;
            }
            Debug.Assert(found);
        }

        public bool isSelected(string GMName)
        {
            return CurrentSelectedGM == null ? false : CurrentSelectedGM.Value.Name == GMName;
        }

        /// <summary>
        /// A current selection is required. On the last node Next is null, so the selection becomes
        /// empty and handlers are still notified; SelectPreviousGM does the same at the first node.
        /// </summary>
        public void SelectNextGM()
        {
            CurrentSelectedGM = CurrentSelectedGM.Next;
        }
        public void SelectPreviousGM()
        {
            CurrentSelectedGM = CurrentSelectedGM.Previous;
        }

        /// <summary>
        /// Looks exactly two directory levels below the given folder and returns the last file in
        /// enumeration order. It returns an empty string if no such file exists.
        /// </summary>
        private String getXmlFilePath(String unZipfilePath)
        {
            string xmlfile = "";
            var dinfo = new DirectoryInfo(unZipfilePath);
            DirectoryInfo[] dircol = dinfo.GetDirectories();
            foreach (DirectoryInfo di in dircol)
            {
                DirectoryInfo[] subDirs = di.GetDirectories();
                foreach (DirectoryInfo df in subDirs)
                {
                    FileInfo[] fi = df.GetFiles();
                    foreach (FileInfo f in fi)
                    {
                        xmlfile = f.FullName;

                    }
                }

            }
            return xmlfile;
        }
        /// <summary>
        /// isDrawingFile compares these as suffixes with case ignored, so "plan.dwg" matches
        /// ".DWG".
        /// </summary>
        static private readonly string[] drawingFileTypes = { ".TCW", ".DWG", ".DWF", ".DWFX", ".DXF", ".U3D", ".PRC", ".2CD",
                                    ".3DM", ".3DS", ".ASAT", ".CGM", ".DC", ".DCD", ".DGN",
                                    ".IGS", ".OBJ", ".SAT", ".SKP", ".STEP", ".STL", ".STP",
                                    ".WRZ", ".PLT", ".EPS",  ".FCW" };
        private bool isDrawingFile(string filePath)
        {
            foreach (string ext in drawingFileTypes)
            {
                if (filePath.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Checks only the files directly in the folder and takes the first one with a drawing
        /// extension. If none is found it returns an empty string.
        /// </summary>
        private String getdwgFilePath(String unZipfilePath)
        {
            var dinfo = new DirectoryInfo(unZipfilePath);
            string dwgfile = "";
            FileInfo[] fi = dinfo.GetFiles();
            foreach (FileInfo f in fi)
            {
                if (isDrawingFile(f.FullName))
                {
                    dwgfile = f.FullName;
                    break;
                }
            }
            Debug.Assert(isDrawingFile(dwgfile));
            return dwgfile;
        }



        public LinkedList<GMEntity> GMEntities
        {
            get { return _GMEntities; }
            private set { _GMEntities = value; }
        }

        public UIDocView View
        {
            get { return _View; }
            set { _View = value; }
        }

        public string DwgFilePath
        {
            get { return _DwgFilePath; }
            private set { _DwgFilePath = value; }
        }

        public string ModelFilePath
        {
            get { return _ModelFilePath; }
            private set { _ModelFilePath = value; }
        }

        /// <summary>
        /// Holding the list node rather than the entity is what lets SelectNextGM and
        /// SelectPreviousGM move through the list.
        /// </summary>
        public LinkedListNode<GMEntity> CurrentSelectedGM
        {
            get
            {
                return _CurrentSelectedGM;
            }
            // Raises the notification on every assignment, even when the value is unchanged or
            // null. The delegate is copied to a local first so that a removal between the null
            // check and the call cannot leave a null to invoke.
            private set
            {
                _CurrentSelectedGM = value;
                EntitySelectionChangedHandler handler = _GMSelectionChangedImpl;
                if (handler != null) handler();
            }
        }


        /// <summary>
        /// Subscribing and unsubscribing are lock-free. Each attempt builds a new combined delegate
        /// and swaps it in only if the field still holds the value that was read; otherwise it
        /// retries with the value CompareExchange returned.
        /// </summary>
        public static event EntitySelectionChangedHandler _GMSelectionChanged
        {
            add
            {
                EntitySelectionChangedHandler currentValue = _GMSelectionChangedImpl;
                EntitySelectionChangedHandler origValue;
                do
                {
                    origValue = currentValue;
                    EntitySelectionChangedHandler newValue = (EntitySelectionChangedHandler)
                        System.Delegate.Combine(origValue, value);
                    currentValue = System.Threading.Interlocked.CompareExchange(
                            ref _GMSelectionChangedImpl, newValue, origValue);

                } while ((object)currentValue != (object)origValue);
            }

            remove
            {
                EntitySelectionChangedHandler currentValue = _GMSelectionChangedImpl;
                EntitySelectionChangedHandler origValue;
                do
                {
                    origValue = currentValue;
                    EntitySelectionChangedHandler newValue = (EntitySelectionChangedHandler)
                        System.Delegate.Remove(origValue, value);
                    currentValue = System.Threading.Interlocked.CompareExchange(
                            ref _GMSelectionChangedImpl, newValue, origValue);

                } while ((object)currentValue != (object)origValue);
            }
        }

        #region FieldReadWrite
        /// <summary>
        /// Only Hypermark entities enter GMEntities, which is the list the selection methods walk,
        /// so only they can be selected.
        /// </summary>
        public void addEntity(GMEntity entIn)
        {
            TSMarkupEntities.AddLast(entIn);
            if (entIn.Data.Type == CMarkupEntityData.MarkupEntityType.Hypermark)
                GMEntities.AddLast(entIn);
        }

        #endregion
      
    }

    /// <summary>
    /// Base class for markup entities
    /// </summary>
    public abstract class GMEntity
    {
        public abstract void Select();
        public abstract void UnSelect();

        /// <summary>
        /// An empty name is replaced on the passed data object itself; for example, i = 3 gives
        /// "GeoMark 3". A null name is not equal to "" and is left as it is.
        /// </summary>
        public GMEntity(CMarkupEntityData data, int i)
        {
            if (data.Name == "")
            {
                data.Name += "GeoMark ";
                data.Name += i;
            }
            Data = data;
        }

        public override string ToString()
        {
            return Data.Name;
        }
        public string Name
        {
            get { return Data.Name; }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by each subclass's isEqual.
        /// </summary>
        public override bool Equals(object obj)
        {
            return isEqual((GMEntity)obj);
        }

        public abstract bool isEqual(object rhs);

        /// <summary>
        /// object.Equals is used for the null tests so that this operator does not call itself. Two
        /// nulls are equal, one null is unequal, and otherwise isEqual decides.
        /// </summary>
        public static bool operator ==(GMEntity lhs, GMEntity rhs)
        {
            if (object.Equals(lhs, null) && object.Equals(rhs, null)) 
                return true;
            if (!object.Equals(lhs, null) && !object.Equals(rhs, null))
                return lhs.isEqual(rhs);
            return false;
        }

        /// <summary>
        /// Mirrors operator == case by case and returns the opposite result.
        /// </summary>
        public static bool operator !=(GMEntity lhs, GMEntity rhs)
        {
            if (object.Equals(lhs, null) && object.Equals(rhs, null))
                return false;

            if (!object.Equals(lhs, null) && !object.Equals(rhs, null))
                return !lhs.isEqual(rhs);
            return true; 
        }
        #region FieldReadWrite

        /// <summary>
        /// Set only by the constructor, so an entity keeps the same data object for its whole life.
        /// </summary>
        public CMarkupEntityData Data
        {
            get { return _entityData; }
            private set { _entityData = value; }
        }
        #endregion
        private CMarkupEntityData _entityData;
    }
    
}
