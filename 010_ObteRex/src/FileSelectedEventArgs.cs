using System;

namespace ObteRex
{
    /// <summary>
    /// Carries the TAP file chosen in UIFactory's open dialog to TSDocManager.LoadTAPFile.
    /// </summary>
    public class FileSelectedEventArgs : EventArgs
    {
        private string _tapFilePath;

        public string TapFilePath
        {
            get { return _tapFilePath; }
            set { _tapFilePath = value; }
        }
    }

    public delegate void FileSelectedHandler(object sender, FileSelectedEventArgs e);
}
