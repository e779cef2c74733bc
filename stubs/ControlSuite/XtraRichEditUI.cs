// Stand-in for the control suite's rich text bar items, which no registry serves. The controller
// joins the open-file and zoom items to its editor; the other items (print, views, rulers,
// section layout) are plain items, since the printer and page renderer they need are not here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraRichEdit.UI
{
    public class RichEditBarController : Component, ISupportInitialize
    {
        public RichEditBarController( IContainer container )
        {
            container.Add( this );
        }

        public List<BarItem> BarItems { get; } = new List<BarItem>();

        public RichEditControl Control { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach( BarItem item in BarItems )
            {
                if( item is FileOpenItem )
                {
                    item.ItemClick += ( sender, e ) => OpenFile();
                }
                else if( item is ZoomInItem )
                {
                    item.ItemClick += ( sender, e ) => Zoom( 1.25f );
                }
                else if( item is ZoomOutItem )
                {
                    item.ItemClick += ( sender, e ) => Zoom( 0.8f );
                }
            }
        }

        void OpenFile()
        {
            using( OpenFileDialog dialog = new OpenFileDialog() )
            {
                if( dialog.ShowDialog( Control.FindForm() ) != DialogResult.OK )
                {
                    return;
                }
                try
                {
                    Control.LoadDocument( dialog.FileName );
                }
                catch( Exception ex )
                {
                    MessageBox.Show( Control.FindForm(), ex.Message );
                }
            }
        }

        /// <summary>Keeps the zoom inside the range a RichTextBox takes, 1/64 to 64.</summary>
        void Zoom( float factor )
        {
            Control.Zoom = Math.Max( 1f / 64, Math.Min( 64f, Control.Zoom * factor ) );
        }
    }

    public class FileOpenItem : BarButtonItem { }
    public class ZoomInItem : BarButtonItem { }
    public class ZoomOutItem : BarButtonItem { }
    public class QuickPrintItem : BarButtonItem { }
    public class PrintItem : BarButtonItem { }
    public class PrintPreviewItem : BarButtonItem { }
    public class ShowDocumentPropertiesFormItem : BarButtonItem { }
    public class SwitchToSimpleViewItem : BarButtonItem { }
    public class SwitchToDraftViewItem : BarButtonItem { }
    public class SwitchToPrintLayoutViewItem : BarButtonItem { }
    public class ToggleShowHorizontalRulerItem : BarButtonItem { }
    public class ToggleShowVerticalRulerItem : BarButtonItem { }
    public class ChangeSectionPageMarginsItem : BarButtonItem { }
    public class SetNormalSectionPageMarginsItem : BarButtonItem { }
    public class SetNarrowSectionPageMarginsItem : BarButtonItem { }
    public class SetModerateSectionPageMarginsItem : BarButtonItem { }
    public class SetWideSectionPageMarginsItem : BarButtonItem { }
    public class ShowPageMarginsSetupFormItem : BarButtonItem { }
    public class ChangeSectionPageOrientationItem : BarButtonItem { }
    public class SetPortraitPageOrientationItem : BarButtonItem { }
    public class SetLandscapePageOrientationItem : BarButtonItem { }
    public class ChangeSectionPaperKindItem : BarButtonItem { }
    public class ChangeSectionColumnsItem : BarButtonItem { }
    public class SetSectionOneColumnItem : BarButtonItem { }
    public class SetSectionTwoColumnsItem : BarButtonItem { }
    public class SetSectionThreeColumnsItem : BarButtonItem { }
    public class ShowColumnsSetupFormItem : BarButtonItem { }
    public class InsertBreakItem : BarButtonItem { }
    public class InsertPageBreakItem : BarButtonItem { }
    public class InsertColumnBreakItem : BarButtonItem { }
    public class InsertSectionBreakNextPageItem : BarButtonItem { }
    public class InsertSectionBreakEvenPageItem : BarButtonItem { }
    public class InsertSectionBreakOddPageItem : BarButtonItem { }
    public class ChangeSectionLineNumberingItem : BarButtonItem { }
    public class SetSectionLineNumberingNoneItem : BarButtonItem { }
    public class SetSectionLineNumberingContinuousItem : BarButtonItem { }
    public class SetSectionLineNumberingRestartNewPageItem : BarButtonItem { }
    public class SetSectionLineNumberingRestartNewSectionItem : BarButtonItem { }
    public class ToggleParagraphSuppressLineNumbersItem : BarButtonItem { }
    public class ShowLineNumberingFormItem : BarButtonItem { }
    public class ChangePageColorItem : BarButtonItem { }

    public class FileRibbonPage : RibbonPage { }
    public class CommonRibbonPageGroup : RibbonPageGroup { }
    public class ZoomRibbonPageGroup : RibbonPageGroup { }
    public class DocumentViewsRibbonPageGroup : RibbonPageGroup { }
    public class ShowRibbonPageGroup : RibbonPageGroup { }
}
