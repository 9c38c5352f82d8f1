using J5.InjectedInterfaces;

namespace J5.Droid.InjectionClasses
{
    public class BundlePathHelper : IBundlePathHelper
    {
        //Android finds bundled images by their resource name
        public string GetHintImagePath(string fileName)
        {
            return fileName;
        }
    }
}
