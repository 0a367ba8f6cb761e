using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace PriroTia
{
    /// <summary>
    /// Text rules for the full-text search (phrase detection, the keywords marked in a result
    /// snippet, tag removal) and the mail address check of the registration form.
    /// </summary>
    public static class Stat
    {
        // The words SQLite's FTS query syntax reads as operators (only in upper case).
        private static readonly string[] ftsOperators = { "AND", "OR", "NOT", "NEAR" };

        // GetBasliklarFTS makes its snippets with snippet(..., '<usk><b>', '</b></usk>', '...').
        private static readonly Regex resultKeywordRegex = new Regex("<usk><b>(.*?)</b></usk>", RegexOptions.Singleline);

        private static readonly Regex mailRegex = new Regex(
            @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*" +
            @"@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}\z");

        private static readonly CultureInfo trCulture = CultureInfo.GetCultureInfo("tr-TR");

        /// <summary>
        /// True for two or more words made only of letters and digits, separated by white space,
        /// such as "iş kanunu": the search runs them as one phrase. A keyword holding quotes, any
        /// other sign or an FTS operator word (AND, OR, NOT, NEAR) is a query of its own and gives
        /// false, as does a single word.
        /// </summary>
        public static bool IsAdjacentWord(string keyword)
        {
            if (string.IsNullOrWhiteSpace(keyword))
                return false;

            string[] words = keyword.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
                return false;

            foreach (string word in words)
            {
                if (Array.IndexOf(ftsOperators, word) >= 0)
                    return false;

                foreach (char c in word)
                    if (!char.IsLetterOrDigit(c))
                        return false;
            }

            return true;
        }

        /// <summary>
        /// True for a single word whose letter/digit parts are joined by signs, such as "4857/1"
        /// or "md.5": the FTS tokenizer splits it into adjacent tokens, so it is searched as a
        /// phrase and its parts (foundWords) are highlighted. foundWords is null when false.
        /// Keywords with white space or quotes give false.
        /// </summary>
        public static bool IsPartedAdjacentWord(string keyword, out string[] foundWords)
        {
            foundWords = null;

            if (string.IsNullOrWhiteSpace(keyword))
                return false;

            string word = keyword.Trim();
            List<string> parts = new List<string>();
            int start = -1;

            for (int i = 0; i < word.Length; i++)
            {
                char c = word[i];

                if (char.IsWhiteSpace(c) || c == '"')
                    return false;

                if (char.IsLetterOrDigit(c))
                {
                    if (start < 0)
                        start = i;
                }
                else if (start >= 0)
                {
                    parts.Add(word.Substring(start, i - start));
                    start = -1;
                }
            }

            if (start >= 0)
                parts.Add(word.Substring(start));

            if (parts.Count < 2)
                return false;

            foundWords = parts.ToArray();
            return true;
        }

        /// <summary>
        /// The words the snippet marks with &lt;usk&gt;&lt;b&gt;...&lt;/b&gt;&lt;/usk&gt;, each once
        /// (compared without case, Turkish rules), in the order they first appear.
        /// </summary>
        public static string[] ExtractResultKeywords(string text)
        {
            List<string> keywords = new List<string>();

            if (string.IsNullOrEmpty(text))
                return keywords.ToArray();

            // Compared by their Turkish lower case (İ/i, I/ı): Mono's culture comparer ignores the
            // Turkish casing rules.
            List<string> seen = new List<string>();

            foreach (Match m in resultKeywordRegex.Matches(text))
            {
                string keyword = m.Groups[1].Value;

                if (keyword.Length == 0)
                    continue;

                string key = keyword.ToLower(trCulture);
                if (!seen.Contains(key))
                {
                    seen.Add(key);
                    keywords.Add(keyword);
                }
            }

            return keywords.ToArray();
        }

        /// <summary>
        /// Removes the opening and closing tags of the given name (any case, with or without
        /// attributes) and keeps what they enclosed; other tags stay.
        /// </summary>
        public static string RemoveTag(string text, string tag)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            return Regex.Replace(text, "</?" + Regex.Escape(tag) + @"(\s[^>]*)?/?>", string.Empty, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Checks the form of a mail address: a local part of the usual ASCII characters (dots
        /// only between them), '@', then a domain of dot-separated labels ending in a name of at
        /// least two letters.
        /// </summary>
        public static bool validMail(string mail)
        {
            if (string.IsNullOrEmpty(mail))
                return false;

            return mailRegex.IsMatch(mail);
        }
    }
}
