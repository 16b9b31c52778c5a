/*
 * Holds an 8×8 grid of coloured stones for a match-three game, loaded from text, and runs each
 * swap. A move is tried on a copy of the grid and kept only if it forms at least one line of
 * three. The board then repeatedly drops stones down, tops columns up from a per-column reserve
 * and clears new lines until none remain. SelectAt is the entry point: the first call marks a
 * stone and lists its playable neighbours, and the second attempts the swap and adds its score.
 * Results leave through events, whose empty default handlers make raising them safe with no
 * subscriber.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TohleBudeUkol
{
    public class Board
    {
        /// <summary>
        /// Event emitted when score has changed (parameter is current score). 
        /// </summary>
        public event Action<int> OnScoreChanged = (e) => { };
        /// <summary>
        /// Every assignment raises OnScoreChanged with the new total.
        /// </summary>
        private int PlayerScore { get => playerScore; set { playerScore = value; OnScoreChanged(value); } }
        /// <summary>
        /// Event emitted when time has changed (parameter is current time string).
        /// </summary>
        public event Action<string> OnTimeChanged = (e) => { };
        /// <summary>
        /// Event emitted when board should rerender with parameters stonesData (stones), currentlySelected and possible next plays.
        /// </summary>

        public event Action<Stone[,], BoardCoords, List<BoardCoords>> OnBoardRender = (e, s, t) => { };

        /// <summary>
        /// Indexed [row, col] with row 0 at the top; cells cleared by a kept swap are null only
        /// until the refill loop in play finishes.
        /// </summary>
        private Stone[,] stonesData = new Stone[8,8];

        /// <summary>
        /// The first eight lines hold eight digits each, one per cell, each a StoneColor index ('2'
        /// becomes blue); up to eight further lines are the refill queues for columns 0 to 7. The
        /// closing render fires before MainWindow attaches its handlers.
        /// </summary>
        public Board(StreamReader reader)
        {
            nextPossiblePlays = new List<BoardCoords>();
            for(int i = 0; i < 8; i++)
            {
                var line = reader.ReadLine();
                for (int j = 0; j < 8; j++)
                {
                    var stone = new Stone();
                    // A grid line shorter than eight characters, or a non-digit, throws here.
                    stone.Color = (StoneColor)int.Parse(line[j].ToString());
                    stonesData[i, j] = stone;
                }
            }
            var stones = new List<Stone>[8];
            for (int i = 0; i < 8; i++)
            {
                stones[i] = new List<Stone>();
                var line = reader.ReadLine();

                // A missing reserve line leaves that column's queue empty instead of failing.
                if (line != null)
                {
                    foreach (var character in line)
                    {
                        var stone = new Stone();
                        stone.Color = (StoneColor)int.Parse(character.ToString());
                        stones[i].Add(stone);
                    }
                }
            }
            stoneReserve = new StonesReserve(stones);
            this.render();
        }

        /// <summary>
        /// Selects stone at given location
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        public void SelectAt(int row, int col)
        {
            var selected = new BoardCoords(row, col);
            // Clicks alternate: with nothing selected this cell becomes the selection; otherwise
            // it is the swap target, and the selection is dropped whether or not the swap scored.
            if (currentlySelected == null)
            {
                currentlySelected = selected;
                nextPossiblePlays.Clear();
                // Neighbours are tried in enum order; off-board ones fail inside canPlay, so only
                // scoring swaps are listed.
                var values = Enum.GetValues(typeof(Direction)).Cast<Direction>();
                foreach (var direction in values)
                {
                    var nextPos = selected.Shift(direction);
                    if (canPlay(selected, nextPos))
                        nextPossiblePlays.Add(nextPos);
                }
            } else
            {
                // Any target reaches play, which answers 0 for cells that are not adjacent.
                var score = play(currentlySelected, selected);
                if (score > 0)
                {
                    PlayerScore += score;
                }
                // nextPossiblePlays keeps its entries, but the window draws them only while a
                // selection exists.
                currentlySelected = null;
            }
            render();
        }

        private List<BoardCoords> nextPossiblePlays;
        private BoardCoords currentlySelected;
        private int playerScore;

        /// <summary>
        /// Tries to swap stones if conditions for win are met
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private int play(BoardCoords from, BoardCoords to)
        {
            // Exactly one axis must differ by one: (3,4) to (4,4) passes, the diagonal (3,4) to
            // (4,5) fails.
            if (Math.Abs(from.Row - to.Row) == 1 && Math.Abs(from.Col - to.Col) == 0
                || (Math.Abs(from.Row - to.Row) == 0 && Math.Abs(from.Col - to.Col) == 1))
            {
                // Array.Clone copies references only, so cells nulled in the copy leave stonesData
                // intact when the swap is rejected.
                var clone = (Stone[,])stonesData.Clone();
                swap(clone, from, to);
                var result = evaluateSleds(clone);
                if (result > 0)
                {
                    stonesData = clone;
                    var newResult = 0;
                    // Each pass drops stones into gaps and clears any lines the drop formed, until
                    // a pass clears nothing; the returned score is the swap's own.
                    do
                    {
                        fillinEmpty();
                        newResult = evaluateSleds(stonesData);
                    } while (newResult > 0);
                    return result;
                }
                else
                    return result;
            }
            return 0;
        }

        /// <summary>
        /// Tries to play from selected stone.
        /// </summary>
        /// <param name="from"></param>
        /// <returns></returns>
        private BoardCoords canPlay(BoardCoords from)
        {
            // Gives the first neighbour in enum order whose swap scores, or null.
            var values = Enum.GetValues(typeof(Direction)).Cast<Direction>();
            foreach (var direction in values)
            {
                var nextPos = from.Shift(direction);
                if (canPlay(from, nextPos))
                    return nextPos;
            }
            return null;
        }

        /// <summary>
        /// Validates the play attempt.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        private bool canPlay(BoardCoords from, BoardCoords to)
        {
            // Swapping with an off-board cell such as row -1 indexes outside the array; that
            // exception means "not playable".
            try
            {
                var clone = (Stone[,])stonesData.Clone();
                swap(clone, from, to);
                var result = evaluateSleds(clone);
                return result > 0;
            }
            catch (IndexOutOfRangeException) { return false; }
        }

        /// <summary>
        /// Finds next best play. Returns true if found, otherwise false.
        /// </summary>
        /// <param name="from">Output stone from.</param>
        /// <param name="to">Output stone to.</param>
        /// <returns></returns>
        public bool FindNextBest(out BoardCoords from, out BoardCoords to)
        {
            // Scans row by row from the top-left and stops at the first stone with any scoring
            // swap, so the first found is returned, not the highest scoring.
            for(int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    var fromCoords = new BoardCoords(i, j);
                    var toCoords = canPlay(fromCoords);
                    if (toCoords != null)
                    {
                        from = fromCoords;
                        to = toCoords;
                        return true;
                    }
                }
            }
            from = null;
            to = null;
            return false;
        }

        /// <summary>
        /// Goes through current stones and calculates sleds in them.
        /// </summary>
        /// <param name="stones"></param>
        /// <returns></returns>
        private int evaluateSleds(Stone[,] stones)
        {
            int gameScore = 0;
            var visited = new List<BoardCoords>();
            // Each cell is tested as the middle of a line, with its up and left neighbours against
            // the opposite ones. Every matching middle adds 3, so four equal stones in a row have
            // two middles and score 6.
            for(int row = 0; row < 8; row++)
            {
                for(int col = 0; col < 8; col++)
                {
                    var coords = new BoardCoords(row, col);
                    var currentStone = getStoneAt(coords, stones);
                    var toExplore = new List<Direction>();
                    toExplore.Add(Direction.up);
                    toExplore.Add(Direction.left);

                    foreach(var direction in toExplore)
                    {
                        var sideCoord = coords.Shift(direction);
                        var sideStone = getStoneAt(sideCoord, stones);
                        // getStoneAt returns null off the board, so edge cells fail this test
                        // instead of throwing.
                        if (sideStone != null && sideStone.Color == currentStone.Color)
                        {
                            var otherSideCoord = coords.Shift(DirectionUtil.GetOpposite(direction));
                            var otherSideStone = getStoneAt(otherSideCoord, stones);
                            if (otherSideStone != null && otherSideStone.Color == currentStone.Color)
                            {
                                gameScore += 3;

                                // Cells are cleared only after the whole scan, so overlapping
                                // lines such as a cross still count every triple.
                                visited.AddIfNotContains(coords);
                                visited.AddIfNotContains(sideCoord);
                                visited.AddIfNotContains(otherSideCoord);
                            }
                        }
                    }
                }
            }

            // Beware of mutating the stones!!
            foreach (var v in visited)
            {
                stones[v.Row, v.Col] = null;
            }

            return gameScore;
        }

        /// <summary>
        /// Fills empty spots after a successful play with new stones.
        /// </summary>
        private void fillinEmpty()
        {
            // Works from the bottom row up; an empty cell takes the nearest stone above it in its
            // column, and the gap this leaves is handled when k reaches that row. With rows 6 and
            // 7 cleared, row 7 takes row 5's stone.
            for (int k = 7; k > -1; k--)
            {
                for(int i = 0; i < 8; i++)
                {
                    var coords = new BoardCoords(k,i);
                    if (getStoneAt(coords, stonesData) == null)
                    {
                        var done = false;
                        // j = 0 is the empty cell itself; j stops at k, so k - j never drops below
                        // row 0.
                        for(int j = 0; (j < k + 1) && !done; j++)
                        {
                            var stoneToDown = coords.Up(j);
                            if (getStoneAt(stoneToDown, stonesData) != null)
                            {
                                stonesData[k, i] = stonesData[k - j, i];
                                stonesData[k - j, i] = null;
                                done = true;
                            }
                        }
                        // Nothing is left above, so the column's reserve supplies the stone.
                        if (!done)
                        {
                            // No more stones
                            stonesData[k, i] = stoneReserve.GetStoneFor(i);
                        }
                    }
                }
            }
        }

        private StonesReserve stoneReserve;

        /// <summary>
        /// Gets a stone at given row and col.
        /// </summary>
        /// <param name="coords"></param>
        /// <param name="stones"></param>
        /// <returns></returns>
        public static Stone getStoneAt(BoardCoords coords, Stone[,] stones)
            => getStoneAt(coords.Row, coords.Col, stones);
        /// <summary>
        /// Gets a stone at given row and col.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="stones"></param>
        /// <returns></returns>
        public static Stone getStoneAt(int row, int col, Stone[,] stones)
        {
            // Off-board coordinates give null rather than an exception, which evaluateSleds and
            // the window rely on.
            if (row < 0 || col < 0 || row > 7 || col > 7)
                return null;
            return stones[row, col];
        }

        /// <summary>
        /// Forces the rerender of the board.
        /// </summary>
        public void ForceRender()
        {
            render();
        }

        private void swap(Stone[,] stones, BoardCoords from, BoardCoords to)
        {
            var temp = stones[from.Row, from.Col];
            stones[from.Row, from.Col] = stones[to.Row, to.Col];
            stones[to.Row, to.Col] = temp;
        }

        /// <summary>
        /// Invokes the rendering event.
        /// </summary>
        private void render()
        {
            // Subscribers receive the live grid array, not a copy.
            OnBoardRender(stonesData, currentlySelected, nextPossiblePlays);
        }
    }
}
