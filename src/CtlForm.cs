/*
 * A borderless, topmost playback bar that drives the player reached through Program.Tvform: play,
 * pause, seek and volume. A WinForms timer polls the player on each tick. It moves the time bar
 * and copies the player's volume onto the volume bar, while mouse handlers write user changes
 * back. _press keeps that polling from overwriting a bar the user is dragging. tempVolume marks
 * the muted state and holds the volume to restore. Moving the pointer off the form hides it.
 */
using System;
using System.Windows.Forms;
using BelviTro.ctl;

namespace BelviTro
{
    public partial class CtlForm : Form
    {
        /// <summary>
        /// Set on MouseDown of either bar and cleared on MouseUp, so ticks leave the bars alone
        /// during a drag.
        /// </summary>
        private bool _press;
        /// <summary>
        /// True when the last tick saw the play time equal a nonzero duration; the play button then
        /// takes a different resume path.
        /// </summary>
        private bool _playEnd;
        /// <summary>
        /// Tracks whether the pointer is over the volume button, so volume changes keep its hover
        /// border.
        /// </summary>
        private bool _inVolumeBtn;
        private int tempVolume = -1;//静音之前的音量,-1不保存

        public CtlForm()
        {
            InitializeComponent();

        }

        private void CtlForm_MouseLeave(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Values below 6 mean the bar sits at its designer minimum of 5, which this form treats as
        /// muted and shows with the muted icon. Anything higher ends the mute by clearing
        /// tempVolume.
        /// </summary>
        public void SetVolume(int volume)
        {
            bar_volume.Value = volume;
            Program.Tvform.GetPlayer().SetVolume(volume);
            if (volume < 6)
            {
                b_volume.BackgroundImage = Properties.Resources.audio1;
            }
            else
            {
                tempVolume = -1;
                if (!_inVolumeBtn)
                {
                    b_volume.BorderStyle = BorderStyle.None;
                }
                b_volume.BackgroundImage = Properties.Resources.audio_24;
            }
        }

        /// <summary>
        /// time is a bar position from 0 to 100: a duration of 360000 and a time of 25 seek to
        /// 360000 * 25 / 100 = 90000. Network TV is skipped.
        /// </summary>
        public void SetPlayTime(long time)
        {
            if (Program.Tvform.IsNetTv())
            {
                return;
            }
            var duration = Program.Tvform.GetPlayer().GetDuration();

            Program.Tvform.GetPlayer().SetPlayTime(duration * time / 100);
        }


        private void bar_time_MouseUp(object sender, MouseEventArgs e)
        {
            SetPlayTime(bar_time.Value);
            _press = false;
        }

        private void bar_volume_MouseUp(object sender, MouseEventArgs e)
        {
            SetVolume(bar_volume.Value);
            _press = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_press)
                return;

            if (!Program.Tvform.IsPlaying())
                return;

            // While muted, tempVolume holds the volume to restore, so the bar is not re-synced
            // from the player.
            if (tempVolume == -1)
            {
                var volume = Program.Tvform.GetPlayer().GetVolume();
                SetVolume(volume);
            }

            if (Program.Tvform.IsNetTv())
            {
                bar_time.Enabled = false;
                bar_time.Value = 0;
                return;
            }
            bar_time.Enabled = true;
            double totalTime = Program.Tvform.GetPlayer().GetDuration();
            double playTime = Program.Tvform.GetPlayer().GetPlayTime();
            // Position as a percentage: 90 of 360 gives 25. Without a duration yet it is 0.
            var position = totalTime > 0 ? (int)((playTime / totalTime) * 100) : 0;
            bar_time.Value = position;

            // Exact equality of the two readings marks the end of playback.
            if (playTime == totalTime && totalTime > 0)
            {
                _playEnd = true;
            }
            else
            {
                _playEnd = false;
            }

        }

        private void bar_time_MouseDown(object sender, MouseEventArgs e)
        {
            _press = true;
        }

        private void bar_volume_MouseDown(object sender, MouseEventArgs e)
        {
            _press = true;

        }

        /// <summary>
        /// Re-enables the pause button that b_stop_Click disabled. At the end of playback, resuming
        /// goes through Program.Tvform rather than the player directly.
        /// </summary>
        private void b_play_Click(object sender, EventArgs e)
        {
            b_stop.BorderStyle = BorderStyle.None;
            b_stop.Enabled = true;
            if (_playEnd)
            {
                Program.Tvform.ContinuePlay();
            }
            else
            {
                Program.Tvform.GetPlayer().ContinuePlay();
            }


        }

        /// <summary>
        /// The disabled button with a sunken border shows the paused state until play is pressed.
        /// </summary>
        private void b_stop_Click(object sender, EventArgs e)
        {
            b_stop.BorderStyle = BorderStyle.Fixed3D;
            b_stop.Enabled = false;
            Program.Tvform.GetPlayer().Pause();
        }

        private void button_MouseHover(object sender, EventArgs e)
        {
            var button = (PictureBox)sender;
            button.BorderStyle = BorderStyle.FixedSingle;
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            var button = (PictureBox)sender;
            button.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Toggles mute. Muting saves the bar value in tempVolume and drops it to 5, and unmuting
        /// restores it, for example 40, then 5, then 40 again. SetVolume also clears tempVolume
        /// once the value is 6 or more.
        /// </summary>
        private void b_volume_Click(object sender, EventArgs e)
        {
            _press = true;
            if (bar_volume.Value < 6)
            {
                b_volume.BackgroundImage = Properties.Resources.audio_24;
                b_volume.BorderStyle = _inVolumeBtn ? BorderStyle.FixedSingle : BorderStyle.None;
                // With no saved volume (the bar was dragged to its minimum) it stays at the minimum.
                bar_volume.Value = Math.Max(tempVolume, bar_volume.Minimum);
                SetVolume(bar_volume.Value);
                tempVolume = -1;
            }
            else
            {
                tempVolume = bar_volume.Value;
                bar_volume.Value = 5;
                b_volume.BackgroundImage = Properties.Resources.audio1;
                b_volume.BorderStyle = BorderStyle.Fixed3D;
                SetVolume(bar_volume.Value);
            }
            _press = false;
        }



        /// <summary>
        /// While muted, the sunken border set on mute is kept, so hover and leave only record the
        /// pointer.
        /// </summary>
        private void b_volume_MouseHover(object sender, EventArgs e)
        {
            _inVolumeBtn = true;

            if (tempVolume != -1)
            {
                return;
            }

            b_volume.BorderStyle = BorderStyle.FixedSingle;
        }

        private void b_volume_MouseLeave(object sender, EventArgs e)
        {
            _inVolumeBtn = false;
            if (tempVolume != -1)
            {
                return;
            }

            b_volume.BorderStyle = BorderStyle.None;
        }
    }
}
