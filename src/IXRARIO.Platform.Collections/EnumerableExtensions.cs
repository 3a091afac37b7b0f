using System;
using System.Collections.Generic;

namespace IXRARIO.Platform.Collections
{
    /// <summary>
    /// ForEach over any sequence: arrays, dictionary values, control collections, service results.
    /// </summary>
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }

        public static void ForEach<T>(this IEnumerable<T> source, int firstIndex, Action<int, T> action)
        {
            int index = firstIndex;
            foreach (T item in source)
                action(index++, item);
        }
    }
}
