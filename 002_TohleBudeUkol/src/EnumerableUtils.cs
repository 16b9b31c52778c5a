using System;
using System.Collections.Generic;
using System.Linq;

namespace TohleBudeUkol
{
    static class EnumerableUtils
    {
        /// <summary>
        /// Adds an element to the list if it doesn't contain it yet.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="element"></param>
        public static void AddIfNotContains<T>(this List<T> list, T element)
        {
            // Uses default equality. For BoardCoords that is reference equality, so equal
            // coordinates held in different instances are both added.
            if (!list.Contains(element))
                list.Add(element);
        }

        /// <summary>
        /// Returns a hard copy of given list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="listToClone"></param>
        /// <returns></returns>
        public static List<T> Clone<T>(this List<T> listToClone) => listToClone.Select(item => item).ToList();
    }
}
