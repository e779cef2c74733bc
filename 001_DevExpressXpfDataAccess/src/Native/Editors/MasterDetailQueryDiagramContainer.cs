/*
 * Displays one query as a diagram container and links its on-screen bounds to the presenter's
 * query metadata. The static constructor stops the container from being copied, rotated, deleted,
 * edited, given new items or dragged as a container, and turns its header on. Bounds changes are
 * saved as float position and size in the metadata, but only after the layout behavior has enabled
 * that. A left double-click opens the query editor through the presenter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Utils;
using DevExpress.Xpf.DataAccess.Native.Editors.MasterDetail.ViewModels;
using DevExpress.Xpf.Diagram;
using System.Windows.Input;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class MasterDetailQueryDiagramContainer : DiagramContainer {
        public MasterDetailEditorDiagramControl Diagram { get { return GetDiagram() as MasterDetailEditorDiagramControl; } }
        public MasterDetailQuery Query { get { return DataContext as MasterDetailQuery; } }
        /// <summary>
        /// Null when the DataContext is not a MasterDetailQuery, instead of throwing.
        /// </summary>
        public string QueryName { get { return Query.With(x => x.Name); } }

        static MasterDetailQueryDiagramContainer() {
            DependencyPropertyRegistrator<MasterDetailQueryDiagramContainer>.New().OverrideMetadata(DiagramItem.CanCopyProperty, false).
                OverrideMetadata(DiagramItem.CanRotateProperty, false).
                OverrideMetadata(DiagramItem.CanDeleteProperty, false).
                OverrideMetadata(DiagramContainer.ShowHeaderProperty, true).
                OverrideMetadata(DiagramContainer.CanAddItemsProperty, false).
                OverrideMetadata(DiagramItem.CanEditProperty, false).
                OverrideMetadata(DiagramContainer.DragModeProperty, ContainerDragMode.None);
        }

        /// <summary>
        /// Stays false until the layout behavior applies the stored bounds, so changes made before
        /// that are not saved.
        /// </summary>
        bool allowChangeInSelectionItemData;
        internal void AllowChangePositionInSelectionItemData() {
            allowChangeInSelectionItemData = true;
        }

        protected override void OnBoundsChanged(DiagramItemBoundsChangedEventArgs e) {
            base.OnBoundsChanged(e);
            if(Diagram == null || Diagram.View == null || Query == null)
                return;
            var viewModel = Diagram.View.ViewModel as MasterDetailViewModel;
            if(viewModel == null)
                return;
            var meta = viewModel.Presenter.Queries[Query.Name].Meta;
            // Metadata can be null, in which case nothing is saved; the WPF double values are
            // narrowed to single precision here.
            if (allowChangeInSelectionItemData && meta != null) {
                meta.Pos = new PointFloat(System.Convert.ToSingle(e.NewPosition.X), System.Convert.ToSingle(e.NewPosition.Y));
                meta.Size = new System.Drawing.SizeF(System.Convert.ToSingle(e.NewSize.Width), System.Convert.ToSingle(e.NewSize.Height));
            }
        }

        protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs e) {
            base.OnPreviewMouseDoubleClick(e);
            // Only a left double-click on a container that has a query and an attached view opens
            // the editor; handling it stops the event from going further.
            if(Diagram == null || Diagram.View == null || Query == null || e.ChangedButton != MouseButton.Left)
                return;
            Diagram.View.Presenter.EditQuery(Query.Name);
            e.Handled = true;
        }

        protected override DiagramContainerController CreateContainerController() {
            return new MasterDetailQueryDiagramContainerController(this);
        }

        protected class MasterDetailQueryDiagramContainerController : DiagramContainerController {
            public MasterDetailQueryDiagramContainerController(MasterDetailQueryDiagramContainer item)
                : base(item) {
            }

            internal override DevExpress.Diagram.Core.InteractiveLayout.IActualPaddingInfo CalculateActualPadding(Size itemSize, string header) {
                // Passes a null header, so the header text plays no part in the container's
                // computed padding.
                return base.CalculateActualPadding(itemSize, null);
            }
        }
    }
}
