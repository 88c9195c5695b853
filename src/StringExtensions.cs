/*
 * Adds a string method returning the text after the first case-insensitive match, or all of it.
 */
using System;

namespace AppCleaner
{
    public static class StringExtensions
    {
        public static string ChopOffBefore(this string Text, string Before) {
        int i = Text.IndexOf(Before, StringComparison.OrdinalIgnoreCase);
        if (i > -1) return Text.Substring(i + Before.Length);
        return Text;
        }
    }
}
