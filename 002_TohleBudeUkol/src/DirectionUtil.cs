namespace TohleBudeUkol
{
    class DirectionUtil
    {
        /// <summary>
        /// Returns opposite direction of a given one.
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static Direction GetOpposite(Direction direction)
        {
            // An unlisted value maps to up.
            switch(direction)
            {
                case Direction.up: return Direction.down;
                case Direction.down: return Direction.up;
                case Direction.left: return Direction.right;
                case Direction.right: return Direction.left;
            }
            return Direction.up;
        }
    }
}
