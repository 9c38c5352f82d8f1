/*
 * Tells where a point lies in a stroke: its start, middle or end.
 */
namespace J5.ViewModels.CustomControls
{
    public enum PointType
    {
        Start,
        Mid,
        End
    }
}
