/*
 * Shows a query builder table, taken from the data context, as a diagram container and pushes
 * edits back into the table's item data. An in-place header edit renames the table, and a warning
 * box is shown instead if the rename throws. Position and size changes are copied into the
 * selection item data only after AllowChangePositionInSelectionItemData has been called, and once
 * set, that flag stays set. The nested controller lets the container be deleted and computes
 * padding as if there were no header.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    using System;
    using System.Drawing;
    using DevExpress.DataAccess.Native.Sql.QueryBuilder;
    using DevExpress.DataAccess.UI.Localization;
    using DevExpress.Diagram.Core;
    using DevExpress.Diagram.Core.InteractiveLayout;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.POCO;
    using DevExpress.Utils;
    using DevExpress.Xpf.DataAccess.QueryBuilder;
    using DevExpress.Xpf.Diagram;

    public class QueryBuilderTableDiagramContainer : DiagramContainer {
        /// <summary>
        /// While false, moves and resizes leave the table's stored position and size untouched.
        /// </summary>
        private bool allowChangeInSelectionItemData;

        public QueryBuilderTableDiagramContainer() {
        }

        public QueryBuilderTable Table =>
            base.DataContext as QueryBuilderTable;

        public QueryBuilderDiagramControl GetDiagram() =>
            (QueryBuilderDiagramControl) base.GetDiagram();

        protected override DiagramContainerController CreateContainerController() => 
            new QueryBuilderTableDiagramContainerController(this);

        protected override void OnClosedEditor(DiagramClosedEditorEventArgs e)
        {
            base.OnClosedEditor(e);
            // With no view attached, the edited name is discarded and the table keeps its old
            // name.
            if (GetDiagram().View == null)
            {
                return;
            }
            Table.Do(table => {
                try
                {
                    table.TableItemData.Name = e.NewValue;
                }
                catch (Exception exception)
                {
                    // The message box is reached through the view, its query builder UI and its
                    // accessor, and if any link is null no warning appears.
                    GetDiagram().With(x => x.View).With(x => x.QueryBuilderUI).With(x => x.MessageBoxAccessor).Do(accessor => accessor.DoWithService(dialog => dialog.ShowMessage(exception.Message, DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageBoxWarningTitle), MessageButton.OK, MessageIcon.Warning)));
                    return;
                }
                // Raised only after a successful rename so that bindings to Name refresh; a failed
                // rename skips it.
                table.RaisePropertyChanged(x => x.Name);
            });
        }

        internal void AllowChangePositionInSelectionItemData()
        {
            this.allowChangeInSelectionItemData = true;
        }

        protected override void OnBoundsChanged(DiagramItemBoundsChangedEventArgs e)
        {
            base.OnBoundsChanged(e);
            SelectionItemData selectionItemData = Table.With(x => x.TableItemData);
            if (this.allowChangeInSelectionItemData && (selectionItemData != null))
            {
                // WPF double coordinates are narrowed to float for the stored data, so an X of
                // 10.5 is stored as 10.5f.
                selectionItemData.Position = new PointFloat(Convert.ToSingle(e.NewPosition.X), Convert.ToSingle(e.NewPosition.Y));
                selectionItemData.Size = new SizeF(Convert.ToSingle(e.NewSize.Width), Convert.ToSingle(e.NewSize.Height));
            }
        }

        protected class QueryBuilderTableDiagramContainerController : DiagramContainerController {
            public QueryBuilderTableDiagramContainerController(QueryBuilderTableDiagramContainer item) : base(item)
            {
            }

            internal override bool CanDeleteCore() => 
                true;

            /// <summary>
            /// Passing null instead of the header makes the padding ignore any header text.
            /// </summary>
            internal override IActualPaddingInfo CalculateActualPadding(System.Windows.Size itemSize, string header) => 
                base.CalculateActualPadding(itemSize, null);
        }
    }
}
