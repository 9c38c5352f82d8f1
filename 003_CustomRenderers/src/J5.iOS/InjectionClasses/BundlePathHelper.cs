/*
 * Joins the main app bundle's folder path with a file name to locate a bundled file.
 */
using System.IO;
using Foundation;
using J5.InjectedInterfaces;

namespace J5.iOS.InjectionClasses
{
    public class BundlePathHelper : IBundlePathHelper
    {
        public string GetHintImagePath(string fileName)
        {
            return Path.Combine(NSBundle.MainBundle.BundlePath, fileName);
        }
    }
}
