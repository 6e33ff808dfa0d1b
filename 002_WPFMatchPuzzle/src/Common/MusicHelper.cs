/*
 * Loops the background music with one shared, lazily created instance. StartPlayMusic opens
 * bgmusic.mp3 from the Resource folder under the startup path and starts it. On each MediaEnded
 * event the handler rewinds the player and plays it again.
 */
using System;
using System.Windows.Media;

namespace WPF_MatchPuzzle.Common
{
    public class MusicHelper
    {
        static MusicHelper instance;
        public static MusicHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MusicHelper();
                }
                return instance;
            }
        }
        public void StartPlayMusic()
        {
            // Each call builds a new player and subscribes the loop handler to that player only.
            mediaPlayer = new MediaPlayer();
            this.mediaPlayer.Open(new Uri(
                string.Format("{0}Resource\\bgmusic.mp3", WPF_MatchPuzzle.Common.Consts.AppStartupPath)
                , UriKind.Absolute));
            mediaPlayer.Play();
            mediaPlayer.MediaEnded += mediaPlayer_MediaEnded;
        }
        MediaPlayer mediaPlayer;

        void mediaPlayer_MediaEnded(object sender, EventArgs e)
        {
            // The rewind to zero comes before Play so that each pass restarts from the beginning
            // of the track.
            this.mediaPlayer.Position = TimeSpan.Zero;
            this.mediaPlayer.Play();
        }
    }
}
