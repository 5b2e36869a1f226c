// Stand-in for the VLCLib player control (not served by any registry): a panel that hands playing
// on to the system's libvlc (Debian's libvlc-dev, vlc-plugin-base, vlc-plugin-video-output),
// drawing into this control's X window. Times are in seconds.
// Windows paints the video through a sibling control created with WS_EX_TRANSPARENT (the form's
// overlay), while X clips the video under it: such controls are redirected off screen with the
// X Composite extension, so that they still take the mouse and the video shows.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VLCLib
{
    public class UPlayer : Panel
    {
        private IntPtr _instance;
        private IntPtr _player;

        public bool InitPlayer()
        {
            try
            {
                _instance = libvlc_new(0, null);
                if (_instance == IntPtr.Zero)
                {
                    return false;
                }
                _player = libvlc_media_player_new(_instance);
                libvlc_media_player_set_xwindow(_player, (uint)Handle.ToInt64());
                RedirectTransparentControls();
                return true;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// The X connection stays open: a redirection lasts as long as the connection that asked for it.
        /// </summary>
        private void RedirectTransparentControls()
        {
            Form form = FindForm();
            IntPtr display = form == null ? IntPtr.Zero : XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
            {
                return;
            }
            PropertyInfo createParams = typeof(Control).GetProperty("CreateParams", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (Control control in form.Controls)
            {
                if ((((CreateParams)createParams.GetValue(control, null)).ExStyle & WsExTransparent) != 0)
                {
                    IntPtr root, parent, children;
                    int count;
                    XQueryTree(display, control.Handle, out root, out parent, out children, out count);
                    XCompositeRedirectWindow(display, parent, CompositeRedirectManual);
                }
            }
            XFlush(display);
        }

        public bool Inited()
        {
            return _player != IntPtr.Zero;
        }

        public void Play(string url)
        {
            IntPtr media = File.Exists(url) ? libvlc_media_new_path(_instance, url) : libvlc_media_new_location(_instance, url);
            libvlc_media_player_set_media(_player, media);
            libvlc_media_release(media);
            libvlc_media_player_play(_player);
        }

        public void Pause()
        {
            libvlc_media_player_set_pause(_player, 1);
        }

        public void ContinuePlay()
        {
            libvlc_media_player_set_pause(_player, 0);
        }

        public int GetVolume()
        {
            return libvlc_audio_get_volume(_player);
        }

        public void SetVolume(int volume)
        {
            libvlc_audio_set_volume(_player, volume);
        }

        public double GetDuration()
        {
            return libvlc_media_player_get_length(_player) / 1000.0;
        }

        public double GetPlayTime()
        {
            return libvlc_media_player_get_time(_player) / 1000.0;
        }

        public void SetPlayTime(double time)
        {
            libvlc_media_player_set_time(_player, (long)(time * 1000));
        }

        private const int WsExTransparent = 0x20;
        private const int CompositeRedirectManual = 1;

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

        [DllImport("libX11.so.6")]
        private static extern int XFlush(IntPtr display);

        [DllImport("libXcomposite.so.1")]
        private static extern void XCompositeRedirectWindow(IntPtr display, IntPtr window, int update);

        [DllImport("libvlc")]
        private static extern IntPtr libvlc_new(int argc, string[] argv);

        [DllImport("libvlc")]
        private static extern IntPtr libvlc_media_player_new(IntPtr instance);

        [DllImport("libvlc")]
        private static extern void libvlc_media_player_set_xwindow(IntPtr player, uint drawable);

        [DllImport("libvlc")]
        private static extern IntPtr libvlc_media_new_path(IntPtr instance, string path);

        [DllImport("libvlc")]
        private static extern IntPtr libvlc_media_new_location(IntPtr instance, string location);

        [DllImport("libvlc")]
        private static extern void libvlc_media_player_set_media(IntPtr player, IntPtr media);

        [DllImport("libvlc")]
        private static extern void libvlc_media_release(IntPtr media);

        [DllImport("libvlc")]
        private static extern int libvlc_media_player_play(IntPtr player);

        [DllImport("libvlc")]
        private static extern void libvlc_media_player_set_pause(IntPtr player, int pause);

        [DllImport("libvlc")]
        private static extern int libvlc_audio_get_volume(IntPtr player);

        [DllImport("libvlc")]
        private static extern int libvlc_audio_set_volume(IntPtr player, int volume);

        [DllImport("libvlc")]
        private static extern long libvlc_media_player_get_length(IntPtr player);

        [DllImport("libvlc")]
        private static extern long libvlc_media_player_get_time(IntPtr player);

        [DllImport("libvlc")]
        private static extern void libvlc_media_player_set_time(IntPtr player, long time);
    }
}
