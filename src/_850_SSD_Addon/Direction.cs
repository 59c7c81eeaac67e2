/*
 * Seven directions or placements, valued 0 to 6 in declared order.
 */
namespace WorkspaceAddin._850_SSD_Addon
{
    public enum Direction
    {
        Up,
        Down,
        Left,
        Right,
        Inner,
        Grounded,
        PWT
    };
}
