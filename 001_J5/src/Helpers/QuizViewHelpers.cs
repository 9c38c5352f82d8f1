using J5.Model.SQLEntities;

namespace J5.Helpers
{
    public static class QuizViewHelpers
    {
        public static void PlayWordAudio(W w)
        {
            var strArr = string.IsNullOrEmpty(w.AudioFile) ? new string[0] : w.AudioFile.Split('|');
            var path = strArr.Length == 2 ? "Lvl" + strArr[0] + "/" + strArr[1] + "_" + (DB.Settings.VOICEGENDER == 0 ? "M" : "F") + ".mp3" : null;

            if (path != null && App.AudioPlayer.CanPlayMp3(path))
                App.AudioPlayer.PlayMp3(path);
            else
                App.AudioPlayer.Play(w);
        }
    }
}
