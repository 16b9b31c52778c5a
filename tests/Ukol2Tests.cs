/*
 * Runs the whole program end to end: each test writes an input file, invokes the assembly's entry
 * point and compares the file it writes back.
 */
using System.IO;
using TohleBudeUkol;
using Xunit;

namespace Tests
{
    public class Ukol2Tests
    {
        /// <summary>
        /// Runs the program's Main in a fresh working folder holding vstup.txt and returns vystup.txt.
        /// </summary>
        private static string run(params string[] input)
        {
            // Each call gets its own temporary folder, so one test never reads another's output.
            var folder = Directory.CreateTempSubdirectory().FullName;
            var previous = Directory.GetCurrentDirectory();
            File.WriteAllLines(Path.Combine(folder, "vstup.txt"), input);
            // Main reads and writes its files relative to the current directory. The finally block
            // restores that directory even if Main throws.
            Directory.SetCurrentDirectory(folder);
            try
            {
                typeof(Board).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Directory.SetCurrentDirectory(previous);
            }
            // TrimEnd drops trailing line breaks, so only the text itself is compared.
            return File.ReadAllText(Path.Combine(folder, "vystup.txt")).TrimEnd();
        }

        [Fact]
        public void WritesFirstPlayableSwap()
        {
            Assert.Equal("4 5 4 6", run("skipped", "01201201", "12012012", "53453453", "34534534",
                "12012212", "20120120", "34534534", "45345345"));
        }

        [Fact]
        public void WritesMessageWhenNoSwapMakesALine()
        {
            // This grid differs from the one above only in row 4, and no swap here forms a line.
            Assert.Equal("My software is too stupid to do this/No more possible solutions", run("skipped",
                "01201201", "12012012", "53453453", "34534534", "12012012", "20120120", "34534534", "45345345"));
        }
    }
}
