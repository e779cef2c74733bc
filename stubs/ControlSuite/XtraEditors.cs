// Stand-in for the control suite's form, tool-tip and PDF event types, which no registry serves.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>The suite's form: here a plain Form.</summary>
    public class XtraForm : Form
    {
    }
}

namespace DevExpress.Utils
{
    /// <summary>A tool tip made of a title and text items; the menu bar shows their text.</summary>
    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
    }

    public class ToolTipItem
    {
        public string Text { get; set; }

        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }
}

namespace DevExpress.XtraPdfViewer
{
    public class PdfDocumentChangedEventArgs : System.EventArgs
    {
    }
}
