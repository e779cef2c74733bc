/*
 * A diagram control for the query builder. It routes right-angle and curved connectors through
 * editor-specific strategies and sends the Delete command to its own handlers. It builds context
 * menus whose items call commands on the attached View, chosen by whether the primary selection is
 * a table, a column or a connector. Dragging column items starts a WPF drag-drop carrying those
 * items; dragging a single table out to no target removes it, and dropping AvailableItemData adds
 * an item. A selection handler stops column items from being selected together with other items.
 * The nested controller narrows resize modes when every selected item is a table container.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.DataAccess.Native.Sql.QueryBuilder;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.DataAccess.QueryBuilder;
using DevExpress.Xpf.Diagram;
using DevExpress.Mvvm.Native;
using DevExpress.Diagram.Core;
using DevExpress.Mvvm;
using DevExpress.Diagram.Core.Routing;
using System.Windows.Markup;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class QueryBuilderDiagramControl : DiagramControl {
        /// <summary>
        /// Registered in the static constructor with a null default; the context menu, delete,
        /// drag-result and drop handlers all read it, and most of them do nothing while it is null.
        /// </summary>
        public static readonly DependencyProperty ViewProperty;
        static QueryBuilderDiagramControl() {
            DependencyPropertyRegistrator<QueryBuilderDiagramControl>.New()
                .Register(d => d.View, out ViewProperty, null);
        }
        public QueryBuilderDiagramControl() {
            // Connectors of these two types are routed by the editor's own strategy instances.
            RegisterRoutingStrategy(ConnectorType.RightAngle, EditorDiagramRoutingStrategy.Instance);
            RegisterRoutingStrategy(ConnectorType.Curved, EditorCurvedRoutingStrategy.Instance);
            // Delete runs DeleteItem only when CanDeleteItem allows it.
            Commands.RegisterHandlers(
                registrator => registrator.RegisterHandler(DiagramCommandsBase.DeleteCommand, DeleteItem, CanDeleteItem),
                false
            );
            SelectionChanged += OnSelectionChanged;
        }
        public DiagramQueryBuilderView View {
            get { return (DiagramQueryBuilderView)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }
        protected override System.Collections.Generic.IEnumerable<IBarManagerControllerAction> CreateContextToolBar() {
            // No context toolbar items are supplied.
            return null;
        }
        protected override System.Collections.Generic.IEnumerable<IBarManagerControllerAction> CreateContextMenu() {
            // Every menu item binds to a command on View, so without a View the iterator yields
            // nothing.
            if(View == null) {
                yield break;
            }
            if(PrimarySelection is QueryBuilderTableDiagramContainer) {
                // A table container's DataContext is its QueryBuilderTable, and the table name is
                // the parameter for both rename and delete.
                QueryBuilderTable queryBuilderTable = (QueryBuilderTable)((FrameworkElement)PrimarySelection).DataContext;
                yield return new BarButtonItem() {
                    Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilder_Rename),
                    Command = View.RenameTableCommand,
                    CommandParameter = queryBuilderTable.Name,
                };
                yield return new BarButtonItem() {
                    Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilder_Delete),
                    Command = View.RemoveTableCommand,
                    CommandParameter = queryBuilderTable.Name,
                };
            }
            if(PrimarySelection is QueryBuilderColumnDiagramItem) {
                // OnSelectionChanged unselects every non-column item once a column is selected, so
                // when a column is primary every selected item is a column and these casts match.
                // The query is lazy and is re-enumerated by each later use.
                var queryBuilderColumns = SelectedItems.Select(x => (QueryBuilderColumn)((FrameworkElement)x).DataContext);
                var queryBuilderColumn = (QueryBuilderColumn)((FrameworkElement)PrimarySelection).DataContext;
                // The Ids of all selected columns go to every command, so with three columns
                // selected each command gets a three-element array and acts on all three.
                var queryBuilderColumnIndexes = queryBuilderColumns.Select(x => x.Id).ToArray();
                // If any selected column has a null or empty name, the menu gets no column items
                // at all.
                if(queryBuilderColumns.Any(x => String.IsNullOrEmpty(x.Name))) {
                    yield break;
                }
                var addToSelectItem = new BarButtonItem() {
                    Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilder_AddToSelect),
                    Command = View.SelectItemsCommand,
                    CommandParameter = queryBuilderColumnIndexes,
                };
                // Visibility follows only the primary column's Selected property and updates as it
                // changes. This item shows while the column is not selected and the removal item
                // below shows while it is, so only one of the pair is visible.
                BindingOperations.SetBinding(addToSelectItem, BarItem.IsVisibleProperty, new Binding("Selected") { Source = queryBuilderColumn, Converter = new BooleanNegationConverter() });
                yield return addToSelectItem;
                var removeFromSelectItem = new BarButtonItem() {
                    Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilder_RemoveFromSelect),
                    Command = View.DeselectItemsCommand,
                    CommandParameter = queryBuilderColumnIndexes,
                };
                BindingOperations.SetBinding(removeFromSelectItem, BarItem.IsVisibleProperty, new Binding("Selected") { Source = queryBuilderColumn });
                yield return removeFromSelectItem;
                // The checked state of each check item reflects only the primary column, even
                // though its command receives every selected column's Id.
                yield return new BarCheckItem() {
                    Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilder_SortAscending),
                    Command = View.ChangeSortedAscCommand,
                    CommandParameter = queryBuilderColumnIndexes,
                    IsChecked = queryBuilderColumn.SortedAsc,
                    Glyph = DXImageHelper.GetImageSource("SortAsc", DevExpress.Utils.Design.ImageSize.Size16x16, DevExpress.Utils.Design.ImageType.Colored)
                };
                yield return new BarCheckItem() {
                    Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilder_SortDescending),
                    Command = View.ChangeSortedDescCommand,
                    CommandParameter = queryBuilderColumnIndexes,
                    IsChecked = queryBuilderColumn.SortedDesc,
                    Glyph = DXImageHelper.GetImageSource("SortDesc", DevExpress.Utils.Design.ImageSize.Size16x16, DevExpress.Utils.Design.ImageType.Colored)
                };
                yield return new BarCheckItem() {
                    Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilderColumns_GroupBy),
                    Command = View.ChangeGroupedByCommand,
                    CommandParameter = queryBuilderColumnIndexes,
                    IsChecked = queryBuilderColumn.GroupedBy,
                    Glyph = (ImageSource)new DXImageExtension() { Image = (DXImageInfo)new DevExpress.Xpf.Core.Native.DXImageConverter().ConvertFromInvariantString("Group_16x16.png") }.ProvideValue(null)
                };
            }
            if(PrimarySelection is QueryBuilderDiagramConnector) {
                // A connector's DataContext is a Connection whose From and To are columns. Each
                // column's Parent Id is looked up in the view model's Selection to find its table
                // name, and Single requires exactly one entry with that Id.
                var connection = (Connection)((FrameworkElement)PrimarySelection).DataContext;
                var parentColumn = (QueryBuilderColumn)connection.From;
                var nestedColumn = (QueryBuilderColumn)connection.To;
                var parentTableName = View.QueryBuilderViewModel.Selection.Single(x => x.Id == parentColumn.Parent).Name;
                var parentColumnName = parentColumn.Name;
                var nestedTableName = View.QueryBuilderViewModel.Selection.Single(x => x.Id == nestedColumn.Parent).Name;
                var nestedColumnName = nestedColumn.Name;
                // The four names are captured when the menu is built, so both commands act on the
                // relation as it was when the menu opened.
                yield return new BarCheckItem() {
                    Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilder_EditRelation),
                    Command = DelegateCommandFactory.Create(() => {
                        View.EditRelation(parentTableName, parentColumnName, nestedTableName, nestedColumnName);
                    })
                };
                yield return new BarCheckItem() {
                    Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilder_DeleteRelation),
                    Command = DelegateCommandFactory.Create(() => {
                        View.RemoveRelation(parentTableName, parentColumnName, nestedTableName, nestedColumnName);
                    })
                };
            }
        }
        protected override DiagramController CreateController() {
            return new QueryBuilderDiagramController(this);
        }
        protected override void OnCustomItemDrag(DiagramCustomItemDragEventArgs e) {
            base.OnCustomItemDrag(e);
            // Only column items are handled here; other dragged items are left to the base
            // behaviour.
            QueryBuilderColumnDiagramItem[] items = e.Items.OfType<QueryBuilderColumnDiagramItem>().ToArray();
            if(!items.Any()) {
                return;
            }
            // A null CanMove counts as movable. If any column's table forbids moving, no drag
            // starts, but the event is still marked handled below.
            if(items.All(x => x.TableItem.CanMove ?? true)) {
                // The drag data is the array of column items, offering Move or Link to the drop
                // target.
                e.Result = DragDrop.DoDragDrop(this, items.ToArray(), DragDropEffects.Move | DragDropEffects.Link);
            }
            e.Handled = true;
        }
        protected override void OnCustomItemGiveFeedback(DiagramCustomItemGiveFeedbackEventArgs e) {
            base.OnCustomItemGiveFeedback(e);
            // A lone table dragged over a place that accepts no effect shows the remove cursor,
            // because releasing it there removes the table. Any other case clears the override.
            if(e.Effects == DragDropEffects.None && e.Items.Count == 1 && e.Items.Single() is QueryBuilderTableDiagramContainer) {
                e.Cursor = DragDropCursor.Remove;
                Mouse.OverrideCursor = DiagramCursors.DragRemove;
            }
            else {
                Mouse.OverrideCursor = null;
            }
        }
        protected override void OnCustomItemDragResult(DiagramCustomItemDragResultEventArgs e) {
            base.OnCustomItemDragResult(e);
            // The cursor is reset however the drag ends, because no further feedback pass will
            // clear it. A single table released where no target accepted it, and not cancelled,
            // is removed.
            Mouse.OverrideCursor = null;
            if(!e.Canceled && e.Result == DragDropEffects.None && e.Items.Count == 1 && e.Items.Single() is QueryBuilderTableDiagramContainer) {
                QueryBuilderTableDiagramContainer tableItem = (QueryBuilderTableDiagramContainer)e.Items.Single();
                // Removal uses the same RemoveTableCommand as the context menu's Delete item,
                // keyed by the table name.
                View.Do(x => x.RemoveTableCommand.Execute(tableItem.Table.Name));
            }
        }
        protected override void OnPreviewDrop(DragEventArgs e) {
            base.OnPreviewDrop(e);
            // Marking the preview handled keeps the diagram's ordinary drop processing from also
            // acting on an available-item drop.
            if(e.Data.GetDataPresent(typeof(AvailableItemData))) {
                e.Handled = true;
                AvailableItemData availableItemData = (AvailableItemData)e.Data.GetData(typeof(AvailableItemData));
                View.Do(x => x.AddSelectedItemCommand.Execute(availableItemData.Name));
            }
        }
        private void OnSelectionChanged(object sender, DiagramSelectionChangedEventArgs e) {
            // UnselectItem changes the selection and would re-enter this handler, so it is
            // detached while items are unselected and reattached at the end.
            SelectionChanged -= OnSelectionChanged;
            bool hasColumn = false;
            var newSelection = new System.Collections.ObjectModel.Collection<DiagramItem>();
            foreach(var item in SelectedItems) {
                if(!(item is QueryBuilderColumnDiagramItem)) {
                    newSelection.Add(item);
                }
                else {
                    hasColumn = true;
                }
            }
            // Selecting a table and a column unselects the table and keeps the column. Selecting
            // two tables unselects both, leaving nothing selected. A single non-column item on its
            // own stays selected.
            if(hasColumn || newSelection.Count > 1) {
                foreach(var item in newSelection) {
                    UnselectItem(item);
                }
            }
            SelectionChanged += OnSelectionChanged;
        }
        private void DeleteItem() {
            if(View == null) {
                return;
            }
            // CanDeleteItem has already required exactly one selected item.
            DiagramItem item = SelectedItems.Single();
            if(item is QueryBuilderTableDiagramContainer) {
                QueryBuilderTable queryBuilderTable = (QueryBuilderTable)((FrameworkElement)item).DataContext;
                View.RemoveTableCommand.Execute(queryBuilderTable.Name);
            }
            else {
                (item as QueryBuilderDiagramConnector).Do(connector => {
                    // From and To are node ids in Selection, and each node's Parent leads to its
                    // table. The names are passed as parent table, parent column, nested table and
                    // nested column, the same order the context menu uses for RemoveRelation.
                    SelectionItemData.List selection = View.QueryBuilderViewModel.Selection;
                    SelectionItemData sourceForeignKey = selection.FindNode(connector.DataItem.From);
                    SelectionItemData sourceParent = selection.FindNode(sourceForeignKey.Parent);
                    SelectionItemData targetPrimaryKey = selection.FindNode(connector.DataItem.To);
                    SelectionItemData targetParent = selection.FindNode(targetPrimaryKey.Parent);
                    View.RemoveRelation(sourceParent.Name, sourceForeignKey.Name, targetParent.Name, targetPrimaryKey.Name);
                });
            }
        }
        private bool CanDeleteItem() {
            if(View == null) {
                return false;
            }
            if(SelectedItems.Count != 1) {
                return false;
            }
            DiagramItem item = SelectedItems.Single();
            // Only tables and relations can be deleted; column items cannot.
            return (item is QueryBuilderTableDiagramContainer || item is QueryBuilderDiagramConnector);
        }
        protected class QueryBuilderDiagramController : DiagramController {
            public QueryBuilderDiagramController(QueryBuilderDiagramControl diagram) : base(diagram) {
            }
            internal override System.Collections.Generic.IEnumerable<DevExpress.Diagram.Core.ResizeMode> GetSelectionResizeModes() {
                // When every selected item is a table container, only Resize and SingleDirection
                // are offered; an empty selection also passes All. Any other selection gets the
                // base modes.
                if(SelectedItems.All(x => x is QueryBuilderTableDiagramContainer)) {
                    return new DevExpress.Diagram.Core.ResizeMode[] { DevExpress.Diagram.Core.ResizeMode.Resize, DevExpress.Diagram.Core.ResizeMode.SingleDirection };
                }
                return base.GetSelectionResizeModes();
            }
        }
    }
}
