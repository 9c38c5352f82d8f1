/*
 * Integer layout resource IDs for Tabbar and Toolbar, held in nested partial classes.
 */
namespace J5.Droid
{
    public partial class Resource
    {
        public partial class Layout
        {
            public const int Tabbar = 0x7f0c0001;
            public const int Toolbar = 0x7f0c0002;
        }
    }
}
