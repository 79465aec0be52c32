/*
 * GetList ignores the value it extends and returns every member of T, in Enum.GetValues order.
 */
using System;
using System.Collections.Generic;

namespace MELVATIA.Common.Helpers
{
    public static class EnumExtensions
    {
        public static List<T> GetList<T>(this T value) where T : struct, Enum
        {
            return new List<T>(Enum.GetValues<T>());
        }
    }
}
