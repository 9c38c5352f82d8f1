/*
 * Android audio for the shared code: text-to-speech in Japanese and US English, and MP3 playback
 * from app assets. Finished speech, speech errors, finished MP3 playback and speaking before the
 * engine is ready each raise audioFinished.
 */
using System;
using System.IO;
using System.Linq;
using Android.Media;
using Android.Speech.Tts;
using J5.InjectedInterfaces;
using J5.Model.SQLEntities;
using Java.Util;

namespace J5.Droid.InjectionClasses
{
    public class AudioPlayer : UtteranceProgressListener, IAudioPlayer
    {
        public event EventHandler audioFinished;

        readonly MainActivity activity;
        readonly TextToSpeech textToSpeech;
        MediaPlayer mediaPlayer;
        /// <summary>
        /// Set only from the status passed to OnInit; until a success status arrives, Speak does
        /// not speak.
        /// </summary>
        bool ready;

        public AudioPlayer(MainActivity activity)
        {
            this.activity = activity;
            textToSpeech = new TextToSpeech(activity, activity);
            textToSpeech.SetOnUtteranceProgressListener(this);
        }

        public void OnInit(OperationResult status)
        {
            ready = status == OperationResult.Success;
        }

        public void Play(string text)
        {
            Speak(text, Locale.Japan);
        }

        public void Play(W w)
        {
            // Speaks PRONUN when it is set, otherwise KjShow.
            Speak(string.IsNullOrEmpty(w.PRONUN) ? w.KjShow : w.PRONUN, Locale.Japan);
        }

        public void PlayEng(string text)
        {
            Speak(text, Locale.Us);
        }

        public bool CanPlayMp3(string path)
        {
            // Checks that the file name appears in the listing of its asset folder.
            return activity.Assets.List(Path.GetDirectoryName(path)).Contains(Path.GetFileName(path));
        }

        public void PlayMp3(string path)
        {
            // Any previous player is released first, so starting a new clip frees the old one.
            mediaPlayer?.Release();
            mediaPlayer = new MediaPlayer();
            mediaPlayer.Completion += (sender, e) => audioFinished?.Invoke(this, EventArgs.Empty);
            mediaPlayer.SetDataSource(activity.Assets.OpenFd(path));
            mediaPlayer.Prepare();
            mediaPlayer.Start();
        }

        void Speak(string text, Locale language)
        {
            if (!ready)
            {
                //no voice yet: let the caller go on as if it had been spoken
                audioFinished?.Invoke(this, EventArgs.Empty);
                return;
            }

            textToSpeech.SetLanguage(language);
            // Flush drops any queued or playing speech, and each call gets a new utterance ID,
            // which the progress callbacks report back.
            textToSpeech.Speak(text, QueueMode.Flush, null, Guid.NewGuid().ToString());
        }

        public override void OnStart(string utteranceId)
        {
        }

        public override void OnDone(string utteranceId)
        {
            audioFinished?.Invoke(this, EventArgs.Empty);
        }

        public override void OnError(string utteranceId)
        {
            audioFinished?.Invoke(this, EventArgs.Empty);
        }
    }
}
