using WpfApplication1;
using Xunit;

namespace openPDFspeedreader.Tests
{
    public class RedLetterTests
    {
        /// <summary>
        /// each row runs once as its own case; "speed reader" gives 1 for the ee of speed and 2 for
        /// the ea and e of reader.
        /// </summary>
        [Theory]
        //groups of vowels
        [InlineData("cat", 1)]
        [InlineData("reading", 2)]
        [InlineData("beautiful", 3)]
        //a last e is silent after a consonant, but not after l, punctuation aside
        [InlineData("make", 1)]
        [InlineData("table", 2)]
        [InlineData("make.", 1)]
        //a word with a letter counts at least 1
        [InlineData("the", 1)]
        [InlineData("hmm", 1)]
        //a text is the sum of its words; no letters give 0
        [InlineData("speed reader", 3)]
        [InlineData("", 0)]
        [InlineData("42", 0)]
        public void SyllableCount(string text, int expected)
        {
            Assert.Equal(expected, new RedLetter().SyllableCount(text));
        }
    }
}
