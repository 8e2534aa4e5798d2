// Stand-in for XNA's media player: it prints what it plays, and plays no sound.
using System;
using System.IO;

namespace Microsoft.Xna.Framework
{
    public static class FrameworkDispatcher
    {
        internal static bool Updated;

        public static void Update()
        {
            Updated = true;
        }
    }
}

namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState
    {
        Stopped,
        Playing
    }

    public sealed class Song
    {
        internal Uri Uri;

        public string Name { get; private set; }

        public static Song FromUri(string name, Uri uri)
        {
            return new Song { Name = name, Uri = uri };
        }
    }

    public static class MediaPlayer
    {
        private static Song activeSong;

        public static MediaState State { get; private set; }

        /// <summary>
        /// This only checks that the file opens and prints the name. No sound plays, so State stays
        /// Playing until Stop.
        /// </summary>
        public static void Play(Song song)
        {
            CheckDispatcher();
            File.OpenRead(Path.Combine(AppContext.BaseDirectory, song.Uri.OriginalString.TrimStart('/'))).Dispose();
            activeSong = song;
            State = MediaState.Playing;
            Console.WriteLine("[Player] playing " + song.Name);
        }

        public static void Stop()
        {
            CheckDispatcher();
            State = MediaState.Stopped;
            Console.WriteLine("[Player] stopped" + (activeSong == null ? "" : " " + activeSong.Name));
        }

        private static void CheckDispatcher()
        {
            if (!FrameworkDispatcher.Updated)
                throw new InvalidOperationException("FrameworkDispatcher.Update has not been called.");
        }
    }
}
