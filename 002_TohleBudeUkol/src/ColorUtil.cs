/*
 * Maps each StoneColor to the WPF colour that fills its ellipse; values outside the six named
 * ones, such as a digit 6 to 9 from the board file, come out black.
 */
using System.Windows.Media;

namespace TohleBudeUkol
{
    public class ColorUtil
    {
        /// <summary>
        /// Returns the real color for a given stone color.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static System.Windows.Media.Color GetRealColor(StoneColor color)
        {
            switch(color)
            {
                case StoneColor.blue: return System.Windows.Media.Colors.Blue;
                case StoneColor.green: return System.Windows.Media.Colors.Green;
                case StoneColor.purple: return System.Windows.Media.Colors.Purple;
                case StoneColor.red: return System.Windows.Media.Colors.Red;
                case StoneColor.white: return System.Windows.Media.Colors.White;
                case StoneColor.yellow: return System.Windows.Media.Colors.Yellow;
            }
            return System.Windows.Media.Colors.Black;
        }
    }
}
