/*
 * Adds a ForEach-style extension to any sequence, which runs the action on each element in
 * enumeration order.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on every element.
        /// </summary>
        public static void Each<T>(this IEnumerable<T> liste, Action<T> aktion)
        {
            foreach (var element in liste)
            {
                aktion(element);
            }
        }
    }
}
