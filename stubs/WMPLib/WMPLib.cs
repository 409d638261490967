// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer and the
// WMPLib interfaces it hands out), which only Windows has: only the members 010_ObteRex calls. It
// keeps the playlist, the play state and the position the caller sets; it plays nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace WMPLib
{
    public interface IWMPPlaylist
    {
        void clear();
    }

    public interface IWMPSettings
    {
        bool autoStart { get; set; }
    }

    public interface IWMPControls
    {
        void play();
        void pause();
        double currentPosition { get; set; }
    }
}

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlaylistChangeEvent
    {
    }

    public delegate void _WMPOCXEvents_PlaylistChangeEventHandler(object sender, _WMPOCXEvents_PlaylistChangeEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly List<string> playlist = new List<string>();
        private readonly Player player;
        private string url = "";

        public AxWindowsMediaPlayer()
        {
            player = new Player(this);
        }

        public event _WMPOCXEvents_PlaylistChangeEventHandler PlaylistChange;

        /// <summary>Setting it replaces the playlist with that one item ("" empties it).</summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? "";
                playlist.Clear();
                if (url != "")
                    playlist.Add(url);
                player.Stop();
                OnPlaylistChange();
                if (player.autoStart)
                    player.play();
            }
        }

        public WMPLib.IWMPPlaylist currentPlaylist { get { return player; } }
        public WMPLib.IWMPSettings settings { get { return player; } }
        public WMPLib.IWMPControls Ctlcontrols { get { return player; } }

        public void BeginInit() { }
        public void EndInit() { }

        private void OnPlaylistChange()
        {
            _WMPOCXEvents_PlaylistChangeEventHandler handler = PlaylistChange;
            if (handler != null)
                handler(this, new _WMPOCXEvents_PlaylistChangeEvent());
        }

        private class Player : WMPLib.IWMPPlaylist, WMPLib.IWMPSettings, WMPLib.IWMPControls
        {
            private readonly AxWindowsMediaPlayer owner;
            private bool playing;

            public Player(AxWindowsMediaPlayer owner)
            {
                this.owner = owner;
                autoStart = true;
            }

            public bool autoStart { get; set; }
            public double currentPosition { get; set; }

            public void clear()
            {
                owner.playlist.Clear();
                owner.url = "";
                Stop();
                owner.OnPlaylistChange();
            }

            public void play()
            {
                // Only sets a flag: nothing plays and currentPosition never advances, unlike
                // Windows Media Player.
                playing = owner.playlist.Count > 0;
            }

            public void pause()
            {
                playing = false;
            }

            public void Stop()
            {
                playing = false;
                currentPosition = 0;
            }
        }
    }
}
