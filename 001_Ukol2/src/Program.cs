/*
 * Reads a board from vstup.txt and writes one move found on it to vystup.txt, or a fallback
 * message if none is found.
 */
using System.Linq;
using TohleBudeUkol;
using System.IO;

namespace Ukol2
{
    class Program
    {
        static Board board;

        static void Main(string[] args)
        {
            StreamReader reader = new StreamReader("vstup.txt");
            // The first line is discarded, so Board reads from the line after it.
            reader.ReadLine();
            board = new Board(reader);
            reader.Close();
            BoardCoords from, to;
            StreamWriter writer = new StreamWriter("vystup.txt");
            // Coordinates are 0-based, and the output adds 1 to each, column before row; Col 0,
            // Row 2 is written as "1 3".
            if (board.FindNextBest(out from, out to))
                writer.WriteLine((from.Col + 1) + " " + (from.Row + 1) + " " + (to.Col + 1) + " " + (to.Row + 1));
            else
                writer.WriteLine("My software is too stupid to do this/No more possible solutions");
            // Closing flushes the buffered output; without it the file may stay empty.
            writer.Close();
        }
    }
}
