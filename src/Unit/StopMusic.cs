/*
 * Stops whatever the phone's media player is playing by stopping it, playing a bundled sound under
 * this app and stopping again, while a 33 ms dispatcher timer keeps calling the XNA
 * FrameworkDispatcher.Update that MediaPlayer needs under Silverlight. Stop is the entry point: it
 * starts the timer, runs the stop pass twice and stops the timer in a finally block.
 */
using System;
using System.Windows.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;

namespace PhoneMusicKiller.Unit
{
    public class StopMusic
    {
        private DispatcherTimer mTimer;

        private void InitTimer()
        {
            mTimer = new DispatcherTimer();
            mTimer.Interval = TimeSpan.FromMilliseconds(33);
            mTimer.Tick += mTimer_Tick;

            // Pumps XNA once right away, before the first tick 33 ms later.
            FrameworkDispatcher.Update();
        }

        void mTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                FrameworkDispatcher.Update();
            }
            catch
            {

            }
        }

        internal void StartTimer()
        {
            if (mTimer == null)
                InitTimer();
            mTimer.Start();
        }


        /// <summary>
        /// 关闭音乐
        /// </summary>
        internal void Stop()
        {
            // The timer must be running before any MediaPlayer call, and it is stopped again after
            // both stop passes, or when one of them throws.
            StartTimer();
            try
            {
                StopTheMusic();
                StopTheMusic();
            }
            finally
            {
                StopTimer();
            }
        }

        /// <summary>
        /// 关闭音乐播放条
        /// </summary>
        public void StopTheMusic()
        {
            MediaPlayer.Stop();
            Uri uri = new Uri("/Assets/Music/ResultsEarcon.mp3", UriKind.Relative);
            MediaPlayer.Play(Song.FromUri("关闭音乐", uri));
            MediaPlayer.Stop();
        }

        internal void StopTimer()
        {
            // Throws if StartTimer has never run, because mTimer is created lazily there.
            mTimer.Stop();
        }
    }
}
