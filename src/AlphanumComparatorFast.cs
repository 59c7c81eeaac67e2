using System;
using System.Collections.Generic;

namespace WorkspaceAddin
{
    /// <summary>
    /// Orders screens by name in natural order: runs of digits compare as numbers, so "Screen 2"
    /// comes before "Screen 10"; other runs compare as text.
    /// </summary>
    public class AlphanumComparatorFast : IComparer<ZenonScreen>
    {
        public int Compare(ZenonScreen x, ZenonScreen y)
        {
            string s1 = x.ScreenName ?? string.Empty;
            string s2 = y.ScreenName ?? string.Empty;
            int i1 = 0, i2 = 0;
            while (i1 < s1.Length && i2 < s2.Length)
            {
                string chunk1 = Chunk(s1, ref i1);
                string chunk2 = Chunk(s2, ref i2);
                int result;
                if (char.IsDigit(chunk1[0]) && char.IsDigit(chunk2[0]))
                {
                    // Leading zeros aside, the longer run of digits is the larger number.
                    string n1 = chunk1.TrimStart('0'), n2 = chunk2.TrimStart('0');
                    result = n1.Length != n2.Length ? n1.Length.CompareTo(n2.Length) : string.CompareOrdinal(n1, n2);
                }
                else
                {
                    result = string.Compare(chunk1, chunk2, StringComparison.CurrentCulture);
                }
                if (result != 0)
                {
                    return result;
                }
            }
            return (s1.Length - i1).CompareTo(s2.Length - i2);
        }

        /// <summary>
        /// The run of digits or of other characters that starts at pIndex; pIndex moves past it.
        /// </summary>
        private static string Chunk(string pText, ref int pIndex)
        {
            int start = pIndex;
            bool digits = char.IsDigit(pText[pIndex]);
            while (pIndex < pText.Length && char.IsDigit(pText[pIndex]) == digits)
            {
                pIndex++;
            }
            return pText.Substring(start, pIndex - start);
        }
    }
}
