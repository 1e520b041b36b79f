// Stand-in for Z.ExtensionMethods: the two string extensions this project calls.
using System;

namespace Z.ExtensionMethods
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static string[] Split(this string value, string separator, StringSplitOptions options) => value.Split(new[] { separator }, options);
    }
}
