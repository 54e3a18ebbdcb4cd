// Stand-in for the Persian text plug-in that Unity's text needs, not the plug-in itself: Unity draws
// letters unjoined and left to right, so faConvert joins Persian and Arabic letters into their
// presentation forms and lays each line out for left-to-right drawing.
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class Fa
{
    // Each letter's forms: isolated, final, initial, medial. A letter with two forms joins only to the
    // letter before it; one with one form joins to neither.
    private static readonly Dictionary<char, char[]> forms = new Dictionary<char, char[]>();
    private const string LamAlefs = "آأإا";

    static Fa()
    {
        string letters = "ءآأؤإئابةتثجحخدذرزسشصضطظعغفقكلمنهوىي";
        string counts = "122224242444442222444444444444444224";
        int code = 0xFE80;
        for (int i = 0; i < letters.Length; i++)
        {
            AddForms(letters[i], code, counts[i] - '0');
            code += counts[i] - '0';
        }
        AddForms('پ', 0xFB56, 4);
        AddForms('چ', 0xFB7A, 4);
        AddForms('ژ', 0xFB8A, 2);
        AddForms('ک', 0xFB8E, 4);
        AddForms('گ', 0xFB92, 4);
        AddForms('ی', 0xFBFC, 4);
    }

    private static void AddForms(char letter, int first, int count)
    {
        forms[letter] = Enumerable.Range(first, count).Select(c => (char)c).ToArray();
    }

    public static string faConvert(string text)
    {
        return string.Join("\n", text.Split('\n').Select(line => LeftToRight(Join(line))));
    }

    private static bool JoinsNext(char letter)
    {
        return forms.ContainsKey(letter) && forms[letter].Length == 4;
    }

    private static bool JoinsPrevious(char letter)
    {
        return forms.ContainsKey(letter) && forms[letter].Length > 1;
    }

    private static string Join(string line)
    {
        StringBuilder joined = new StringBuilder();
        for (int i = 0; i < line.Length; i++)
        {
            char letter = line[i];
            if (!forms.ContainsKey(letter))
            {
                joined.Append(letter);
                continue;
            }
            bool previous = i > 0 && JoinsNext(line[i - 1]) && JoinsPrevious(letter);
            if (letter == 'ل' && i + 1 < line.Length && LamAlefs.IndexOf(line[i + 1]) >= 0)
            {
                joined.Append((char)(0xFEF5 + 2 * LamAlefs.IndexOf(line[++i]) + (previous ? 1 : 0)));
                continue;
            }
            bool next = i + 1 < line.Length && JoinsNext(letter) && JoinsPrevious(line[i + 1]);
            joined.Append(forms[letter][next ? (previous ? 3 : 2) : (previous ? 1 : 0)]);
        }
        return joined.ToString();
    }

    // Reverses the line, but runs of digits and Latin letters keep their reading order.
    private static string LeftToRight(string line)
    {
        StringBuilder drawn = new StringBuilder();
        for (int i = line.Length - 1; i >= 0; i--)
        {
            int start = i;
            while (start > 0 && KeepsOrder(line[i]) && KeepsOrder(line[start - 1]))
                start--;
            drawn.Append(line, start, i - start + 1);
            i = start;
        }
        return drawn.ToString();
    }

    private static bool KeepsOrder(char c)
    {
        return char.IsDigit(c) || (c < 128 && char.IsLetter(c));
    }
}
