/*
 * iOS audio for the shared code: speech in Japanese or US English through one shared synthesizer,
 * and MP3 playback from the app bundle. Finished speech and finished MP3 playback both raise
 * audioFinished, and so does an MP3 that cannot be opened.
 */
using System;
using System.IO;
using AVFoundation;
using Foundation;
using J5.InjectedInterfaces;
using J5.Model.SQLEntities;

namespace J5.iOS.InjectionClasses
{
    public class AudioPlayer : IAudioPlayer
    {
        public event EventHandler audioFinished;

        private readonly AVSpeechSynthesizer speechSynthesizer = new AVSpeechSynthesizer();
        private AVAudioPlayer player;

        public AudioPlayer()
        {
            speechSynthesizer.DidFinishSpeechUtterance += (sender, e) => audioFinished?.Invoke(this, EventArgs.Empty);
        }

        public void Play(string text)
        {
            Speak(text, "ja-JP");
        }

        public void Play(W w)
        {
            // Speaks w.KShow, not any separate pronunciation field.
            Play(w.KShow);
        }

        public void PlayEng(string text)
        {
            Speak(text, "en-US");
        }

        public bool CanPlayMp3(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(Path.Combine(NSBundle.MainBundle.BundlePath, path));
        }

        public void PlayMp3(string path)
        {
            // Keeping the player in a field holds a reference to it while it plays; each call
            // replaces the previous player.
            player = AVAudioPlayer.FromUrl(NSUrl.FromFilename(Path.Combine(NSBundle.MainBundle.BundlePath, path)));
            // When FromUrl gives no player, raising audioFinished lets a waiting caller carry on.
            if (player == null)
            {
                audioFinished?.Invoke(this, EventArgs.Empty);
                return;
            }

            player.FinishedPlaying += (sender, e) => audioFinished?.Invoke(this, EventArgs.Empty);
            player.Play();
        }

        private void Speak(string text, string language)
        {
            speechSynthesizer.SpeakUtterance(new AVSpeechUtterance(text) { Voice = AVSpeechSynthesisVoice.FromLanguage(language) });
        }
    }
}
