using System;
using System.Linq;

namespace WpfApplication1
{
    /// <summary>
    /// counts the syllables of a text by its groups of vowels
    /// </summary>
    public class RedLetter
    {
        public int SyllableCount(string word)
        {
            string vowels = "aeiouy";
            int total = 0;
            // a null separator splits on any white space, and dropping empty entries makes a blank
            // text give 0; a null text throws.
            foreach (string part in word.ToLowerInvariant().Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                int count = 0;
                for (int i = 0; i < part.Length; i++)
                {
                    //a vowel after a non-vowel starts a new group
                    if (vowels.IndexOf(part[i]) >= 0 && (i == 0 || vowels.IndexOf(part[i - 1]) < 0))
                    {
                        count++;
                    }
                }

                //a last e after a consonant is silent (make), but not after l (table), punctuation aside
                int last = Array.FindLastIndex(part.ToCharArray(), char.IsLetter);
                // last > 0 keeps a lone e: in "make." last is 3 and part[2] is k, so 2 groups
                // become 1.
                if (last > 0 && part[last] == 'e' && char.IsLetter(part[last - 1])
                    && vowels.IndexOf(part[last - 1]) < 0 && part[last - 1] != 'l')
                {
                    count--;
                }

                //a word with a letter has at least one syllable (the, hmm)
                if (count == 0 && part.Any(char.IsLetter))
                {
                    count = 1;
                }
                total += count;
            }
            return total;
        }
    }
}
