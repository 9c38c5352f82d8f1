/*
 * Returns a path in the app's files folder for a bundled asset, copying the asset there when the
 * file is missing.
 */
using System.IO;
using Android.App;

namespace J5.Droid.Utilities
{
    public static class FileAccessHelper
    {
        //copies the bundled asset to the app's files folder on first start
        public static string GetLocalFilePath(string assetName, string fileName)
        {
            var path = Path.Combine(Application.Context.FilesDir.AbsolutePath, fileName);

            // An existing file is never overwritten, so later calls return the path without
            // copying.
            if (!File.Exists(path))
            {
                using (var asset = Application.Context.Assets.Open(assetName))
                using (var file = File.Create(path))
                {
                    asset.CopyTo(file);
                }
            }

            return path;
        }
    }
}
