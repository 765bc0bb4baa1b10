using System.Linq;

namespace Vellaza.Solrenex.Utilities
{
    public static class StringExtensions
    {
        /// <summary>
        /// True when text contains at least one of the words; false for no words.
        /// </summary>
        public static bool ContainsAny(this string text, string[] words)
        {
            return words.Any(text.Contains);
        }
    }
}
