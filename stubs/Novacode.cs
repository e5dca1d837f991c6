// Stand-in for Novacode DocX, which is not served here: it hands the work to DocumentFormat.OpenXml.
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Novacode
{
    public class DocX
    {
        private DocX(string text)
        {
            Text = text;
        }

        //the body's paragraphs, one a line
        public string Text { get; }

        //opens the document read-only and closes it before returning
        public static DocX Load(string filename)
        {
            using (WordprocessingDocument document = WordprocessingDocument.Open(filename, false))
            {
                Body body = document.MainDocumentPart.Document.Body;
                return new DocX(string.Join("\n", body.Descendants<Paragraph>().Select(p => p.InnerText)));
            }
        }
    }
}
