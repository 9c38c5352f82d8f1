/*
 * A mutable x, y pair used for sentence picker button positions.
 */
namespace J5.Views.CustomControls
{
    public class ButtonLocation
    {
        public double X;
        public double Y;

        public ButtonLocation(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
