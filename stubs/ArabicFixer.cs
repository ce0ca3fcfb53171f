// Small working replacement for the ArabicSupport shaper (no package serves one), written from its
// callers: each Arabic letter takes its contextual form (Unicode Arabic Presentation Forms-B), lam
// followed by alef becomes the lam-alef ligature, tashkeel is kept or dropped, Western digits may
// become Arabic-Indic digits, and a line holding Arabic is put into visual (left-to-right) order.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ArabicSupport
{
    public class ArabicFixer
    {
        // How each letter from U+0621 to U+064A joins: U not at all (one form), R only to the letter
        // before it (isolated and final forms), D on both sides (isolated, final, initial, medial),
        // T the tatweel, which joins both sides and keeps its own shape, '-' not a letter.
        const string Joining = "URRRRDRDRDDDDDRRRRDDDDDDDD-----TDDDDDDDRRD";
        const char Lam = '\u0644';
        const string Alefs = "\u0622\u0623\u0625\u0627";
        const string Mirrored = "()[]{}<>";
        static readonly int[] Forms = new int[Joining.Length];

        static ArabicFixer()
        {
            // The presentation forms follow the letters' order, one to four forms a letter.
            int form = 0xFE80;
            for (int i = 0; i < Joining.Length; i++)
            {
                if ("URD".IndexOf(Joining[i]) < 0) continue;
                Forms[i] = form;
                form += Joining[i] == 'U' ? 1 : Joining[i] == 'R' ? 2 : 4;
            }
        }

        public static string Fix(string text, bool tashkeel, bool hinduNumbers)
        {
            if (!tashkeel) text = new string(text.Where(c => !IsMark(c)).ToArray());
            StringBuilder shaped = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char before = Neighbour(text, i, -1), after = Neighbour(text, i, 1);
                if (text[i] == Lam && Alefs.IndexOf(after) >= 0)
                {
                    int alef = text.IndexOf(after, i + 1);
                    shaped.Append((char)(0xFEF5 + 2 * Alefs.IndexOf(after) + (JoinsAfter(before) ? 1 : 0)));
                    shaped.Append(text, i + 1, alef - i - 1);
                    i = alef;
                }
                else if (hinduNumbers && text[i] >= '0' && text[i] <= '9')
                    shaped.Append((char)(text[i] - '0' + '\u0660'));
                else
                    shaped.Append(Shape(text[i], JoinsAfter(before), JoinsBefore(after)));
            }
            return string.Join("\n", shaped.ToString().Split('\n').Select(Visual));
        }

        static char Type(char c) => c >= '\u0621' && c <= '\u064A' ? Joining[c - 0x0621] : ' ';
        static bool JoinsAfter(char c) => Type(c) == 'D' || Type(c) == 'T';
        static bool JoinsBefore(char c) => "RDT".IndexOf(Type(c)) >= 0;
        static bool IsMark(char c) => c >= '\u064B' && c <= '\u0652' || c == '\u0670';
        static bool IsArabic(char c) => c >= '\u0600' && c <= '\u06FF' || c >= '\uFE70' && c <= '\uFEFF';

        /// <summary>The nearest character before (step -1) or after (step 1) that is not a mark.</summary>
        static char Neighbour(string text, int i, int step)
        {
            for (i += step; i >= 0 && i < text.Length; i += step)
                if (!IsMark(text[i])) return text[i];
            return '\0';
        }

        static char Shape(char c, bool joinedBefore, bool joinedAfter)
        {
            int form = "URD".IndexOf(Type(c)) >= 0 ? Forms[c - 0x0621] : 0;
            if (form == 0) return c;
            bool fromBefore = Type(c) != 'U' && joinedBefore;
            bool toAfter = Type(c) == 'D' && joinedAfter;
            return (char)(form + (fromBefore && toAfter ? 3 : toAfter ? 2 : fromBefore ? 1 : 0));
        }

        /// <summary>
        /// Reverses a line holding Arabic for a left-to-right renderer; runs of Latin letters and
        /// digits, with what stands between them, keep their own order.
        /// </summary>
        static string Visual(string line)
        {
            if (!line.Any(IsArabic)) return line;
            string[] runs = Regex.Split(line, "([A-Za-z0-9\u0660-\u0669](?:[^\u0600-\u06FF\uFE70-\uFEFF]*[A-Za-z0-9\u0660-\u0669])?)");
            StringBuilder visual = new StringBuilder();
            for (int i = runs.Length - 1; i >= 0; i--)
                visual.Append(i % 2 == 1 ? runs[i] : Reversed(runs[i]));
            return visual.ToString();
        }

        /// <summary>Reverses the text letter by letter, each mark staying after its letter, brackets mirrored.</summary>
        static string Reversed(string text)
        {
            List<string> clusters = new List<string>();
            foreach (char c in text)
            {
                if (IsMark(c) && clusters.Count > 0) clusters[clusters.Count - 1] += c;
                else clusters.Add(Mirrored.IndexOf(c) >= 0 ? Mirrored[Mirrored.IndexOf(c) ^ 1].ToString() : c.ToString());
            }
            clusters.Reverse();
            return string.Concat(clusters);
        }
    }
}
