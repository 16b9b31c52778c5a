/*
 * Row and column pairs with helpers that return new shifted positions, row growing downward;
 * Equals is not overridden, so List.Contains compares instances, not values.
 */
namespace TohleBudeUkol
{
    public class BoardCoords
    {
        public int Row { get; set; }
        public int Col { get; set; }

        public BoardCoords(int row, int col)
        {
            Row = row;
            Col = col;
        }

        /// <summary>
        /// Each helper returns a new instance: from (3,4), Up(1) gives (2,4), Left(1) gives (3,5)
        /// and Right(1) gives (3,3).
        /// </summary>
        public BoardCoords Up(int offset)
            => new BoardCoords(Row - offset, Col);
        public BoardCoords Down(int offset)
            => new BoardCoords(Row + offset, Col);
        public BoardCoords Left(int offset)
            => new BoardCoords(Row, Col + offset);
        public BoardCoords Right(int offset)
            => new BoardCoords(Row, Col - offset);

        /// <summary>
        /// Shifts current position in given direction by given offset.
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public BoardCoords Shift(Direction direction, int offset)
        {
            switch (direction)
            {
                case Direction.up: return Up(offset);
                case Direction.down: return Down(offset);
                case Direction.left: return Left(offset);
                case Direction.right: return Right(offset);
            }
            // Reached only for a value outside the four named directions; the shared (-1,-1) lies
            // off the board.
            return invalid;
        }

        /// <summary>
        /// Shift in given direction by 1.
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public BoardCoords Shift(Direction direction)
            => Shift(direction, 1);

        private static BoardCoords invalid = new BoardCoords(-1, -1);
    }
}
