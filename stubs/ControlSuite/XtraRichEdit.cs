// Stand-in for the control suite's rich text editor, which no registry serves: a RichTextBox that
// loads .rtf files as rich text, the paragraphs of .docx files as text, and any other file as
// plain text. It draws its zoom itself, by scaling its font and the font sizes in the .rtf file's
// own text, since Mono's RichTextBox keeps ZoomFactor but does not draw it.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DevExpress.XtraRichEdit
{
    public class RichEditControl : RichTextBox
    {
        System.Drawing.Font unzoomedFont;
        string loadedRtf;
        float zoom = 1f;

        /// <summary>Scales the font that text with no size of its own takes, then sets back the
        /// .rtf file's own text with each size (\fsN) scaled, so each zoom is worked out from the
        /// document as loaded. Mono's RTF writer garbles characters past U+00FF, so the control's
        /// own RTF is not used. The zoom is kept when another document is loaded.</summary>
        public float Zoom
        {
            get { return zoom; }
            set
            {
                zoom = value;
                unzoomedFont = unzoomedFont ?? Font;
                Font = new System.Drawing.Font( unzoomedFont.FontFamily, unzoomedFont.Size * zoom, unzoomedFont.Style );
                if( loadedRtf != null )
                {
                    Rtf = Regex.Replace( loadedRtf, @"\\fs(\d+)", m => "\\fs" + Math.Max( 2, (int)Math.Round( int.Parse( m.Groups[ 1 ].Value ) * zoom ) ) );
                }
            }
        }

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
            loadedRtf = extension == ".rtf" ? File.ReadAllText( fileName ) : null;
            if( zoom != 1f )
            {
                // At zoom 1 the document is already drawn as loaded.
                Zoom = zoom;
            }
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
