using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ObteRex.DBGUTIL;

namespace ObteRex
{
    /// <summary>
    /// Tracks documents by full path. Open documents live in m_OpenDocList; closed ones wait in
    /// m_ClosedDocList until Cleanup deletes their temporary folders.
    /// </summary>
    public class TSDocManager
    {

        #region Fields
        /// <summary>
        /// Carries the previous and the new active document. Either may be null, for example when a
        /// close calls activateDocument(null).
        /// </summary>
        public class DocumentChangeEventArgs : EventArgs
        {
            private TSDoc _previousDoc;
            private TSDoc _activeDoc;

            public TSDoc PreviousDoc
            {
                get { return _previousDoc; }
                set { _previousDoc = value; }
            }

            public TSDoc ActiveDoc
            {
                get { return _activeDoc; }
                set { _activeDoc = value; }
            }
        }

        // define the signature of a delegate to handle document change events
        public delegate void DocumentChangeHandler(object sender, DocumentChangeEventArgs e);
	    /// <summary>
	    /// Keys use the default string comparer, which is case-sensitive, so the same file reached
	    /// through differently cased paths gets separate entries.
	    /// </summary>
	    private SortedList<string, TSDoc> m_OpenDocList;
        private SortedList<string, TSDoc> m_ClosedDocList;
        private TSDoc _curDoc;

        /// <summary>
        /// These are matched as case-insensitive suffixes of the whole path, so ".DWF" does not
        /// match "a.dwfx" and both entries are needed.
        /// </summary>
        private static readonly string[] drawingFileTypes =
        {
           ".TCW", ".DWG", ".DWF", ".DWFX", ".DXF", ".U3D", ".PRC", ".2CD", ".3DM", ".3DS", ".ASAT",
           ".CGM", ".DC", ".DCD", ".DGN", ".IGS", ".OBJ", ".SAT", ".SKP", ".STEP", ".STL", ".STP", ".WRZ",
           ".PLT", ".EPS", ".FCW"
        };

        #endregion Fields
        #region TSDocManager Members
        public TSDocManager()
	    {
		   m_OpenDocList = new SortedList<string, TSDoc>();
           m_ClosedDocList = new SortedList<string, TSDoc>();
        }
	    #endregion // TSDocManager Members
        
        public void LoadTAPFile(object sender, FileSelectedEventArgs arg)
        {
            bool hasTapExtension = true; String XMLFilePath; String OriginDrawingFilePath;
            String tapFilePath = arg.TapFilePath;
            hasTapExtension = tapFilePath.EndsWith(".tap", true, null);
            // The archive is tested before the folder prompt or any copy, so a damaged package
            // never shows the dialog.
            if (ValidateZipFile(tapFilePath) == true)
            {
                UnzipFile(tapFilePath, out XMLFilePath, out OriginDrawingFilePath);
                // A package without a drawing gives "", which FileInfo refuses with an exception.
                if (File.Exists(OriginDrawingFilePath) && isDrawingFile(OriginDrawingFilePath))
                {
                    TSGeoApplication.UIFactory.loadDrawingFile(OriginDrawingFilePath);
                }
                else
                {
                    MessageBox.Show(OriginDrawingFilePath + tr("\n is not valid drawing file."), tr("Drawing Error"));
                }

            }
            else
            {
                MessageBox.Show(tapFilePath + tr("\n is not valid TAP package."), tr("TAP Error"));
            }
            
        }
        /// <summary>
        /// Any exception, such as a missing file or a non-zip file, leaves the result false.
        /// TestArchive(true) reads every entry's data, so the time taken grows with the archive
        /// size.
        /// </summary>
        public static bool ValidateZipFile(string fileToTest)
        {
            bool valid = false;
            try
            {
                using (ZipFile zipfile = new ZipFile(fileToTest))
                {
                   valid = zipfile.TestArchive(true);
                }
            }
            catch (Exception)
            {
                // ignore but keep bool to false   
            }
            return valid;
        }

        /// <summary>
        /// Unzip the TAP file and extracts drawing and Markup. Prompts user where we need tp extract
        /// if user select cancel then temporary extraction location is used.
        /// </summary>
        /// <param name="FullName">Tap file full path</param>
        /// <param name="xmlFilePath">Markup XML file path to be returned</param>
        /// <param name="dwgFilePath">Drawing file path to be retuned</param>
        /// <returns></returns>
        private bool UnzipFile(String FullName, out String xmlFilePath, out String dwgFilePath)
        {
            // Returns true only when the user cancels the dialog and the package goes to a
            // temporary folder.
            bool isTapUnzipedInTemp = false;
            /* New design
               1. Unzip the tap file. Before unzip we copy the TAP file to temp folder
                  and then use it for processing.
               2. Extract the XML file path. Set it into the property.
               3. Extract the markup image folder path. Set it into the property.
               4. Extract the drawing file name path. Set it into the property.  
             */
		
		    String tempFileDir = Path.GetTempPath();
            // The name is lowercased and every ".tap" becomes ".zip", e.g. "Site.TAP" becomes
            // "site.zip".
            String temFilePath = Path.GetFileName(FullName).ToLower().Replace(".tap", ".zip");    //e.g dde.zip
		    // If the name holds neither ".tap" nor ".zip", pos is -1 and the Remove below throws
		    // ArgumentOutOfRangeException.
		    int pos  = temFilePath.IndexOf(".zip"); int length = temFilePath.Length;
		    // Removes the 4 characters of ".zip", e.g. "plan.dwg.markup.zip" becomes
		    // "plan.dwg.markup".
		    String fileName = temFilePath.Remove(pos, 4);   //e.g. dde
		    String unZipfilePath = tempFileDir + fileName;  //e.g C:\\Temp\\dde
		
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Reset();
            dlg.Description = tr("Define folder to unpack TAP content \nor press Cancel to use temporary folder");
            dlg.RootFolder = Environment.SpecialFolder.MyComputer;
            dlg.ShowNewFolderButton = true;
            dlg.SelectedPath = Path.GetDirectoryName(FullName) + "\\";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A chosen folder receives the entries directly, with no subfolder named after the
                // package.
                unZipfilePath = dlg.SelectedPath + "\\";
                isTapUnzipedInTemp = false;
            }
            else
            {
                // The temporary target is a subfolder named after the package. Files left from an
                // earlier unpack of the same name stay and go through the overwrite prompt.
                unZipfilePath = tempFileDir + fileName + "\\";
                Directory.CreateDirectory(unZipfilePath);
                isTapUnzipedInTemp = true;
            }
            // The package is copied under a .zip name in the temp folder, replacing any earlier
            // copy, and is deleted again after extraction.
            String tempTapToZipPath = tempFileDir + temFilePath;
            File.Copy(FullName, tempTapToZipPath, true);

            // With an empty file filter and a null directory filter, every entry is extracted.
            String fileFilter = "";
            String directoryFilter = null;

            bool restoreDateTime = true;

            // The ProcessFile callback lets Cancel in the overwrite prompt stop the remaining
            // extraction; a Cancel in an earlier package does not.
            _UnzipStop = false;
            FastZipEvents evnts = new FastZipEvents();
			evnts.ProcessFile = this.UnzipProcessFileMethod;
			
            FastZip fastZip = new FastZip(evnts);
            // Overwrite.Prompt calls UnzipOverwritePrompt only for target files that already
            // exist.
            fastZip.ExtractZip(tempTapToZipPath, unZipfilePath, FastZip.Overwrite.Prompt, UnzipOverwritePrompt, fileFilter, directoryFilter, restoreDateTime);

            // Now we fill the markup XML and markup image folder path

            xmlFilePath = getXmlFilePath(unZipfilePath);

            // The name is already lowercased, so any casing of ".markup" matches. Only its first
            // occurrence is removed (7 characters), e.g. "plan.dwg.markup" becomes "plan.dwg".
            pos = fileName.IndexOf(".markup");
            length = fileName.Length;
            String drawingName = (pos >= 0) ? fileName.Remove(pos, 7) : fileName;   //e.g dde
            String drawingFilePath = unZipfilePath + drawingName;
            FileInfo ffFile = new FileInfo(drawingFilePath);
            // If no file carries the derived name, the first file with a listed drawing suffix in
            // the folder is used.
            if (ffFile.Exists)
            {
                dwgFilePath = drawingFilePath;
            }
            else
            {
                dwgFilePath = getdwgFilePath(unZipfilePath);
            }
            File.Delete(tempTapToZipPath);
            return isTapUnzipedInTemp;
        }
        #region  support
            
        /// <summary>
        /// Check whether given file is valid drawing file type.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool isDrawingFile(String filePath)
        {
            foreach (string FileType in drawingFileTypes)
            {
                if (filePath.EndsWith(FileType, true, null))
                    return true;
            }
            return false;
            
        }
        
        /// <summary>
        /// Searches only the top level of the folder, in the order GetFiles returns. Returns ""
        /// when nothing matches; the assert fires only in debug builds.
        /// </summary>
        private String getdwgFilePath(String unZipfilePath)
        {
            DirectoryInfo dlist = new DirectoryInfo(unZipfilePath);

            String dwgFilePath = "";
            foreach (FileInfo finfo in dlist.GetFiles())
            {
                if (isDrawingFile(finfo.FullName))
                {
                    dwgFilePath = finfo.FullName;
                    break;
                }
            }

            Debug.Assert(isDrawingFile(dwgFilePath));
            return dwgFilePath;
        }
        
        /// <summary>
        /// Looks exactly two folder levels down, e.g. &lt;dir&gt;\plan.dwg.Markup\User\markup.xml.
        /// Returns the last file found there, of any type, or "" if there is none.
        /// </summary>
        private String getXmlFilePath(String unZipfilePath)
        {
            String XmlFilePath = "";
            DirectoryInfo dlist = new DirectoryInfo(unZipfilePath);
            foreach (DirectoryInfo di in dlist.GetDirectories())
            {
                foreach (DirectoryInfo innerDi in di.GetDirectories())
                {
                    foreach (FileInfo innerDifileInfo in innerDi.GetFiles())
                    {
                        XmlFilePath = innerDifileInfo.FullName;
                    }
                }
            }
            return XmlFilePath;
        }
                            
        /// <summary>
        /// Set when the user cancels the overwrite prompt; UnzipProcessFileMethod reads it to halt
        /// extraction.
        /// </summary>
        private bool _UnzipStop = false;
        private bool UnzipOverwritePrompt(string fileName)
        {
            // Only drawing files ask before being replaced.
            if (!isDrawingFile(fileName)) // We will automatically overwrite files other than drawings
                return true;
            DialogResult result = MessageBox.Show(
                tr("Would you like to overwrite\n") + fileName + " ?",
                tr("Overwrite?"), 
                MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Cancel)
            {
                _UnzipStop = true;
                // Returning true passes the entry on to UnzipProcessFileMethod, which sees the
                // flag and ends the run.
                return true;
            }
            return (result == DialogResult.Yes);
        }
        private void UnzipProcessFileMethod(object sender, ScanEventArgs args)
        {
            string file = args.Name;
            if (_UnzipStop)
            {
                args.ContinueRunning = false;
            }
        }
        #endregion

        /// <summary>
        /// Moves the document to the closed list, replacing any entry with the same path, and
        /// clears the active document even if another one was active.
        /// </summary>
        public void CloseDocument(TSDoc docIn)
        {
            
            
            bool removed = true;               

            string fileFullName = docIn.FullName;
            m_ClosedDocList[docIn.FullName] = docIn;
            removed = m_OpenDocList.Remove(docIn.FullName);

            // fire change event to notify listeners to update the display
            activateDocument(null);

            try
            {
            }
            catch (System.IO.IOException ex)
            {
                DbgUtils.printMsg(ex.Message);

            }
        }


        // Get the document from it's path
        public TSDoc getDoc(string path)
        {
            // Needs an exact key match; returns null when the path is not open.
            TSDoc _doc = null;
            if (m_OpenDocList.ContainsKey(path))
                _doc = m_OpenDocList[path];
            return _doc;
        }


        /// <summary>
        /// On success the document is open, current, and off the closed list, so Cleanup won't
        /// delete its folder. Only ArgumentException is caught; other exceptions reach the caller.
        /// </summary>
        public bool addDoc(string fullName)
        {
            String folder = System.IO.Path.GetDirectoryName(fullName);
            bool docAdded = false;
            TSDoc _tsDoc = new TSDoc(fullName);

            try
            {
                _tsDoc.Load();
                //create objects
                UIDocView _docView = TSGeoApplication.UIFactory.createDocView(_tsDoc);
                _docView.Update();

                docAdded = true;
                //this file was opened successfully so remove from closed list
                m_OpenDocList.Add(fullName, _tsDoc);
                m_ClosedDocList.Remove(fullName);
                //get this doc ready for user interaction and fire ActiveDocumentChanged event
                CurrentDoc = _tsDoc;

            }catch(ArgumentException)
            {

                DbgUtils.printMsg(fullName + "\nfailed to open");
                //cleanup
                if(_tsDoc != null)  
                {
                    //move this one to closed list
                    CloseDocument(_tsDoc);
                    // Cleanup processes every closed document, not just this one.
                    Cleanup();
                }
            }
            return(docAdded);
        }

        // ActiveDocumentChanged event
        public event TSDocManager.DocumentChangeHandler _ActiveDocumentChanged;
        
        public void activateDocument(TSDoc docIn)
        {
            // The comparison is by reference, so calling again with the active document raises no
            // event.
            if (docIn == CurrentDoc)
                return;

            DocumentChangeEventArgs args = new DocumentChangeEventArgs();
            // The previous document is captured before CurrentDoc changes.
            args.PreviousDoc = CurrentDoc;  
            CurrentDoc = docIn;
            args.ActiveDoc = docIn;
            // A local copy means an unsubscribe between the null check and the call cannot null
            // the handler.
            DocumentChangeHandler handler = _ActiveDocumentChanged;
                if (handler != null)
                {
                    handler(this, args);
                }
        }

        /// <summary>
        /// We attempt to open a document selected from recently used file list
        /// </summary>
        /// <param name="fullName"></param>
        public void onActivateDocument(string fullName)
        {
            if (string.IsNullOrEmpty(fullName))
            {
                activateDocument(null);
            }
            else
            {
                //check if the given file is present in our open list
                TSDoc docIn = getDoc(fullName);
                if (docIn != null)
                {
                    activateDocument(docIn);
                }
                else
                {
                    // file is not open
                    // attempt to reactivate the file.
                    DocumentChangeEventArgs args = new DocumentChangeEventArgs();
                    // Captured before addDoc, because addDoc changes CurrentDoc.
                    args.PreviousDoc = CurrentDoc;
                    bool isopen  = addDoc(fullName);
                    args.ActiveDoc = CurrentDoc;
                    // This fires whether or not addDoc succeeded. On failure CloseDocument has set
                    // CurrentDoc to null, and may already have raised its own event.
                    DocumentChangeHandler handler = _ActiveDocumentChanged;
                    if (handler != null)
                    {
                        handler(this, args);
                    }
                }
            }
        }

        /// <summary>
        /// Get list of open documents currently opened in application
        /// </summary>
        /// <returns></returns>
        public IList<TSDoc> getAllOpenDocuments()
        {
            // Returns the live, read-only Values view, ordered by path; later opens and closes
            // show up in it.
            return m_OpenDocList.Values;
        }

        /// <summary>
        /// Currently selected/active document
        /// Only one can be selected/active at atime
        /// </summary>
        public TSDoc CurrentDoc
        {
            get { return _curDoc; }
            // Private, so the active document changes only inside this class.
            private set { _curDoc = value; }
        }

        public bool needsCleanUp()
        {
            bool bRet = (m_ClosedDocList.Count > 0);
            return bRet;
        }

        /// <summary>
        /// iterate throught the closed document list and cleanup all temporay working files and folders
        /// </summary>
        public void Cleanup()
        {
            // Keys are gathered first because a SortedList cannot change while it is enumerated.
            // An IOException ends the loop before any key is removed, so the next call retries
            // them all.
            try
            {
                if(m_ClosedDocList.Count == 0)
                {
                    return;
                }

                List<string> removalList = new List<string>();
                foreach(KeyValuePair<string, TSDoc> tsDoc in m_ClosedDocList)
                {
                    if(m_OpenDocList.ContainsKey(tsDoc.Key))
                    {
                        // Not caught here; a path present in both lists reaches the caller.
                        throw new Exception("Accessing file from open Docs list");
                    }

                    // it is a closed file and should be removed from closed list

                    //add this to the removal list
                    removalList.Add(tsDoc.Key);

                    //remove the reference
                    bool removed = m_OpenDocList.Remove(tsDoc.Value.FullName);

                    //delete temporary unpacked markup folder
                    if (tsDoc.Value.DwgFilePath != null)
                    {
                        string parentDir = new FileInfo(tsDoc.Value.DwgFilePath).DirectoryName;
                        // Only temporary unpacks are deleted. The whole folder holding the drawing
                        // goes, recursively.
                        if (tsDoc.Value.tempMarkupFolder == true)
                        {
                            Directory.Delete(parentDir, true);
                        }
                    }
                }

                foreach(string delKey in removalList)
                {
                    m_ClosedDocList.Remove(delKey);			 
                }
            }
            catch (System.IO.IOException ex)
            {
                DbgUtils.printMsg(ex.Message);
            }
        }

        public string tr(string key)
        {
            return UIFactory.tr(key);
        }
    }//class TSDocManager
}//namespace
