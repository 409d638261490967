using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace ObteRex
{
    /// <summary>
    /// Builds and drives the side panel. It has a markup manager with file loading and search, and
    /// a resources panel with photo, video and audio viewers plus notes for the selected entity.
    /// Subclasses supply the panel, the document view, drawing loading and window display.
    /// </summary>
    public abstract class UIFactory
    {      
        public TSGeoApplication m_App;
        protected UIMode m_uiMode;

        public delegate void ShowAboutDlg();

        private static ShowAboutDlg m_showAbtDlg;

        private FileSelectedHandler m_FileSelected;

        /// <summary>
        /// Raised when the about button is clicked.
        /// </summary>
        public static event ShowAboutDlg abtDlg
        {
            add { m_showAbtDlg += value; }
            remove { m_showAbtDlg -= value; }
        }

        /// <summary>
        /// Creates the UI as a right panel.
        /// </summary>
        /// <returns>The right panel object.</returns>
        abstract public Panel createPanel();

        abstract public UIDocView createDocView(TSDoc docIn);

        /// <summary>
        /// Attempts to load the drawing supplied.
        /// </summary>
        abstract public bool loadDrawingFile(string pathDrawing);

        /// <summary>
        /// Used in standalone mode, show the entire UI wind
        /// </summary>
        abstract public void showUIWind(bool prompMessage);

        /// <summary>
        /// Unicode entry point of the Win32 INI reader. It returns the number of characters copied
        /// into the buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue,
        System.Text.StringBuilder value, int size, string filePath);

        /// <summary>
        /// Looks up a translation in LangExt.ini next to the executable, under section ObteRex. A
        /// missing file or key returns the key itself, so an untranslated label shows the English
        /// text.
        /// </summary>
        public static String tr(String key)
        {
            // Translations longer than 254 characters are cut to fit this buffer.
            StringBuilder item = new StringBuilder(255);

            string thekey = key;
            // INI values hold one line, so real line breaks in the key are written as backslash-n
            // for the lookup and turned back into line breaks in the result. The default value
            // keeps the real breaks.
            key = key.Replace("\n", "\\n");
            GetPrivateProfileString("ObteRex", key, thekey, item, item.Capacity, System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\LangExt.ini");
            item.Replace("\\n", "\n");
            return item.ToString();
        }

        public void createTapFileOpenControls(Panel controlContainer)
        {
            // Shared row height for the bar's controls: the system menu height plus 2, so a
            // 19-pixel menu gives 21 pixels.
            int fixedControlHeights = SystemInformation.MenuHeight + 2;

            GroupBox TapFileGroup = new GroupBox();
            TapFileGroup.SuspendLayout();
            TapFileGroup.Name = "FilePathGroup";
            TapFileGroup.Text = UIFactory.tr("Load TAP File");
            TapFileGroup.ForeColor = Color.DarkGray;
            TapFileGroup.FlatStyle = FlatStyle.Flat;
            TapFileGroup.Margin = new Padding(0);
            TapFileGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TapFileGroup.AutoSize = true;

            controlContainer.Controls.Add(TapFileGroup);

            TapFileGroup.Dock = DockStyle.Fill;

            TableLayoutPanel TapFileBox_Panel = new TableLayoutPanel();
            TapFileBox_Panel.Dock = DockStyle.Fill;
            TapFileBox_Panel.RowCount = 1;
            TapFileBox_Panel.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            TapFileBox_Panel.AutoSize = true;
            TapFileBox_Panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TapFileBox_Panel.Margin = new Padding(0);

            TapFileGroup.Controls.Add(TapFileBox_Panel);

            Button btnAbout = new Button();
            btnAbout.BackgroundImage = ObteRex.Resource.TSAbout_Small;
            btnAbout.BackgroundImageLayout = ImageLayout.Stretch;
            btnAbout.Height = fixedControlHeights;
            btnAbout.Width = fixedControlHeights;
            btnAbout.Click += new EventHandler(btnAbout_Click);
            btnAbout.FlatAppearance.BorderSize = 0;
            btnAbout.FlatStyle = FlatStyle.Flat;

            Button buttonFileOpen = new Button();
            buttonFileOpen.Name = "button1";
            buttonFileOpen.ForeColor = System.Drawing.Color.White;
            buttonFileOpen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            buttonFileOpen.Height = fixedControlHeights;
            buttonFileOpen.TabStop = false;
            buttonFileOpen.BackgroundImage = ObteRex.Resource.Gradient;
            buttonFileOpen.BackgroundImageLayout = ImageLayout.Stretch;
            buttonFileOpen.AutoSize = true;
            buttonFileOpen.Text = UIFactory.tr("Browse");
            buttonFileOpen.Click += new System.EventHandler(OnFileOpenButton_Click);
            buttonFileOpen.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            _filePathTextBox = new TextBox();
            _filePathTextBox.Name = "filePathTextBox";
            _filePathTextBox.BorderStyle = BorderStyle.None;
            _filePathTextBox.AutoCompleteSource = AutoCompleteSource.FileSystem;
            _filePathTextBox.BackColor = Color.FromArgb(64, 64, 64);
            _filePathTextBox.ForeColor = Color.White;
            _filePathTextBox.Multiline = false;
            _filePathTextBox.Height = fixedControlHeights;
            _filePathTextBox.Dock = DockStyle.Fill;
            _filePathTextBox.TextAlign = HorizontalAlignment.Right;
            _filePathTextBox.Dock = DockStyle.Fill;
            _filePathTextBox.Font = new Font("Arial", 13f, FontStyle.Regular, GraphicsUnit.World, ((byte)(0)));

            TapFileBox_Panel.Dock = DockStyle.Fill;
            TapFileBox_Panel.Controls.Add(_filePathTextBox);
            TapFileBox_Panel.Controls.Add(buttonFileOpen);

            TapFileBox_Panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            TapFileBox_Panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            TapFileGroup.Show();

            controlContainer.Controls.Add(TapFileGroup);
            controlContainer.Update();
            TapFileGroup.ResumeLayout();
        }

        /// <summary>
        /// Show about window.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            // Static delegate shared by all instances. With no handler attached to abtDlg it is
            // null, and this call throws NullReferenceException.
            m_showAbtDlg();
        }

        public virtual void OnFileOpenButton_Click(object sender, EventArgs e)
        {
            // Clean up memory because Windows has a bug with OpenFileDialog GC
            System.GC.Collect();

            OpenFileDialog dlg = new OpenFileDialog();

            // The whole filter, patterns included, is a translation key. A translation must keep
            // the label before "|" and the patterns after it, or setting Filter throws
            // ArgumentException.
            dlg.Filter = tr("TAP file(*.TAP;*.tap)|*.TAP;*.tap");
            dlg.Title = tr("Select a TAP file");

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                FileSelectedEventArgs args = new FileSelectedEventArgs();
                args.TapFilePath = dlg.FileName;
                // Needs a handler on _FileSelected; with none, the null delegate throws
                // NullReferenceException. It is raised only on an OK result and carries the chosen
                // path.
                m_FileSelected(this, args);
            }
        }

        /// <summary>
        /// Notifies the app of the application object.
        /// </summary>
        /// <param name="appIn">TSGeoApp object.</param>
        public void setApp(TSGeoApplication appIn)
        {
            m_App = appIn;
        }

        private PictureBox pbPhotos = new PictureBox();

        bool playingAudio = false;
        bool playingVideo = false;

        public UIFactory()
        {
            // The event is static, so it holds this instance for the life of the process and every
            // UIFactory receives each selection change. InitUI has to run before the first change,
            // because the handlers use controls built there.
            TSDoc._GMSelectionChanged += new TSDoc.EntitySelectionChangedHandler(TSDoc__GMSelectionChanged);    
        }

        /// <summary>
        /// With no active document, the path box is emptied. The list is cleared and the panel data
        /// reset through UpdateUIFromDoc.
        /// </summary>
        public virtual void UpdateUI(object sender, TSDocManager.DocumentChangeEventArgs e)
        {
            TSDoc doc = e.ActiveDoc;
            if (doc == null)
            {
                _filePathTextBox.Text = "";
            }
            else
            {
                _filePathTextBox.Text = doc.FullName;
            }
            UpdateSelectedEntity();
            UpdateUIFromDoc(doc);
        }

        /// <summary>
        /// With a selection, the markup manager is swapped for the resources panel. With none, the
        /// panels stay as they are and only the shown data is cleared.
        /// </summary>
        public void TSDoc__GMSelectionChanged()
        {
            UpdateSelectedEntity();
            if (SelectedEntity != null)
            {
                showUIWind(false);
                GMManagerPanel.Hide();
                this.ResourcesControlsPanel.Enabled = true;
                this.ResourcesControlsPanel.Show();
            }
            LoadDataFromSelectedEnt();
        }

        public void UpdateSelectedEntity()
        {
            TSDoc CurrentDoc = TSGeoApplication.Application.CurrentDoc;
            if (CurrentDoc != null)
                SelectedEntity = CurrentDoc.CurrentSelectedGM;
            else
                SelectedEntity = null;
        }

        /// <summary>
        /// Labels read index+1 over count. The second of three photos shows "2/3". An empty but
        /// non-null list has index -1 and shows "0/0", the same as a null list.
        /// </summary>
        public void UpdatePosLables()
        {
            string LabelText;

            if (Photos != null)
            {
                LabelText = "";
                LabelText += (CurrentPhoto + 1);
                LabelText += "/";
                LabelText += Photos.Count;
                photoPos.Text = LabelText;
            }
            else
            {
                photoPos.Text = "0/0";
            }

            if (Videos != null)
            {
                LabelText = "";
                LabelText += (CurrentVideo + 1);
                LabelText += "/";
                LabelText += Videos.Count;
                videoPos.Text = LabelText;
            }
            else
            {
                videoPos.Text = "0/0";
            }

            if (Audios != null)
            {
                LabelText = "";
                LabelText += (CurrentAudio + 1);
                LabelText += "/";
                LabelText += Audios.Count;
                audioPos.Text = LabelText;
            }
            else
            {
                audioPos.Text = "0/0";
            }
        }

        public void LoadDataFromSelectedEnt()
        {
            // And update the disp
            if (SelectedEntity != null)
            {
                showUIWind(false);

                // These are the entity's own List objects, so a change made through these
                // properties reaches the entity data as well.
                Photos = SelectedEntity.Value.Data.Photos;
                Videos = SelectedEntity.Value.Data.Videos;
                Audios = SelectedEntity.Value.Data.Audios;

                // Index rule for all three lists: -1 means the list is null or empty, otherwise
                // the index lies in 0..Count-1. NextAttachedResource, PrevAttachedResource and
                // UpdatePosLables all rely on it.
                if (Photos != null && Photos.Count > 0)
                    CurrentPhoto = 0;
                else
                    CurrentPhoto = -1;

                if (Videos != null && Videos.Count > 0)
                    CurrentVideo = 0;
                else
                    CurrentVideo = -1;

                if (Audios != null && Audios.Count > 0)
                    CurrentAudio = 0;
                else
                    CurrentAudio = -1;

                if (CurrentPhoto == -1)
                {
                    m_PictureBox.ImageLocation = null;
                }
                else
                {
                    m_PictureBox.ImageLocation = Photos[CurrentPhoto];
                }

                UpdatePosLables();

                // Keeps audio from starting on its own when its URL is set below. The video player
                // has no such setting and is held instead by pauseOnFirstFrame on PlaylistChange.
                m_audioPlayerCtrl.settings.autoStart = false;

                // Reset the video player
                if (CurrentVideo != -1 && Videos[CurrentVideo] != "")
                    m_mediaPlayerCtrl.URL = Videos[CurrentVideo];
                else
                {
                    // A missing or empty video path clears the playlist rather than setting URL,
                    // so the previous place's video does not stay loaded.
                    WMPLib.IWMPPlaylist curList = m_mediaPlayerCtrl.currentPlaylist;
                    curList.clear();
                }

                if (CurrentAudio != -1 && Audios[CurrentAudio] != "")
                    m_audioPlayerCtrl.URL = Audios[CurrentAudio];
                else
                {
                    WMPLib.IWMPPlaylist curList = m_audioPlayerCtrl.currentPlaylist;
                    curList.clear();
                }

                SelectedGM.Text = SelectedEntity.Value.Name;
                // Writing the name into the search box raises its TextChanged, which runs the
                // search and reselects the matching list item.
                SelectedGMTextBox.Text = SelectedEntity.Value.Name;

                m_DescriptionNote.Text = SelectedEntity.Value.Data.Description;
                m_DescriptionNote.Invalidate();
            }
            else
            {
                SelectedGM.Text = "";
                SelectedGMTextBox.Text = "";

                // With no selection, both players and the picture are emptied, the lists are
                // dropped and the indexes set to -1, so the labels show "0/0".
                m_PictureBox.ImageLocation = null;

                WMPLib.IWMPPlaylist curList = m_mediaPlayerCtrl.currentPlaylist;
                m_mediaPlayerCtrl.URL = "";
                curList.clear();

                curList = m_audioPlayerCtrl.currentPlaylist;
                m_audioPlayerCtrl.URL = "";
                curList.clear();

                Photos = null;
                CurrentPhoto = -1;

                Videos = null;
                CurrentVideo = -1;

                Audios = null;
                CurrentAudio = -1;

                UpdatePosLables();

                m_DescriptionNote.Text = "";
                m_DescriptionNote.Invalidate();
            }
        }

        public bool createQTViewControl(TabPage parent)
        {
            return true;
        }

        /// <summary>
        /// Event delegate for when the file has been selected.
        /// </summary>
        public event FileSelectedHandler _FileSelected
        {
            add { m_FileSelected += value; }
            remove { m_FileSelected -= value; }
        }


        internal void InitSelectedMarkupsControls(TableLayoutPanel resourcesControlsPanel)
        {
            int fixedControlHeights = SystemInformation.MenuHeight + 2;

            TableLayoutPanel MarkupBar_panel = new TableLayoutPanel();
            MarkupBar_panel.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            MarkupBar_panel.AutoSize = true;
            MarkupBar_panel.SuspendLayout();

            // Button returning to the markup manager

            Button btnBackToGMManager = new Button();
            btnBackToGMManager.BackgroundImage = ObteRex.Resource.BrowseGM;
            btnBackToGMManager.Text = "";
            btnBackToGMManager.Height = fixedControlHeights;
            btnBackToGMManager.Dock = DockStyle.Fill;
            btnBackToGMManager.Width = btnBackToGMManager.Height;
            btnBackToGMManager.BackgroundImageLayout = ImageLayout.Stretch;

            btnBackToGMManager.FlatStyle = FlatStyle.Flat;
            btnBackToGMManager.FlatAppearance.BorderSize = 0;
            btnBackToGMManager.FlatAppearance.CheckedBackColor = Color.FromArgb(100, 100, 100);
            btnBackToGMManager.FlatAppearance.BorderColor = Color.FromArgb(64, 64, 64);
            btnBackToGMManager.BackColor = Color.FromArgb(64, 64, 64);
            btnBackToGMManager.ForeColor = Color.FromArgb(64, 64, 64);

            btnBackToGMManager.Click += new EventHandler(BackToGMMan_Click);

            SelectedGM = new TextBox();
            SelectedGM.Height = btnBackToGMManager.Height;
            SelectedGM.Multiline = true;

            SelectedGM.Dock = DockStyle.Fill;
            SelectedGM.TextAlign = HorizontalAlignment.Center;
            SelectedGM.TabStop = false;
            SelectedGM.Top = 8;
            SelectedGM.ForeColor = Color.White;
            SelectedGM.ReadOnly = true;
            SelectedGM.BorderStyle = BorderStyle.None;
            SelectedGM.BackColor = Color.FromArgb(128, 128, 128);
            SelectedGM.Font = new Font("Arial", 13f, FontStyle.Bold);

            // Left arrow button

            Button btnNextMarkup = new Button();
            // Despite its name, this button shows the left arrow and its handler steps to the
            // previous entity. btnPrevMarkup below is the right arrow and steps to the next one.
            btnNextMarkup.BackgroundImage = ObteRex.Resource.toLeft;
            btnNextMarkup.BackgroundImageLayout = ImageLayout.Stretch;
            btnNextMarkup.Height = btnBackToGMManager.Height;
            // Half as wide as tall, using integer division: a 21-pixel height gives a 10-pixel
            // button.
            btnNextMarkup.Width = btnNextMarkup.Height / 2;
            btnNextMarkup.FlatStyle = FlatStyle.Flat;
            btnNextMarkup.Dock = DockStyle.Right;
            btnNextMarkup.FlatAppearance.BorderSize = 0;
            btnNextMarkup.FlatAppearance.CheckedBackColor = Color.FromArgb(100, 100, 100);
            btnNextMarkup.FlatAppearance.BorderColor = Color.FromArgb(64, 64, 64);
            btnNextMarkup.BackColor = Color.FromArgb(64, 64, 64);
            btnNextMarkup.ForeColor = Color.FromArgb(64, 64, 64);
            btnNextMarkup.Text = "";

            btnNextMarkup.Click += new EventHandler(GMNavigationToLeft_Click);

            // Right arrow button navigating the markups
            Button btnPrevMarkup = new Button();
            btnPrevMarkup.BackgroundImage = ObteRex.Resource.toRight;
            btnPrevMarkup.BackgroundImageLayout = ImageLayout.Stretch;
            btnPrevMarkup.Height = btnBackToGMManager.Height;
            btnPrevMarkup.Width = btnPrevMarkup.Height / 2;
            btnPrevMarkup.Dock = DockStyle.Left;
            btnPrevMarkup.FlatStyle = FlatStyle.Flat;
            btnPrevMarkup.FlatAppearance.BorderSize = 0;
            btnPrevMarkup.FlatAppearance.CheckedBackColor = Color.FromArgb(100, 100, 100);
            btnPrevMarkup.FlatAppearance.BorderColor = Color.FromArgb(64, 64, 64);
            btnPrevMarkup.BackColor = Color.FromArgb(64, 64, 64);
            btnPrevMarkup.ForeColor = Color.FromArgb(64, 64, 64);
            btnPrevMarkup.Text = "";

            btnPrevMarkup.Click += new EventHandler(GMNavigationToRight_Click);

            MarkupBar_panel.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            MarkupBar_panel.Controls.Add(btnBackToGMManager, 0, 0);
            MarkupBar_panel.Controls.Add(SelectedGM, 1, 0);
            MarkupBar_panel.Controls.Add(btnNextMarkup, 2, 0);
            MarkupBar_panel.Controls.Add(btnPrevMarkup, 3, 0);
            MarkupBar_panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            MarkupBar_panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            MarkupBar_panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            MarkupBar_panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            MarkupBar_panel.ResumeLayout();
            resourcesControlsPanel.Controls.Add(MarkupBar_panel);
        }

        public void GMNavigationToRight_Click(object sender, EventArgs args)
        {
            SelectNextEntity();
        }

        public void GMNavigationToLeft_Click(object sender, EventArgs args)
        {
            SelectPreviousEntity();
        }

        public void BackToGMMan_Click(object sender, EventArgs args)
        {
            // Reverses the swap made in TSDoc__GMSelectionChanged; the resources panel is disabled
            // as well as hidden.
            ResourcesControlsPanel.Enabled = false;
            ResourcesControlsPanel.Visible = false;
            GMManagerPanel.Visible = true;
        }

        internal void createGMBrowserControls(TableLayoutPanel geoMarkManagerPanel)
        {
            int fixedControlHeights = SystemInformation.MenuHeight + 2;

            SelectedGMTextBox = new TextBox();
            // The prompt text is set before TextChanged is attached, so it does not start a
            // search.
            SelectedGMTextBox.Text = UIFactory.tr("Search");
            SelectedGMTextBox.TextAlign = HorizontalAlignment.Center;
            SelectedGMTextBox.Dock = DockStyle.Fill;
            SelectedGMTextBox.TabStop = false;
            SelectedGMTextBox.Top = 2;
            SelectedGMTextBox.BorderStyle = BorderStyle.None;
            SelectedGMTextBox.ForeColor = Color.White;
            SelectedGMTextBox.BackColor = Color.FromArgb(128, 128, 128);
            SelectedGMTextBox.Font = new Font("Arial", 13f);
            SelectedGMTextBox.TextChanged += new EventHandler(SelectedGMTextBox_TextChanged);

            SelectedGMTextBox.KeyDown += new KeyEventHandler(SelectedGMTextBox_KeyDown);
            SelectedGMTextBox.KeyPress += new KeyPressEventHandler(SelectedGMTextBox_KeyPress);
            SelectedGMTextBox.KeyUp += new KeyEventHandler(SelectedGMTextBox_KeyUp);

            SelectedGMTextBox.Multiline = true;
            SelectedGMTextBox.Height = fixedControlHeights;

            GMSelectionList = new ListBox();
            GMSelectionList.Dock = DockStyle.Fill;
            GMSelectionList.ItemHeight = 13;
            GMSelectionList.CreateGraphics().TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            GMSelectionList.CreateGraphics().SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            GMSelectionList.Font = new Font("Arial", 13f);
            GMSelectionList.ForeColor = Color.FromArgb(193, 193, 193);
            GMSelectionList.BackColor = Color.FromArgb(36, 36, 36);
            GMSelectionList.ItemHeight = 22;
            // SelectedIndexChanged is wired to the double-click handler too. Any change of list
            // selection by click or keys therefore selects the matching entity on the map at once.
            GMSelectionList.SelectedIndexChanged += new EventHandler(GMSelectionListItem_DoubleClick);
            GMSelectionList.DoubleClick += new EventHandler(GMSelectionListItem_DoubleClick);
            geoMarkManagerPanel.Controls.AddRange(new Control[] { 
                SelectedGMTextBox,
                GMSelectionList
                });
        }

        private void SelectedGMTextBox_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void SelectedGMTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void SelectedGMTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Detaches the list-to-textbox handler while searching, so selecting matches does not
        /// write a list item back into the box being typed in. That handler is first attached at
        /// the end of this method, so list clicks fill the box only after the first text change.
        /// </summary>
        private void SelectedGMTextBox_TextChanged(object sender, EventArgs e)
        {
            GMSelectionList.SelectedIndexChanged -= new EventHandler(GMSelectionList_SelectedIndexChanged);
            GMSelectionList.SelectedIndexChanged -= new EventHandler(GMSelectionListItem_DoubleClick);

            if (SelectedGMTextBox.Text != "")
            {
                FindAllOfMyString(SelectedGMTextBox.Text);
                SelectedGMTextBox.Focus();
            }
            else
            {
                // An empty search clears the list selection but leaves the current entity
                // selected.
                GMSelectionList.SelectedIndex = -1;
            }

            GMSelectionList.SelectedIndexChanged += new EventHandler(GMSelectionListItem_DoubleClick);
            GMSelectionList.SelectedIndexChanged += new EventHandler(GMSelectionList_SelectedIndexChanged);
        }

        /// <summary>
        /// Case-insensitive substring match over the list text. The list uses the default
        /// single-selection mode, so each SetSelected replaces the previous one and the last
        /// matching item ends up selected. The entity-selecting handler is detached during the
        /// search, so these changes do not select an entity.
        /// </summary>
        private void FindAllOfMyString(string searchString)
        {
            GMSelectionList.ClearSelected();

            for (int i = 0; i < GMSelectionList.Items.Count; i++)
            {
                if (GMSelectionList.Items[i].ToString().ToLower().Contains(SelectedGMTextBox.Text.ToLower()))
                {
                    GMSelectionList.SetSelected(i, true);
                }
            }
        }

        public void GMSelectionList_SelectedIndexChanged(object sender, EventArgs args)
        {
            if (GMSelectionList.SelectedItem != null)
                SelectedGMTextBox.Text = GMSelectionList.SelectedItem.ToString();
        }

        /// When the item is double clicked in the list. Change the currently selected 
        /// entity to items.
        public void GMSelectionListItem_DoubleClick(object sender, EventArgs args)
        {
            if (GMSelectionList.SelectedItem == null) return;

            TSDoc CurrentDoc = TSGeoApplication.Application.CurrentDoc;
            // Entities are matched back by name only, so the list text has to equal the entity's
            // Name as added in updateGNListBox.
            GMEntity selFeature = CurrentDoc.getGMEntity(GMSelectionList.SelectedItem.ToString());
            if (selFeature != null) selFeature.Select();
        }

        //Textbox for selecting a feature
        public TextBox SelectedGMTextBox { get; private set; }

        //Selected Markup
        public TextBox SelectedGM { get; private set; }

        public List<string> Photos { get; private set; }
        public List<string> Videos { get; private set; }
        public List<string> Audios { get; private set; }

        /// <summary>
        /// Each index is -1 when its list is null or empty, and otherwise a valid index into that
        /// list.
        /// </summary>
        public int CurrentPhoto;
        public int CurrentVideo;
        public int CurrentAudio;

        //feature list
        ListBox GMSelectionList { get; set; }
        //Container panel for geoMark control
        protected TableLayoutPanel GMManagerPanel;
        protected TableLayoutPanel ResourcesControlsPanel;

        private RadioButton rbAudios;
        private RadioButton rbPhotos;
        private RadioButton rbVideos;

        private Label videoPos;
        private Label photoPos;
        private Label audioPos;

        private TextBox m_DescriptionNote;

        private TextBox _filePathTextBox;
        public LinkedList<GMEntity> CurrentDocsEntities { get; protected set; }
        /// <summary>
        /// A node in the current document's entity list, so its neighbours are reachable. It is
        /// null when there is no document or no selection.
        /// </summary>
        public LinkedListNode<GMEntity> SelectedEntity{ get; private set; }

        /// <summary>
        /// Select the next entity in CurrentSelectedDoc.
        /// </summary>
        public void SelectNextEntity()
        {
            // Steps through the document's linked list of entities without wrapping, so at the
            // last entity nothing changes. The old entity is unselected before the new one is
            // selected.
            TSDoc CurrentDoc = TSGeoApplication.Application.CurrentDoc;

            if (CurrentDoc == null) return;

            GMEntity geomark = null;

            if (CurrentDoc.CurrentSelectedGM != null
                && CurrentDoc.CurrentSelectedGM.Next != null)
            {
                geomark = CurrentDoc.CurrentSelectedGM.Next.Value;
                CurrentDoc.CurrentSelectedGM.Value.UnSelect();
                geomark.Select();
            }

            // With no selection, stepping starts from the first entity. An empty list leaves
            // nothing selected.
            if (CurrentDoc.CurrentSelectedGM == null)
            {
                if (CurrentDoc.GMEntities.First != null)
                    CurrentDoc.GMEntities.First.Value.Select();
            }
        }

        /// <summary>
        /// Select the previous entitiy in CurrentSelectedDoc
        /// </summary>
        public void SelectPreviousEntity()
        {
            TSDoc CurrentDoc = TSGeoApplication.Application.CurrentDoc;

            if (CurrentDoc == null) return;

            if (CurrentDoc.CurrentSelectedGM != null
                && CurrentDoc.CurrentSelectedGM.Previous != null)
            {
                GMEntity entity = CurrentDoc.CurrentSelectedGM.Previous.Value;
                CurrentDoc.CurrentSelectedGM.Value.UnSelect();
                entity.Select();
            }

            // With no selection, stepping back starts from the last entity.
            if (CurrentDoc.CurrentSelectedGM == null)
            {
                if (CurrentDoc.GMEntities.Last != null)
                    CurrentDoc.GMEntities.Last.Value.Select();
            }
        }



        public void InitUI(Panel panel)
        {
            GMManagerPanel = new TableLayoutPanel();
            GMManagerPanel.SuspendLayout();
            GMManagerPanel.Dock = DockStyle.Fill;
            GMManagerPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;


            createTapFileOpenControls(GMManagerPanel);
            createGMBrowserControls(GMManagerPanel);


            ResourcesControlsPanel = new TableLayoutPanel();
            ResourcesControlsPanel.SuspendLayout();
            ResourcesControlsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ResourcesControlsPanel.Dock = DockStyle.Fill;
            InitSelectedMarkupsControls(ResourcesControlsPanel);
            InitMarkupsPropTabs(ResourcesControlsPanel);
            InitMarkupsNotesControl(ResourcesControlsPanel);
            // Starts hidden, so the markup manager shows first until an entity is selected.
            ResourcesControlsPanel.Hide();

            // Row styles are applied by index to the three panels in the order the Init calls
            // above added them: name bar, attachment tabs, notes.
            ResourcesControlsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50)); // top panel
            // This is the only percent row, so it takes all the height left after the 50-pixel bar
            // and the notes row. The value 1000 would matter only relative to other percent rows.
            ResourcesControlsPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 1000f)); // main attachment panel fills the empty space
            ResourcesControlsPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize)); // bottom "notes" control
            ResourcesControlsPanel.ResumeLayout();

            GMManagerPanel.ResumeLayout();
            panel.Controls.Add(GMManagerPanel);
            panel.Controls.Add(ResourcesControlsPanel);

        }

        public void UpdateUIFromDoc(TSDoc activeDoc)
        {
            // The selection is read from the application's current document, while the list is
            // filled from activeDoc. The two are expected to be the same document.
            UpdateSelectedEntity();
            LoadDataFromSelectedEnt();
            updateGNListBox(activeDoc);
        }

        public void updateGNListBox(TSDoc activeDoc)
        {
            // update list
            GMSelectionList.Items.Clear();
            if (activeDoc != null)
            {
                // Keeps a reference to the document's own linked list.
                CurrentDocsEntities = activeDoc.GMEntities;
                foreach (GMEntity geomark in CurrentDocsEntities)
                    GMSelectionList.Items.Add(geomark.Name);
            }
        }

        public void InitMarkupsPropTabs(System.Windows.Forms.Panel panel)
        {
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.Margin = new Padding(0);

            TableLayoutPanel tapTablePanel = new TableLayoutPanel();
            tapTablePanel.Margin = new Padding(0);
            tapTablePanel.SuspendLayout();
            tapTablePanel.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            tapTablePanel.ColumnCount = 3;
            tapTablePanel.Dock = DockStyle.Fill;
            tapTablePanel.ResumeLayout();

            // Three equal percentages split the bar into thirds. Only the ratio matters, so 10
            // each behaves the same as 33.3 each.
            tapTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
            tapTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
            tapTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));

            rbPhotos = new RadioButton();
            rbPhotos.Dock = DockStyle.Fill;
            rbPhotos.Appearance = Appearance.Button;
            rbPhotos.AutoSize = true;
            rbPhotos.BackColor = Color.FromArgb(64, 64, 64);
            rbPhotos.BackgroundImage = ObteRex.Resource.Gradient;
            rbPhotos.BackgroundImageLayout = ImageLayout.Stretch;
            rbPhotos.FlatAppearance.BorderColor = Color.FromArgb(64, 64, 64);
            rbPhotos.FlatAppearance.BorderSize = 0;
            rbPhotos.Margin = new Padding(0);
            rbPhotos.FlatStyle = FlatStyle.Flat;
            rbPhotos.FlatAppearance.CheckedBackColor = Color.FromArgb(64, 64, 64);
            rbPhotos.ForeColor = Color.White;
            rbPhotos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            rbPhotos.Name = "rbPhotos";
            rbPhotos.TabStop = false;
            // Checked is set before CheckedChanged is attached, so no handler runs for this
            // initial state. loadDefaultImages sets the matching images afterwards.
            rbPhotos.Checked = true;
            rbPhotos.Text = UIFactory.tr("Photos");
            rbPhotos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            rbPhotos.TextImageRelation = TextImageRelation.ImageAboveText;
            rbPhotos.UseVisualStyleBackColor = false;
            rbPhotos.CheckedChanged += new EventHandler(rbPhotos_CheckedChanged);

            rbAudios = new RadioButton();
            rbAudios.Dock = DockStyle.Fill;
            rbAudios.Appearance = Appearance.Button;
            rbAudios.AutoSize = true;
            rbAudios.BackColor = Color.FromArgb(64, 64, 64);
            rbAudios.BackgroundImage = ObteRex.Resource.Gradient;
            rbAudios.BackgroundImageLayout = ImageLayout.Stretch;
            rbAudios.FlatAppearance.BorderSize = 0;
            rbAudios.Margin = new Padding(0);
            rbAudios.FlatStyle = FlatStyle.Flat;
            rbAudios.ForeColor = Color.White;
            rbAudios.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            rbAudios.Name = "rbAudios";
            rbAudios.TabStop = false;
            rbAudios.Text = UIFactory.tr("Audios");
            rbAudios.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            rbAudios.TextImageRelation = TextImageRelation.ImageAboveText;
            rbAudios.UseVisualStyleBackColor = false;
            rbAudios.CheckedChanged += new EventHandler(rbAudios_CheckedChanged);

            rbVideos = new RadioButton();
            rbVideos.Dock = DockStyle.Fill;
            rbVideos.Appearance = Appearance.Button;
            rbVideos.AutoSize = true;
            rbVideos.BackColor = Color.FromArgb(64, 64, 64);
            rbVideos.BackgroundImage = ObteRex.Resource.Gradient;
            rbVideos.BackgroundImageLayout = ImageLayout.Stretch;
            rbVideos.FlatAppearance.BorderSize = 0;
            rbVideos.Margin = new Padding(0);
            rbVideos.FlatStyle = FlatStyle.Flat;
            rbVideos.ForeColor = Color.White;
            rbVideos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            rbVideos.Name = "rbVideos";
            rbVideos.TabStop = false;
            rbVideos.Text = UIFactory.tr("Videos");
            rbVideos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            rbVideos.TextImageRelation = TextImageRelation.ImageAboveText;
            rbVideos.UseVisualStyleBackColor = false;
            rbVideos.CheckedChanged += new EventHandler(rbVideos_CheckedChanged);

            tapTablePanel.Controls.Add(rbPhotos, 0, 0);
            tapTablePanel.Controls.Add(rbVideos, 1, 0);
            tapTablePanel.Controls.Add(rbAudios, 2, 0);
            ViewerTabControl = new TabControl();
            ViewerTabControl.Margin = new Padding(0, 0, 0, 0);
            ViewerTabControl.Dock = DockStyle.Fill;
            // A fixed one-pixel tab strip in button style hides the tab headers. The radio buttons
            // above are the only way to switch pages.
            ViewerTabControl.ItemSize = new Size(0, 1);
            ViewerTabControl.SizeMode = TabSizeMode.Fixed;
            ViewerTabControl.Appearance = TabAppearance.Buttons;
            ViewerTabControl.Padding = new Point(0, 0);

            // Create the tabs and contents
            TabPage snapsTab = new TabPage(UIFactory.tr("Photos"));
            TabPage audiosTab = new TabPage(UIFactory.tr("Audios"));
            TabPage videosTab = new TabPage(UIFactory.tr("Videos"));

            bool snapstrue = createPhotoViewControls(snapsTab);
            bool videosTrue = createVideoControls(videosTab);
            bool audiosTrue = createAudioControls(audiosTab);

            // Page order is Photos 0, Audios 1, Videos 2, which differs from the order of the
            // radio buttons. The SelectTab indexes in the rb*_CheckedChanged handlers follow this
            // page order and must change with it.
            ViewerTabControl.TabPages.Add(snapsTab);
            ViewerTabControl.TabPages.Add(audiosTab);
            ViewerTabControl.TabPages.Add(videosTab);

            // Set dock styles
            tableLayoutPanel.Controls.Add(tapTablePanel, 0, 0);
            tableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
            tableLayoutPanel.Controls.Add(ViewerTabControl, 0, 1);
            // The switch bar row is a fixed 70 pixels, and the viewer row takes its size from its
            // content.
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 70)); // top panel
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));  // bottom info panel
            // Add to panels
            tableLayoutPanel.ResumeLayout();
            panel.Controls.Add(tableLayoutPanel);

            loadDefaultImages();

        }

        private void loadDefaultImages()
        {
            pbPhotos.Visible = true;
            rbPhotos.Image = global::ObteRex.Resource.Photos___Active;
            rbVideos.Image = global::ObteRex.Resource.videos___Inactive;
            rbAudios.Image = global::ObteRex.Resource.Audios___Inactive;

            ViewerTabControl.SelectTab(0);
        }

        private void rbVideos_CheckedChanged(object sender, EventArgs e)
        {
            pbPhotos.Visible = false;
            rbPhotos.Image = global::ObteRex.Resource.Photos___Inactive;
            rbVideos.Image = global::ObteRex.Resource.Videos___Active;
            rbAudios.Image = global::ObteRex.Resource.Audios___Inactive;

            // The handler also runs for the button being unchecked. The images are set either way,
            // but the tab only changes for the checked button.
            if (((RadioButton)sender).Checked)
                ViewerTabControl.SelectTab(2);
        }

        private void rbPhotos_CheckedChanged(object sender, EventArgs e)
        {
            pbPhotos.Visible = true;
            rbPhotos.Image = global::ObteRex.Resource.Photos___Active;
            rbVideos.Image = global::ObteRex.Resource.videos___Inactive;
            rbAudios.Image = global::ObteRex.Resource.Audios___Inactive;

            if (((RadioButton)sender).Checked)
                ViewerTabControl.SelectTab(0);
        }

        private void rbAudios_CheckedChanged(object sender, EventArgs e)
        {
            pbPhotos.Visible = false;
            rbPhotos.Image = global::ObteRex.Resource.Photos___Inactive;
            rbVideos.Image = global::ObteRex.Resource.videos___Inactive;
            rbAudios.Image = global::ObteRex.Resource.Audios___Active;

            if (((RadioButton)sender).Checked)
                ViewerTabControl.SelectTab(1);
        }

        private AxWMPLib.AxWindowsMediaPlayer m_mediaPlayerCtrl;
        private AxWMPLib.AxWindowsMediaPlayer m_audioPlayerCtrl;
        private TabControl ViewerTabControl;
        private PictureBox m_PictureBox;

        private bool createMediaPlayerControl()
        {
            m_mediaPlayerCtrl = new AxWMPLib.AxWindowsMediaPlayer();

            System.ComponentModel.ComponentResourceManager resource = new System.ComponentModel.ComponentResourceManager(typeof(TableLayoutPanel));
            ((System.ComponentModel.ISupportInitialize)m_mediaPlayerCtrl).BeginInit();

            (m_mediaPlayerCtrl).Dock = DockStyle.Fill;
            (m_mediaPlayerCtrl).Enabled = true;
            (m_mediaPlayerCtrl).Location = new System.Drawing.Point(0, 0);
            (m_mediaPlayerCtrl).Name = "axWindowsMediaPlayer1";
            (m_mediaPlayerCtrl).TabStop = false;
            // Only the video player subscribes. This handler is what keeps a newly loaded video
            // from running on its own.
            m_mediaPlayerCtrl.PlaylistChange += new AxWMPLib._WMPOCXEvents_PlaylistChangeEventHandler(pauseOnFirstFrame);

            return true;
        }

        /// <summary>
        /// No PlaylistChange handler is attached here. Audio is kept from starting because
        /// autoStart is set to false in LoadDataFromSelectedEnt.
        /// </summary>
        private bool createAudioPlayerControl()
        {
            m_audioPlayerCtrl = new AxWMPLib.AxWindowsMediaPlayer();

            System.ComponentModel.ComponentResourceManager resource = new System.ComponentModel.ComponentResourceManager(typeof(TableLayoutPanel));
            ((System.ComponentModel.ISupportInitialize)m_audioPlayerCtrl).BeginInit();

            (m_audioPlayerCtrl).Dock = DockStyle.Fill;
            (m_audioPlayerCtrl).Enabled = true;
            (m_audioPlayerCtrl).Location = new System.Drawing.Point(0, 0);
            (m_audioPlayerCtrl).Name = "axWindowsAudioPlayer";

            return true;
        }

        private bool createVideoControls(TabPage videosTab)
        {

            videosTab.Margin = new Padding(0, 0, 0, 0);

            Button buttonLeft = new Button();
            buttonLeft.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            buttonLeft.Name = "toLeft";
            buttonLeft.AutoSize = true;
            buttonLeft.TabStop = false;
            buttonLeft.Font = new Font(buttonLeft.Font.FontFamily, 20, FontStyle.Bold);
            buttonLeft.Image = global::ObteRex.Resource.toLeft;
            buttonLeft.UseVisualStyleBackColor = true;
            buttonLeft.BackColor = Color.Transparent;
            buttonLeft.FlatAppearance.BorderSize = 0;
            buttonLeft.FlatAppearance.MouseDownBackColor = Color.Transparent;
            buttonLeft.FlatAppearance.MouseOverBackColor = Color.Transparent;
            buttonLeft.FlatStyle = FlatStyle.Flat;
            buttonLeft.Dock = DockStyle.Fill;
            buttonLeft.MouseClick += new MouseEventHandler(PrevAttachedResource);
            buttonLeft.MouseMove += new MouseEventHandler(leftOrRight_MouseMove);

            Button buttonRight = new Button();
            buttonRight.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            buttonRight.BackColor = Color.Transparent;
            buttonRight.Font = new Font(buttonLeft.Font.FontFamily, 20, FontStyle.Bold);
            buttonRight.FlatAppearance.BorderSize = 0;
            buttonRight.FlatAppearance.MouseDownBackColor = Color.Transparent;
            buttonRight.FlatAppearance.MouseOverBackColor = Color.Transparent;
            buttonRight.FlatStyle = FlatStyle.Flat;
            buttonRight.Dock = DockStyle.Fill;
            buttonRight.MouseClick += new MouseEventHandler(NextAttachedResource);
            buttonRight.MouseMove += new MouseEventHandler(leftOrRight_MouseMove);
            buttonRight.Name = "toRight";
            buttonRight.AutoSize = true;
            buttonRight.TabStop = false;
            buttonRight.Image = global::ObteRex.Resource.toRight;
            buttonRight.UseVisualStyleBackColor = true;

            bool b = createMediaPlayerControl();

            videoPos = new Label();
            // The position label sits inside the player, docked to its top. Its placeholder text
            // is replaced by UpdatePosLables.
            videoPos.Parent = m_mediaPlayerCtrl;
            videoPos.AutoSize = true;
            videoPos.Dock = DockStyle.Top;
            videoPos.Text = UIFactory.tr("test video");
            videoPos.ForeColor = Color.FromArgb(200, 200, 200);
            videoPos.BringToFront();

            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            videosTab.SuspendLayout();
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.Margin = new Padding(0, 0, 0, 0);
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel.BackColor = Color.FromArgb(64, 64, 64);
            tableLayoutPanel.ForeColor = Color.FromArgb(64, 64, 64);
            // The middle column gets whatever width the two 20-pixel arrow columns leave; in a
            // 300-pixel panel that is about 260 pixels.
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.TabStop = false;
            tableLayoutPanel.Controls.Add(buttonLeft, 0, 0);
            tableLayoutPanel.Controls.Add(m_mediaPlayerCtrl, 1, 0);
            tableLayoutPanel.Controls.Add(buttonRight, 2, 0);
            videosTab.BackColor = Color.FromArgb(36, 36, 36);
            videosTab.ForeColor = Color.FromArgb(36, 36, 36);
            videosTab.Controls.Add(tableLayoutPanel);
            videosTab.Name = "videosTab";
            ((System.ComponentModel.ISupportInitialize)(m_mediaPlayerCtrl)).EndInit();
            // The player's EndInit comes only after it has been placed in the table, closing the
            // BeginInit from createMediaPlayerControl.
            tableLayoutPanel.ResumeLayout(true);
            videosTab.ResumeLayout(true);
            return true;
        }

        private void addImage2Tab(TabControl tabs)
        {
            ImageList tabImageList = new ImageList();
            tabImageList.Images.Add(ObteRex.Resource.Photos___Active);
            tabImageList.Images.Add(ObteRex.Resource.Photos___Inactive);

            tabImageList.Images.Add(ObteRex.Resource.Videos___Active);
            tabImageList.Images.Add(ObteRex.Resource.videos___Inactive);

            tabImageList.Images.Add(ObteRex.Resource.Audios___Active);
            tabImageList.Images.Add(ObteRex.Resource.Audios___Inactive);

            tabs.ImageList = tabImageList;
            tabs.TabPages[0].ImageIndex = 0;
            tabs.TabPages[1].ImageIndex = 3;
            tabs.TabPages[2].ImageIndex = 5;
        }

        private bool createPhotoViewControls(TabPage snapsTab)
        {
            snapsTab.Margin = new Padding(0, 0, 0, 0);
            Button buttonLeft = new Button();
            buttonLeft.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            buttonLeft.Name = "toLeft";
            buttonLeft.AutoSize = true;
            buttonLeft.TabStop = false;
            buttonLeft.Font = new Font(buttonLeft.Font.FontFamily, 20, FontStyle.Bold);
            buttonLeft.Image = global::ObteRex.Resource.toLeft;
            buttonLeft.UseVisualStyleBackColor = true;
            buttonLeft.BackColor = Color.Transparent;
            buttonLeft.FlatAppearance.BorderSize = 0;
            buttonLeft.FlatAppearance.MouseDownBackColor = Color.Transparent;
            buttonLeft.FlatAppearance.MouseOverBackColor = Color.Transparent;
            buttonLeft.FlatStyle = FlatStyle.Flat;
            buttonLeft.Dock = DockStyle.Fill;
            buttonLeft.MouseClick += new MouseEventHandler(PrevAttachedResource);
            buttonLeft.MouseEnter += new EventHandler(leftOrRight_MouseEnter);
            buttonLeft.MouseLeave += new EventHandler(leftOrRight_MouseLeave);
            buttonLeft.MouseMove += new MouseEventHandler(leftOrRight_MouseMove);

            Button btnNext = new Button();
            btnNext.Anchor = AnchorStyles.Left | AnchorStyles.Right;

            btnNext.BackColor = Color.Transparent;
            btnNext.Font = new Font(buttonLeft.Font.FontFamily, 20, FontStyle.Bold);
            btnNext.FlatAppearance.BorderSize = 0;
            btnNext.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnNext.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnNext.FlatStyle = FlatStyle.Flat;
            btnNext.Dock = DockStyle.Fill;
            btnNext.MouseClick += new MouseEventHandler(NextAttachedResource);
            btnNext.MouseEnter += new EventHandler(leftOrRight_MouseEnter);
            btnNext.MouseLeave += new EventHandler(leftOrRight_MouseLeave);
            btnNext.MouseMove += new MouseEventHandler(leftOrRight_MouseMove);
            btnNext.Name = "toRight";
            btnNext.AutoSize = true;
            btnNext.TabStop = false;
            btnNext.Image = global::ObteRex.Resource.toRight;
            btnNext.UseVisualStyleBackColor = true;

            PictureBox pictureBox = new PictureBox();

            pictureBox.BorderStyle = BorderStyle.None;
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.Resize += new EventHandler(pictureBox_Resize);
            pictureBox.Name = "pictureBox";
            pictureBox.TabStop = false;
            m_PictureBox = pictureBox;
            m_PictureBox.MouseDoubleClick += new MouseEventHandler(PictureBox_MouseDoubleClick);
            // LoadCompleted drives the orientation fix in OnImageChanged.
            m_PictureBox.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnImageChanged);
            m_PictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            m_PictureBox.BackColor = Color.FromArgb(64, 64, 64);

            m_PictureBox.BorderStyle = BorderStyle.None;
            photoPos = new Label();
            photoPos.Parent = m_PictureBox;
            photoPos.AutoSize = true;
            photoPos.Dock = DockStyle.Top;

            photoPos.Text = UIFactory.tr("test photo");
            photoPos.ForeColor = Color.FromArgb(200, 200, 200);
            photoPos.BringToFront();

            snapsTab.SuspendLayout();
            snapsTab.BackColor = Color.FromArgb(36, 36, 36);
            snapsTab.ForeColor = Color.FromArgb(36, 36, 36);

            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();

            ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanel.Margin = new Padding(0, 0, 0, 0);
            tableLayoutPanel.BackColor = Color.FromArgb(64, 64, 64);
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.Controls.Add(btnNext, 2, 0);
            tableLayoutPanel.Controls.Add(pictureBox, 1, 0);
            tableLayoutPanel.Controls.Add(buttonLeft, 0, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.TabStop = false;
            snapsTab.Controls.Add(tableLayoutPanel);

            snapsTab.Name = "snapsTab";
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            snapsTab.ResumeLayout(false);
            snapsTab.Resize += new System.EventHandler(this.snapsTab_Resize);
            return true;
        }


        private void PictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            frmPreview preview = new frmPreview();
            // The preview gets the image after OnImageChanged has turned it.
            preview.PreviewImage = m_PictureBox.Image;
            preview.Show();
        }

        private void snapsTab_Resize(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel_Resize(object sender, EventArgs e)
        {
            TableLayoutPanel panel = (TableLayoutPanel)sender;
            panel.PerformLayout();


        }

        private void pictureBox_Resize(object sender, EventArgs e)
        {
        }

        private bool createAudioControls(TabPage audiosTab)
        {
            audiosTab.Margin = new Padding(0, 0, 0, 0);
            Button buttonLeft = new Button();
            buttonLeft.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            buttonLeft.Name = "toLeft";
            buttonLeft.TabStop = false;
            buttonLeft.Font = new Font(buttonLeft.Font.FontFamily, 20, FontStyle.Bold);
            buttonLeft.Image = global::ObteRex.Resource.toLeft;
            buttonLeft.UseVisualStyleBackColor = true;
            buttonLeft.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonLeft.BackColor = Color.Transparent;
            buttonLeft.FlatAppearance.BorderSize = 0;
            buttonLeft.FlatAppearance.MouseDownBackColor = Color.Transparent;
            buttonLeft.FlatAppearance.MouseOverBackColor = Color.Transparent;
            buttonLeft.FlatStyle = FlatStyle.Flat;
            buttonLeft.Dock = DockStyle.Fill;
            buttonLeft.MouseClick += new MouseEventHandler(PrevAttachedResource);
            buttonLeft.MouseMove += new MouseEventHandler(leftOrRight_MouseMove);

            Button btnNext = new Button();
            btnNext.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            btnNext.BackColor = Color.Transparent;
            btnNext.Font = new Font(buttonLeft.Font.FontFamily, 20, FontStyle.Bold);
            btnNext.FlatAppearance.BorderSize = 0;
            btnNext.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btnNext.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnNext.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnNext.FlatStyle = FlatStyle.Flat;
            btnNext.Dock = DockStyle.Fill;
            btnNext.MouseClick += new MouseEventHandler(NextAttachedResource);
            btnNext.MouseMove += new MouseEventHandler(leftOrRight_MouseMove);
            btnNext.Name = "toRight";
            btnNext.TabStop = false;
            btnNext.Image = global::ObteRex.Resource.toRight;
            btnNext.UseVisualStyleBackColor = true;

            bool b = createAudioPlayerControl();

            audioPos = new Label();
            audioPos.Parent = m_audioPlayerCtrl;
            audioPos.Dock = DockStyle.Top;
            audioPos.AutoSize = true;
            audioPos.ForeColor = Color.FromArgb(200, 200, 200);
            audioPos.Text = UIFactory.tr("test audio");
            audioPos.BringToFront();

            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel.Margin = new Padding(0, 0, 0, 0);
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.Controls.Add(btnNext, 2, 0);
            tableLayoutPanel.Controls.Add(m_audioPlayerCtrl, 1, 0);
            tableLayoutPanel.Controls.Add(buttonLeft, 0, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.BackColor = Color.FromArgb(64, 64, 64);
            tableLayoutPanel.BringToFront();
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            audiosTab.BackColor = Color.FromArgb(36, 36, 36);
            audiosTab.ForeColor = Color.FromArgb(36, 36, 36);
            audiosTab.Controls.Add(tableLayoutPanel);
            audiosTab.Name = "audiosTab";

            ((System.ComponentModel.ISupportInitialize)(m_audioPlayerCtrl)).EndInit();

            tableLayoutPanel.ResumeLayout(false);
            audiosTab.ResumeLayout(false);
            return true;
        }


        private void Player_PlayStateChange(int NewState)
        {

        }

        /// <summary>
        /// Raised on PlaylistChange. Only m_mediaPlayerCtrl is subscribed, in
        /// createMediaPlayerControl. The audio branch runs only if this handler is also attached to
        /// m_audioPlayerCtrl, and the assert checks that no third player sends it.
        /// </summary>
        private void pauseOnFirstFrame(object sender, AxWMPLib._WMPOCXEvents_PlaylistChangeEvent e)
        {
            if (sender.Equals(m_mediaPlayerCtrl))
            {
                pauseOnFirstFrame1(ref m_mediaPlayerCtrl, ref playingVideo, e);
            }
            else
            {
                Debug.Assert(sender.Equals(m_audioPlayerCtrl));

                pauseOnFirstFrame1(ref m_audioPlayerCtrl, ref playingAudio, e);
            }
        }

        private void pauseOnFirstFrame1(ref AxWMPLib.AxWindowsMediaPlayer axMediaPlayer, ref bool playing,
            AxWMPLib._WMPOCXEvents_PlaylistChangeEvent e)
        {
            // Play, then pause, then rewind to zero. The player shows the first frame of a newly
            // loaded video but stays paused at the start instead of running.
            axMediaPlayer.Ctlcontrols.play();
            axMediaPlayer.Ctlcontrols.pause();
            axMediaPlayer.Ctlcontrols.currentPosition = 0;
        }

        private void Player_MediaError(object pMediaObject)
        {
            MessageBox.Show(UIFactory.tr("Cannot play media file."));
        }

        public void InitMarkupsNotesControl(System.Windows.Forms.Panel panel)
        {
            TableLayoutPanel selectedGM_panel = new TableLayoutPanel();

            selectedGM_panel.SuspendLayout();
            selectedGM_panel.ColumnCount = 1;
            selectedGM_panel.RowCount = 2;
            selectedGM_panel.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            selectedGM_panel.Dock = DockStyle.Fill;

            Label lblNotes = new Label();
            lblNotes.Font = new Font("Arial", 12f, FontStyle.Bold);
            lblNotes.Text = UIFactory.tr("Notes:");
            lblNotes.Dock = DockStyle.Fill;

            TextBox txtDescriptionValue = new TextBox();
            txtDescriptionValue.Multiline = true;
            txtDescriptionValue.ScrollBars = ScrollBars.Vertical;
            txtDescriptionValue.Font = new Font("Arial", 10f, FontStyle.Italic);
            // Placeholder until LoadDataFromSelectedEnt writes the selected entity's description.
            txtDescriptionValue.Text = "...";
            txtDescriptionValue.Dock = DockStyle.Fill;
            txtDescriptionValue.ReadOnly = true;
            txtDescriptionValue.BorderStyle = BorderStyle.None;
            txtDescriptionValue.BackColor = Color.FromArgb(64, 64, 64);
            txtDescriptionValue.ForeColor = Color.White;

            m_DescriptionNote = txtDescriptionValue;

            selectedGM_panel.Controls.Add(lblNotes);
            selectedGM_panel.Controls.Add(txtDescriptionValue);


            selectedGM_panel.ResumeLayout();
            panel.Controls.Add(selectedGM_panel);


        }

        private void leftOrRight_MouseEnter(object sender, EventArgs e)
        {
        }

        private void leftOrRight_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Steps forward within the list that belongs to the checked radio button; when neither
        /// photos nor videos is checked, audio is used. Nothing happens unless all three lists are
        /// non-null, even the two not being stepped.
        /// </summary>
        private void NextAttachedResource(object sender, MouseEventArgs e)
        {
            if (Photos == null || Videos == null || Audios == null)
                return;

            if (rbPhotos.Checked)
            {
                // Stops at the last item without wrapping. With three photos the index goes 0, 1,
                // 2 and then stays at 2.
                if (CurrentPhoto != -1 && Photos.Count > CurrentPhoto + 1)
                {
                    CurrentPhoto++;
                    m_PictureBox.ImageLocation = Photos[CurrentPhoto];
                    UpdatePosLables();
                    m_PictureBox.Update();
                }
            }
            else if (rbVideos.Checked)
            {
                if (CurrentVideo != -1 && Videos.Count > CurrentVideo + 1)
                {
                    CurrentVideo++;
                    // Setting URL replaces what the player holds, and pauseOnFirstFrame, hooked to
                    // PlaylistChange, leaves the new video paused.
                    m_mediaPlayerCtrl.URL = Videos[CurrentVideo];
                    UpdatePosLables();

                    m_mediaPlayerCtrl.Update();
                }
            }
            else
            {
                if (CurrentAudio != -1 && Audios.Count > CurrentAudio + 1)
                {
                    CurrentAudio++;

                    m_audioPlayerCtrl.URL = Audios[CurrentAudio];

                    m_audioPlayerCtrl.Update();
                    //stop playing so file isn't loaded
                    m_audioPlayerCtrl.Ctlcontrols.pause();
                    UpdatePosLables();
                }
            }
        }

        /// <summary>
        /// Runs after the picture box finishes loading an ImageLocation. It turns the loaded bitmap
        /// in place to match its stored EXIF orientation tag, so both the on-screen image and the
        /// one handed to the preview window on double-click are upright.
        /// </summary>
        private void OnImageChanged(object sender, EventArgs e)
        {
            System.Drawing.Imaging.PropertyItem[] propertyItems = m_PictureBox.Image.PropertyItems;
            foreach (System.Drawing.Imaging.PropertyItem propertyItem in propertyItems)
            {
                // Find the orientation value
                if (propertyItem.Id == 0x0112)
                {
                    // Get the orientation value    
                    int orientationValue = propertyItem.Value[0];
                    // Values 6, 3 and 8 are turned 90, 180 and 270 degrees clockwise. Any other
                    // value, including the mirrored ones, leaves the pixels as they are and falls
                    // through to the SizeMode line and the return.
                    switch (orientationValue)
                    {
                        default:
                            break;
                        // This continue belongs to the foreach, not the switch. The scan goes on
                        // through the remaining property items, and if no further orientation item
                        // follows, the method ends without reaching the SizeMode line.
                        case 1:
                            // No rotation required.
                            continue;
                        case 8:
                            m_PictureBox.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                        case 3:
                            m_PictureBox.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case 6:
                            m_PictureBox.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                    }
                    // Because of the return, at most one orientation item per image is acted on,
                    // and a second one is never looked at.
                    m_PictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                    return;
                }
            }
        }

        private void PrevAttachedResource(object sender, MouseEventArgs e)
        {
            if (Photos == null || Videos == null || Audios == null)
                return;

            if (rbPhotos.Checked)
            {
                // Stops at the first item without wrapping. An index of -1 also fails this test,
                // so an empty list is left alone.
                if (CurrentPhoto > 0)
                {
                    CurrentPhoto--;
                    m_PictureBox.ImageLocation = Photos[CurrentPhoto];
                    UpdatePosLables();
                    m_PictureBox.Update();
                }
            }
            else if (rbVideos.Checked)
            {
                if (CurrentVideo > 0)
                {
                    CurrentVideo--;
                    m_mediaPlayerCtrl.URL = Videos[CurrentVideo];
                    UpdatePosLables();

                    m_mediaPlayerCtrl.Update();
                }
            }
            else
            {
                if (CurrentAudio > 0)
                {
                    CurrentAudio--;

                    m_audioPlayerCtrl.URL = Audios[CurrentAudio];
                    UpdatePosLables();

                    m_audioPlayerCtrl.Update();
                    //stop playing so file isn't loaded
                    m_audioPlayerCtrl.Ctlcontrols.pause();
                }
            }
        }

        private void leftOrRight_MouseMove(object sender, MouseEventArgs e)
        {
        }
    }
}
