/*
 * Asks for a board file at start-up, builds a Board from it and draws that board on a canvas.
 * Board events drive the drawing and the score text. Canvas clicks become row and column indexes
 * for Board.SelectAt. If the dialog is cancelled, no board exists and clicks are ignored.
 */
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TohleBudeUkol
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private Board board;
        public MainWindow()
        {
            InitializeComponent();
            var fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.CheckFileExists = true;
            fileDialog.Title = "Vyberte soubor s daty desky";
            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as cancelled.
            if (fileDialog.ShowDialog() == true)
            {
                // Board reads all it needs in its constructor, so the reader is closed right after.
                var reader = new StreamReader(fileDialog.FileName);
                board = new Board(reader);
                reader.Close();
                // Dispatcher.Invoke runs the text update on the UI thread, whichever thread raised
                // the event.
                board.OnScoreChanged += (score) => Dispatcher.Invoke<string>(() => currentScore.Text = score.ToString());
                board.OnBoardRender += renderBoard;
                // The render raised inside the Board constructor came before this handler was
                // attached, so it is repeated to show the starting grid.
                board.ForceRender();
            }
        }

        /// <summary>
        /// Renders board in the UI.
        /// </summary>
        /// <param name="stonesData"></param>
        /// <param name="currentlySelected"></param>
        /// <param name="possiblePlays"></param>
        private void renderBoard(Stone[,] stonesData, BoardCoords currentlySelected, List<BoardCoords> possiblePlays)
        {
            // Every event rebuilds the canvas from scratch from the grid it carries.
            mainCanvas.Children.Clear();
            for(int i =0; i < 8; i++)
            {
                for(int j =0;j<8;j++)
                {
                    var stone = Board.getStoneAt(i, j, stonesData);
                    if(stone != null)
                    {
                        var ellipse = new Ellipse();
                        ellipse.Fill = new SolidColorBrush(ColorUtil.GetRealColor(stone.Color));
                        ellipse.Width = Stone.DEFAULT_STONE_SIZE;
                        ellipse.Height = Stone.DEFAULT_STONE_SIZE;
                        // Column maps to X and row to Y; with 50-pixel cells, row 2, column 3 sits
                        // at left 150, top 100.
                        Canvas.SetLeft(ellipse, j * Stone.DEFAULT_STONE_SIZE);
                        Canvas.SetTop(ellipse, i * Stone.DEFAULT_STONE_SIZE);
                        mainCanvas.Children.Add(ellipse);
                    }
                }
            }
            // Highlights appear only while a stone is selected, so possiblePlays left over from
            // the previous selection are not drawn.
            if(currentlySelected != null)
            {
                var rectangle = new Rectangle();
                rectangle.Stroke = new SolidColorBrush(Colors.Orange);
                rectangle.StrokeThickness = 2;
                rectangle.Width = Stone.DEFAULT_STONE_SIZE;
                rectangle.Height = Stone.DEFAULT_STONE_SIZE;
                Canvas.SetLeft(rectangle, currentlySelected.Col * Stone.DEFAULT_STONE_SIZE);
                Canvas.SetTop(rectangle, currentlySelected.Row * Stone.DEFAULT_STONE_SIZE);
                mainCanvas.Children.Add(rectangle);

                foreach(var play in possiblePlays)
                {
                    rectangle = new Rectangle();
                    rectangle.Stroke = new SolidColorBrush(Colors.ForestGreen);
                    rectangle.StrokeThickness = 2;
                    rectangle.Width = Stone.DEFAULT_STONE_SIZE;
                    rectangle.Height = Stone.DEFAULT_STONE_SIZE;
                    Canvas.SetLeft(rectangle, play.Col * Stone.DEFAULT_STONE_SIZE);
                    Canvas.SetTop(rectangle, play.Row * Stone.DEFAULT_STONE_SIZE);
                    mainCanvas.Children.Add(rectangle);
                }
            }
        }

        /// <summary>
        /// Handles mouse click in the UI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (board == null)
                return;
            var point = e.GetPosition(mainCanvas);
            // The cast applies before the integer division, so a click at X 120, Y 75 selects row
            // 1, column 2.
            board.SelectAt((int)point.Y / Stone.DEFAULT_STONE_SIZE, (int)point.X / Stone.DEFAULT_STONE_SIZE);
        }
    }
}
