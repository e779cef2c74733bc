// Stand-in for the control suite's rich text editor, which no registry serves: a RichTextBox that
// loads .rtf files as rich text, the paragraphs of .docx files as text, and any other file as
// plain text.
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DevExpress.XtraRichEdit
{
    public class RichEditControl : RichTextBox
    {
        public Document Document { get; private set; } = new Document();

        public bool ShowCaretInReadOnly { get; set; }

        public DevExpress.XtraBars.Ribbon.RibbonControl MenuManager { get; set; }

        /// <summary>Throws, as a loader does, when the file is missing or can't be read.</summary>
        public void LoadDocument( string fileName )
        {
            string extension = Path.GetExtension( fileName ).ToLowerInvariant();
            if( extension == ".rtf" )
            {
                LoadFile( fileName, RichTextBoxStreamType.RichText );
            }
            else if( extension == ".docx" )
            {
                using( WordprocessingDocument document = WordprocessingDocument.Open( fileName, false ) )
                {
                    Text = string.Join( "\n", document.MainDocumentPart.Document.Body.Descendants<Paragraph>().Select( p => p.InnerText ) );
                }
            }
            else
            {
                Text = File.ReadAllText( fileName );
            }
            Document = new Document();
        }
    }

    /// <summary>A loaded document: one section, which keeps the paper kind it is given.</summary>
    public class Document
    {
        public List<Section> Sections { get; } = new List<Section> { new Section() };
    }

    public class Section
    {
        public SectionPage Page { get; } = new SectionPage();
    }

    public class SectionPage
    {
        public PaperKind PaperKind { get; set; }
    }
}
