/*
 * StoneColor order matches the board file's digits, 0 red through 5 purple.
 */
namespace TohleBudeUkol
{
    public enum StoneColor
    {
        red,
        green,
        blue,
        white,
        yellow,
        purple
    }

    public class Stone
    {
        /// <summary>
        /// Cell size in pixels, used both for drawing and for turning clicks into cells.
        /// </summary>
        public const int DEFAULT_STONE_SIZE = 50;

        public StoneColor Color { get; set; }
    }
}
