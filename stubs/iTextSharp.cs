// Stand-in for iTextSharp, which is not served here: it hands the work to PdfPig.
using System.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace iTextSharp.text.pdf
{
    public class PdfReader
    {
        internal readonly PdfDocument document;

        //reads the whole file, so that it is not kept open; a file that is not a PDF throws
        public PdfReader(string filename)
        {
            document = PdfDocument.Open(File.ReadAllBytes(filename));
        }

        public int NumberOfPages
        {
            get { return document.NumberOfPages; }
        }
    }
}

namespace iTextSharp.text.pdf.parser
{
    public static class PdfTextExtractor
    {
        //the page's text, words apart and lines on lines of their own; pages count from 1
        public static string GetTextFromPage(PdfReader reader, int pageNumber)
        {
            return ContentOrderTextExtractor.GetText(reader.document.GetPage(pageNumber));
        }
    }
}
