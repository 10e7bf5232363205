/*
 * Corner bit flags, one bit each, where All (15) sets all four.
 */
namespace Plasmoid.Extensions
{
    public enum RectangleEdgeFilter
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        All = 15
    }
}
