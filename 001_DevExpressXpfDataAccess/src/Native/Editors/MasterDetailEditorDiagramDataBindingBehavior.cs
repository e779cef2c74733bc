/*
 * Lays out the generated diagram items from saved query metadata instead of an automatic layout.
 * On each regeneration the zoom goes back to 100%, and only the first time is the view scrolled to
 * its top-left corner. Each query container gets the position and size stored in the presenter's
 * query metadata, and only then is it allowed to write later bounds changes back into that
 * metadata.
 */
using System.Windows;
using DevExpress.Xpf.Diagram;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.DataAccess.Native.Editors.MasterDetail.ViewModels;
using DevExpress.DataAccess.Native.Sql.MasterDetail;
using DevExpress.DataAccess.Sql;
using DevExpress.Diagram.Core.Layout;
using DevExpress.Xpf.Diagram.ExtensionsInternal;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Diagram.Native;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.ExpressionEditor;
using DevExpress.Data;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class MasterDetailEditorDiagramDataBindingBehavior : DiagramDataBindingBehavior {
        /// <summary>
        /// Set once the first scroll is done, so regenerating items later leaves the user's scroll
        /// position alone.
        /// </summary>
        bool scrollOnFirstTime = false;
        protected override void OnItemsGenerated(DiagramItemsGeneratedEventArgs e) {
            var offset = this.AssociatedObject.Controller.LayersHost.DiagramAreaOffset;
            base.OnItemsGenerated(e);
            AssociatedObject.ZoomFactor = 1;
            if(!scrollOnFirstTime) {
                AssociatedObject.ScrollToPoint(new System.Windows.Point(0, 0), HorizontalAlignment.Left, VerticalAlignment.Top);
                scrollOnFirstTime = true;
            }
        }
        protected override void OnCustomLayoutItems(DevExpress.Xpf.Diagram.DiagramCustomLayoutItemsEventArgs e) {
            foreach(DiagramItem diagramItem in e.Items) {
                var elem = ((FrameworkElement)diagramItem).DataContext as MasterDetailQuery;
                // Items whose data is not a query, such as column items, are left where the
                // diagram puts them.
                if(elem != null) {
                    var diagram = (MasterDetailQueryDiagramContainer)diagramItem;
                    // Stays null while the container is not yet inside an editor diagram with a
                    // MasterDetailViewModel, and such containers are skipped.
                    var presenter = diagram.Diagram.With(x => x.View).With(x => x.ViewModel as MasterDetailViewModel).With(x => x.Presenter);
                    if(presenter != null) {
                        var meta = presenter.Queries[elem.Name].Meta;
                        var position = meta.Pos;
                        diagram.Position = new System.Windows.Point(position.X, position.Y);
                        var size = meta.Size;
                        diagram.Width = size.Width;
                        diagram.Height = size.Height;
                        // Turned on after the stored bounds are applied, so bounds callbacks
                        // raised synchronously by these assignments still find the flag false and
                        // do not write back into the metadata.
                        diagram.AllowChangePositionInSelectionItemData();
                    }
                }
            }
            // Marks the layout as handled, so the items keep the saved bounds set above.
            e.Handled = true;
        }
    }
}
