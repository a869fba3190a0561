using System.Text.RegularExpressions;

namespace EvvaViadll.Common
{
    public static class Command
    {
        /// <summary>
        /// Makes a column name printable on one line: each run of white space (line breaks, tabs)
        /// becomes one space, e.g. "Axial\r\nForce" gives "Axial Force".
        /// </summary>
        public static string ReplaceWSWithString(string text)
        {
            if (text == null)
                return string.Empty;
            return Regex.Replace(text, @"\s+", " ").Trim();
        }
    }
}
