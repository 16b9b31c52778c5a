/*
 * Tests Board by feeding it a grid written as text, clicking cells through SelectAt and checking
 * the view captured from its render and score events. load builds each board from the lines joined
 * by newlines and hooks both events into the fields here. It then calls ForceRender, so stones,
 * selected and plays already hold a view before the first click. rows turns the captured stones
 * back into digit strings, so a result can be compared line by line with the input.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TohleBudeUkol;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives Board as MainWindow does: SelectAt for each click, the view kept from OnBoardRender
    /// and OnScoreChanged.
    /// </summary>
    public class BoardTests
    {
        /// <summary>
        /// Eight grid rows of colour digits come first, and the lines after them supply the stones
        /// that refill cleared cells, as the refill tests show.
        /// </summary>
        private static readonly string[] game = { "01201201", "12012012", "53453453", "34534534",
            "12012212", "20120120", "34534534", "45345345", "4", "5", "3", "0", "1234", "0", "1", "2" };

        private Stone[,] stones;
        private BoardCoords selected;
        private string plays;
        /// <summary>
        /// Holds every OnScoreChanged value in order, so an empty list means no score event fired.
        /// </summary>
        private List<int> scores = new List<int>();

        private Board load(params string[] lines)
        {
            var board = new Board(new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(string.Join("\n", lines)))));
            board.OnScoreChanged += (score) => scores.Add(score);
            board.OnBoardRender += (stonesData, currentlySelected, possiblePlays) =>
            {
                stones = stonesData;
                selected = currentlySelected;
                plays = string.Join(" ", possiblePlays.Select(p => p.Row + "," + p.Col));
            };
            board.ForceRender();
            return board;
        }

        private string[] rows()
            => Enumerable.Range(0, 8).Select(row => string.Concat(Enumerable.Range(0, 8).Select(col => (int)stones[row, col].Color))).ToArray();

        [Fact]
        public void WinningSwapScoresClearsDropsAndRefills()
        {
            var board = load(game);
            board.SelectAt(4, 6);
            Assert.Equal((4, 6), (selected.Row, selected.Col));
            // Swap partners are listed as "row,col" pairs separated by spaces.
            Assert.Equal("5,6 4,7", plays);

            board.SelectAt(5, 6);
            // A completed swap clears the selection.
            Assert.Null(selected);
            Assert.Equal(new[] { 6 }, scores);
            Assert.Equal(new[] { "01201012", "12011201", "53452012", "34533453",
                "12014534", "20120110", "34534534", "45345345" }, rows());
        }

        [Fact]
        public void SwapWithoutLineOrNotNextToSelectionChangesNothing()
        {
            var board = load(game);
            var before = rows();
            board.SelectAt(4, 6);
            // (4,4) is not next to (4,6), so this click drops the selection without swapping.
            board.SelectAt(4, 4);
            Assert.Null(selected);
            board.SelectAt(0, 0);
            board.SelectAt(0, 1);
            Assert.Null(selected);
            Assert.Equal(before, rows());
            Assert.Empty(scores);
        }

        [Fact]
        public void LineFormedByDroppedStonesIsClearedToo()
        {
            // The shared static grid is cloned so that these edits cannot leak into other tests.
            var lines = (string[])game.Clone();
            lines[1] = "12012212";
            lines[13] = "2534";
            var board = load(lines);
            board.SelectAt(4, 6);
            board.SelectAt(5, 6);
            Assert.Equal(new[] { "01201412", "12011301", "53452512", "34533453",
                "12014534", "20120110", "34534534", "45345345" }, rows());
        }

        [Fact]
        public void ReserveReplaysFromItsStartWhenUsedUp()
        {
            var board = load("11201201", "12012012", "51453453", "34534534",
                "12012012", "20120120", "34534534", "45345345", "23");
            // Swapping 5 and 1 puts three 1s in column 0, rows 0 to 2. The reserve "23" holds only
            // two stones, so the third refill starts it over, and column 0 becomes 2, 3, 2.
            board.SelectAt(2, 0);
            board.SelectAt(2, 1);
            Assert.Equal(new[] { "21201201", "32012012", "25453453" }, rows().Take(3));
        }

        [Fact]
        public void StoneOnTheEdgeIsOfferedNoSwapOffTheBoard()
        {
            var board = load(game);
            board.SelectAt(4, 7);
            // The right-hand neighbour would be off the board, so it is not listed.
            Assert.Equal("4,6", plays);
        }
    }
}
