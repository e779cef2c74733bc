/*
 * Hosts the master-detail relation editor as a diagram in which query containers hold column items
 * and connectors stand for relations. Every edit is routed through the presenter of the attached
 * editor view: deleting a connector, its context menu, double-clicking it, and dragging one column
 * onto another to create a link. Selection is kept to at most one item, which the delete command
 * and the context menu rely on. A nested controller fixes which resize handles query containers
 * show and routes connectors with a shared strategy that leaves each endpoint horizontally before
 * turning toward the other end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Diagram;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Native;
using DevExpress.Diagram.Core.Routing;
using DevExpress.Xpf.DataAccess.Native.Editors.MasterDetail.ViewModels;
using DevExpress.DataAccess.UI.Native.Sql.MasterDetail;
using DevExpress.Utils.Design;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.DataAccess.Native.Editors.MasterDetail;
using DevExpress.DataAccess.Native.Sql.MasterDetail;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Sql;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class MasterDetailEditorDiagramControl : DiagramControl {
        public MasterDetailEditorDiagramControl() {
            // Replaces the default Delete handling, so the command acts only when exactly one
            // relation connector is selected and removes that relation through the presenter
            // rather than deleting diagram items directly.
            Commands.RegisterHandlers(registrator => registrator.RegisterHandler(DiagramCommandsBase.DeleteCommand,
                                          DeleteItem,
                                          CanDeleteItem), false);
            SelectionChanged += this.OnSelectionChanged;
        }

        /// <summary>
        /// Null whenever no editor is attached or its view is not the diagram view, and every
        /// handler below checks for that before touching the presenter.
        /// </summary>
        public DiagramMasterDetailEditorView View { get { return MasterDetailEditor.GetEditor(this).With(x => x.View) as DiagramMasterDetailEditorView; } }

        void OnSelectionChanged(object sender, DiagramSelectionChangedEventArgs e) {
            // Unsubscribes while clearing because ClearSelection raises SelectionChanged again,
            // and the handler would otherwise run again from inside itself.
            SelectionChanged -= OnSelectionChanged;
            // Any multi-selection is dropped entirely rather than trimmed to one item, so a later
            // Count == 1 check sees either one item or none.
            if(SelectedItems.Count > 1)
                ClearSelection();
            SelectionChanged += OnSelectionChanged;
        }

        void DeleteItem() {
            if(View == null)
                return;
            if(SelectedItems.Count != 1 || !(SelectedItems[0] is MasterDetailDiagramConnector))
                return;
            var connector = (MasterDetailDiagramConnector)SelectedItems.Single();
            var relation = connector.Relation;
            // The relation is removed by its name plus both query and column names, passed
            // straight from the connector's relation.
            View.Presenter.RemoveCondition(relation.RelationName, relation.MasterQuery, relation.MasterColumn,
                                           relation.DetailQuery, relation.DetailColumn);
        }

        bool CanDeleteItem() {
            if(View == null)
                return false;
            // Drives whether the Delete command is enabled, so its conditions mirror the guards in
            // DeleteItem.
            return SelectedItems.Count == 1 && SelectedItems.Single() as MasterDetailDiagramConnector != null;
        }

        protected override IEnumerable<IBarManagerControllerAction> CreateContextMenu() {
            // Returning no actions leaves the diagram without a context menu for anything that is
            // not a connector, including query containers and columns.
            if(View == null || PrimarySelection as MasterDetailDiagramConnector == null)
                yield break;
            var connector = (MasterDetailDiagramConnector)PrimarySelection;
            var relation = connector.Relation;
            // The edit action reads connector.Relation when the command runs, not when the menu is
            // built.
            var editRelationItem = new BarCheckItem() { Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilder_EditRelation), Command = DelegateCommandFactory.Create(() => View.Presenter.EditRelation(connector.Relation.RelationName)) };
            yield return editRelationItem;
            var deleteRelationItem = new BarCheckItem() {
                Content = DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilder_DeleteCondition),
                Command = DelegateCommandFactory.Create(() => View.Presenter.RemoveCondition(relation.RelationName, relation.MasterQuery, relation.MasterColumn,
                                                                                        relation.DetailQuery, relation.DetailColumn)),
                Glyph = DXImageHelper.GetImageSource("Delete", ImageSize.Size16x16, ImageType.Colored)
            };
            yield return deleteRelationItem;
        }
        protected override IEnumerable<IBarManagerControllerAction> CreateContextToolBar() {
            return null;
        }
        protected override DiagramController CreateController() {
            return new MasterDetailDiagramController(this);
        }
        protected override void OnCustomItemDrag(DiagramCustomItemDragEventArgs e) {
            base.OnCustomItemDrag(e);
            // Only a single column item gets the custom link drag; every other drag falls through
            // to the base behavior.
            if(e.Items.Count != 1)
                return;
            var column = e.Items.Single() as MasterDetailColumnDiagramItem;
            if(column == null)
                return;

            // Before the drag starts, each other column is shadowed when the presenter warns that
            // linking it to the dragged column gives NotUniqueColumns, so the user can see which
            // targets are poor choices while dragging.
            foreach(var item in Items.SelectMany(i => i.GetSelfAndChildren()).OfType<MasterDetailColumnDiagramItem>()) {
                if(item == column)
                    continue;
                var info = new MasterDetailInfo(column.Query.QueryName, item.Query.QueryName, column.ColumnName, item.ColumnName);
                var warn = View.Presenter.CheckForWarningsRelation(info);
                var c = item.Column;
                c.Shadowed = warn.Code == WarningCode.NotUniqueColumns;
            }

            var data = new DataObject(column.Column);
            // DoDragDrop blocks until the drop ends, so the loop below clears the shading only
            // after the drag is finished, whatever its result.
            e.Result = System.Windows.DragDrop.DoDragDrop(column, data, DragDropEffects.Move);
            foreach(var item in Items.SelectMany(i => i.GetSelfAndChildren()).OfType<MasterDetailColumnDiagramItem>())
                item.Column.Shadowed = false;

            // Marked handled so the diagram does not also move the column item itself.
            e.Handled = true;
        }
        protected override void OnShowingEditor(DiagramShowingEditorEventArgs e) {
            var connector = e.Item as MasterDetailDiagramConnector;
            // For a relation connector the relation dialog opens instead of inline text editing,
            // and Cancel stops that inline editor; other items get the default editor.
            if (connector != null && connector.Relation != null && View != null) {
                View.Presenter.EditRelation(connector.Relation.RelationName);
                e.Cancel = true;
            }
            base.OnShowingEditor(e);
        }

        protected class MasterDetailDiagramController : DiagramController {
            public MasterDetailDiagramController(MasterDetailEditorDiagramControl diagram) : base(diagram) {
                // Curved connectors use the custom right-angle strategy below instead of the
                // diagram's own curves.
                RegisterRoutingStrategy(ConnectorType.Curved, EditorCurvedRoutingStrategy.Instance);
            }

            internal override IEnumerable<DevExpress.Diagram.Core.ResizeMode> GetSelectionResizeModes() {
                // Query containers can only be resized from their top-left and bottom-right
                // handles; an empty selection also matches, because All is true for no items.
                if(this.SelectedItems.All(x => x is MasterDetailQueryDiagramContainer))
                    return new[] { DevExpress.Diagram.Core.ResizeMode.LeftTopResize, DevExpress.Diagram.Core.ResizeMode.RightBottomResize };
                return base.GetSelectionResizeModes();
            }

            public class EditorCurvedRoutingStrategy : RightAngleRoutingStrategy {
                static EditorCurvedRoutingStrategy instance;
                /// <summary>
                /// Picks the X of the first bend for one connector end, using the bounds of the
                /// container that holds the column. In left-to-right layout, a point right of the
                /// container's inner left edge bends right to max(base + 20, midpoint); otherwise
                /// it bends left to min(base - 20, midpoint). Example: container at X 100 with left
                /// padding 10, base 300, midpoint 250 gives 300 &gt; 111, so 320; base 105 gives
                /// 85. Right-to-left layout tests against the inner right edge instead.
                /// </summary>
                static double ChooseX(System.Windows.Controls.Control control, ConnectorPointInfo slot, double basePointX, double midPointX) {
                    var item = (DiagramItem)slot.Item.ParentItem();
                    var isRightToLeft = control.FlowDirection == FlowDirection.RightToLeft;
                    var outside = isRightToLeft
                        ? basePointX > item.Position.X + item.Bounds().Size.Width - item.Padding.Right - 1
                        : basePointX > item.Position.X + item.Padding.Left + 1;
                    return outside
                        ? Math.Max(basePointX + 20, midPointX)
                        : Math.Min(basePointX - 20, midPointX);
                }
                private EditorCurvedRoutingStrategy() {
                    base.AvoidShapes = false;
                    // Shapes are not avoided and items get a 20-unit margin, matching the 20-unit
                    // horizontal step used in ChooseX.
                    base.ItemMargin = 20;
                }
                public static EditorCurvedRoutingStrategy Instance {
                    // One lazily created instance is shared by every diagram that registers it.
                    get { return instance ?? (instance = new EditorCurvedRoutingStrategy()); }
                }
                protected override IEnumerable<Point> GetRoutePoints(IDiagramControl diagram, IEnumerable<IDiagramItem> items, ConnectorProxy proxy) {
                    var pointBegin = proxy.ActualPoint(ConnectorPointType.Begin);
                    var pointEnd = proxy.ActualPoint(ConnectorPointType.End);

                    // The midpoint between both ends is the limit each bend may reach, so the two
                    // horizontal runs meet or pass each other before the connector turns.
                    var midpointX = (pointBegin.X + pointEnd.X) / 2;

                    var control = (System.Windows.Controls.Control)diagram;

                    var outBeginX = ChooseX(control, proxy.Begin, pointBegin.X, midpointX);
                    var outEndX = ChooseX(control, proxy.End, pointEnd.X, midpointX);

                    // Two bends, each at the height of its own end, so the route runs horizontally
                    // out of the begin point, vertically, and horizontally into the end point.
                    return new List<Point>() { new Point(outBeginX, pointBegin.Y), new Point(outEndX, pointEnd.Y) };
                }
                protected override IEnumerable<Point> GetValidatedRoute(IDiagramControl diagram, IEnumerable<IDiagramItem> items, ConnectorProxy connectorProxy) {
                    return null;
                }
                protected override IEnumerable<Point> OnMoveMiddlePoint(ConnectorProxy proxy, int pointIndex, Point point) {
                    // Dragging a bend moves only that point to the new position and keeps the
                    // other points as they are.
                    return proxy.Points.SetElementAt(pointIndex, point);
                }
            }
        }
    }
}
