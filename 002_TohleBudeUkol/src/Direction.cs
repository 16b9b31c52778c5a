/*
 * Declaration order sets the order in which neighbours are tried for swaps.
 */
namespace TohleBudeUkol
{
    public enum Direction
    {
        up,
        down,
        left,
        right
    }
}
