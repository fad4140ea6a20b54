/*
 * Compares strings in natural order, so "track2" sorts before "track10". Each string is cut into
 * alternating runs of digits and non-digits, and runs at the same position are compared one pair
 * at a time. Two digit runs are compared as integers, and any other pair as case-insensitive
 * ordinal text. The first unequal pair decides.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace REALShufflePlayer.Shared.Models
{
    /* Comparer object to use in OrderBy Linq methods (must be a IComparer...). */
    /// <summary>
    /// Alphanum逻辑的自然排序算法，大小写不区分，支持数字和字母中文排序
    /// 调用<seealso cref="System.Linq.Enumerable.OrderBy{TSource, TKey}(IEnumerable{TSource}, Func{TSource, TKey}, IComparer{TKey})"/>方法来进行排序
    /// </summary>
    public class AlphanumComparatorFast : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            // A null string counts as length zero, so null and an empty string compare equal and
            // null sorts before any non-empty string.
            int len1 = x?.Length ?? 0;
            int len2 = y?.Length ?? 0;
            int marker1 = 0;
            int marker2 = 0;

            // Walk through two the strings with two markers.
            while (marker1 < len1 && marker2 < len2)
            {
                char ch1 = x[marker1];
                char ch2 = y[marker2];

                // Some buffers we can build up characters in for each chunk.
                char[] buffa = new char[len1];
                int loca = 0;
                char[] buffb = new char[len2];
                int locb = 0;
                // The first character always goes in. Characters keep being added while their
                // digit status matches the run's first character, and the marker stops on the
                // first character of the next run.
                do
                {
                    buffa[loca++] = ch1;
                    marker1++;

                    if (marker1 >= len1)
                    {
                        break;
                    }
                    ch1 = x[marker1];
                } while (char.IsDigit(ch1) == char.IsDigit(buffa[0]));

                do
                {
                    buffb[locb++] = ch2;
                    marker2++;

                    if (marker2 >= len2)
                    {
                        break;
                    }
                    ch2 = y[marker2];
                } while (char.IsDigit(ch2) == char.IsDigit(buffb[0]));

                // Compare contents of the buffers
                var result1 = new string(buffa, 0, loca);
                var result2 = new string(buffb, 0, locb);

                int result;
                if (char.IsDigit(buffa[0]) && char.IsDigit(buffb[0]))
                {
                    if (!int.TryParse(result1, out int thisNumericChunk))
                    {
                        // A digit run too large for int, such as eleven nines, is treated as
                        // int.MaxValue, so two such runs compare equal whatever their digits.
                        thisNumericChunk = int.MaxValue;
                    }

                    if (!int.TryParse(result2, out int thatNumericChunk))
                    {
                        thatNumericChunk = int.MaxValue;
                    }
                    result = thisNumericChunk.CompareTo(thatNumericChunk);
                }
                else
                {
                    result = string.Compare(result1, result2, StringComparison.OrdinalIgnoreCase);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            // Reached when one string runs out with every run so far equal. Total lengths, not
            // remaining ones, decide: "a1" vs "a1b" gives 2 - 3 = -1, and "a01" vs "a1" gives 1.
            return len1 - len2;
        }
    }
}
