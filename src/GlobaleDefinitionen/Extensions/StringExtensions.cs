namespace GlobaleDefinitionen.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Cuts the text to at most laenge characters; null stays null.
        /// </summary>
        public static string KuerzeAuf(this string text, int laenge)
        {
            return text == null || text.Length <= laenge ? text : text.Substring(0, laenge);
        }

        /// <summary>
        /// "00401" becomes "401".
        /// </summary>
        public static string EntferneFuehrendeNullen(this string text)
        {
            return text.TrimStart('0');
        }
    }
}
