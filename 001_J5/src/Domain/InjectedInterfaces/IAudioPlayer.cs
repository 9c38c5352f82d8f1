/*
 * Platform audio service: it speaks text or a word, plays MP3 files and signals when playback
 * ends.
 */
using System;
using J5.Model.SQLEntities;

namespace J5.InjectedInterfaces
{
    public interface IAudioPlayer
    {
        event EventHandler audioFinished;
        void Play(string text);
        void Play(W w);
        void PlayEng(string text);
        bool CanPlayMp3(string path);
        void PlayMp3(string path);
    }
}
