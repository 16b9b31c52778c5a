/*
 * Hands out refill stones per column in file order from the front of a working copy. When a column
 * runs dry, its copy is rebuilt from the original list, so a queue of red, blue yields red, blue,
 * red, blue.
 */
using System.Collections.Generic;

namespace TohleBudeUkol
{
    class StonesReserve
    {
        private List<Stone>[] originalStones;
        private List<Stone>[] currentStones;
        public StonesReserve(List<Stone>[] stones)
        {
            originalStones = stones;
            currentStones = new List<Stone>[originalStones.Length];

            for(int i=0;i<originalStones.Length;i++)
                currentStones[i] = originalStones[i].Clone();
        }

        /// <summary>
        /// Gets stone for a given column.
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public Stone GetStoneFor(int columnIndex)
        {
            var stones = currentStones[columnIndex];
            if(stones.Count == 0)
            {
                currentStones[columnIndex] = originalStones[columnIndex].Clone();
                stones = currentStones[columnIndex];
            }
            var result = stones[0];
            stones.RemoveAt(0);
            return result;
        }
    }
}
