/*
 * Builds a diagram model of the query from the view model's Selection, a flat list where an entry
 * with Parent -1 is a table and any other entry is a column whose Parent is its table's Id. Tables
 * go into Items along with their columns, and each key column pair of a column's joins becomes a
 * connector in Connectors. The view follows Selection's ListChanged, each entry's PropertyChanged
 * and each column's JoinedTo ListChanged, and forwards changes as notifications on the matching
 * table or column. The joins dictionary keeps a copy of each column's joins, so a reset can find
 * the connectors to drop.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
 using DevExpress.DataAccess.Native.Sql;
 using DevExpress.DataAccess.Native.Sql.QueryBuilder;
 using DevExpress.DataAccess.Sql;
 using DevExpress.Mvvm;
 using DevExpress.Mvvm.Native;
 using DevExpress.Mvvm.POCO;
 using DevExpress.Mvvm.UI.Native;
 using DevExpress.Xpf.Diagram;
using DiagramControl = DevExpress.Xpf.Diagram.DiagramControl;

namespace DevExpress.Xpf.DataAccess.QueryBuilder {
    [TemplatePart(Name = PART_DiagramControl, Type = typeof(DiagramControl))]
    public class DiagramQueryBuilderView : QueryBuilderViewBase {
        const string PART_DiagramControl = "PART_DiagramControl";

        public static readonly DependencyProperty ItemsProperty;
        static readonly DependencyPropertyKey ItemsPropertyKey;
        public static readonly DependencyProperty ConnectorsProperty;
        static readonly DependencyPropertyKey ConnectorsPropertyKey;

        /// <summary>
        /// The property names are worked out once, so OnItemPropertyChanged can match incoming
        /// names with plain string comparisons.
        /// </summary>
        static DiagramQueryBuilderView() {
            DependencyPropertyRegistrator<DiagramQueryBuilderView>.New()
                .RegisterReadOnly(d => d.Items, out ItemsPropertyKey, out ItemsProperty, null)
                .RegisterReadOnly(d => d.Connectors, out ConnectorsPropertyKey, out ConnectorsProperty, null)
                .OverrideDefaultStyleKey();

            AggregatedPropertyName = ExpressionHelper.GetPropertyName<SelectionItemData, bool>(x => x.Aggregated);
            GroupedByPropertyName = ExpressionHelper.GetPropertyName<SelectionItemData, bool>(x => x.GroupedBy);
            SortedAscPropertyName = ExpressionHelper.GetPropertyName<SelectionItemData, bool>(x => x.SortedAsc);
            SortedDescPropertyName = ExpressionHelper.GetPropertyName<SelectionItemData, bool>(x => x.SortedDesc);
            SelectedPropertyName = ExpressionHelper.GetPropertyName<SelectionItemData, bool?>(x => x.Selected);
        }

        public DiagramQueryBuilderView() {
            Items = new ObservableCollection<QueryBuilderTable>();
            Connectors = new ObservableCollection<QueryBuilderColumnsConnector>();
            // Tracked entries, in the order they were added, with an index into them taken from
            // Selection's events.
            selectionItemsData = new Collection<SelectionItemData>();
            joins = new Dictionary<BindingList<Join>, ICollection<Join>>();
        }

        public ObservableCollection<QueryBuilderTable> Items {
            get { return (ObservableCollection<QueryBuilderTable>)GetValue(ItemsProperty); }
            private set { SetValue(ItemsPropertyKey, value); }
        }

        public ObservableCollection<QueryBuilderColumnsConnector> Connectors {
            get { return (ObservableCollection<QueryBuilderColumnsConnector>)GetValue(ConnectorsProperty); }
            private set { SetValue(ConnectorsPropertyKey, value); }
        }

        protected override void OnQueryBuilderViewModelChanged() {
            base.OnQueryBuilderViewModelChanged();
            // The old view model's handlers and items go first, so its events no longer reach
            // this view and its items do not stay beside the new ones.
            if(subscribedViewModel != null) {
                subscribedViewModel.Selection.ListChanged -= OnSelectionListChanged;
                // A copy is iterated because RemoveItem removes each entry from
                // selectionItemsData.
                foreach(SelectionItemData itemData in selectionItemsData.ToArray())
                    RemoveItem(itemData);
                Connectors.Clear();
            }
            subscribedViewModel = QueryBuilderViewModel;
            if(QueryBuilderViewModel != null) {
                QueryBuilderViewModel.Selection.ListChanged += OnSelectionListChanged;
                // Entries are added in Selection order, so a table must come before its columns,
                // or the Single lookup in AddItem throws.
                foreach(SelectionItemData itemData in QueryBuilderViewModel.Selection) {
                    AddItem(itemData);
                    // Connectors resolve their columns through Selection itself, so a join whose
                    // other column comes later in the list still gets its connector.
                    foreach(var join in itemData.JoinedTo) AddConnectors(join);
                }
            }
        }

        void OnJoinedToListChanged(object sender, ListChangedEventArgs e) {
            var joinList = (BindingList<Join>)sender;
            // Single throws unless exactly one tracked entry owns this JoinedTo list. The owning
            // column's ForeignKey is raised on every change to the list, whatever its kind.
            QueryBuilderColumn column = FindColumnBySelectionItemData(selectionItemsData.Single(x => x.JoinedTo == joinList));
            column.RaisePropertyChanged(x => x.ForeignKey);
            switch(e.ListChangedType) {
                case ListChangedType.ItemAdded:
                    AddConnectors(joinList[e.NewIndex]);
                    // The join is also recorded in the copy, so that a later reset can match its
                    // connectors.
                    joins[joinList].Add(joinList[e.NewIndex]);
                    break;
                case ListChangedType.Reset:
                    // The copy holds the joins as they were before the reset, because the list may
                    // already be empty when Reset is raised.
                    var joinSet = joins[joinList];
                    // Iterate a snapshot because matching connectors are removed from Connectors
                    // inside the loop. A join with several key column pairs has a connector for
                    // each, so its joins leave the copy only after the loop.
                    var removedJoins = new List<Join>();
                    foreach(var connector in Connectors.ToArray())
                        if(joinSet.Any(x => Join.EqualityComparer.Equals(x, connector.Join))) {
                            Connectors.Remove(connector);
                            removedJoins.Add(connector.Join);
                        }
                    foreach(var join in removedJoins)
                        joinSet.Remove(join);
                    break;
            }
        }

        void OnSelectionListChanged(object sender, ListChangedEventArgs e) {
            switch (e.ListChangedType) {
                case ListChangedType.ItemAdded:
                    AddItem(QueryBuilderViewModel.Selection[e.NewIndex]);
                    break;
                case ListChangedType.ItemDeleted:
                    // The index from Selection is applied to selectionItemsData, so the two lists
                    // must stay in the same order.
                    RemoveItem(selectionItemsData[e.NewIndex]);
                    break;
            }
        }

        protected override void RenameTable(string name) {
            base.RenameTable(name);
            // Until the template supplies the diagram control, only the base rename runs.
            if (diagramControl == null) return;
            diagramControl.ShowEditor();
        }

        void AddItem(SelectionItemData item) {
            SubscribeOnSelectionItemData(item);
            selectionItemsData.Add(item);
            // A column's table must already be in Items, or Single throws.
            if (item.Parent == -1)
                Items.Add(QueryBuilderTable.Create(item));
            else {
                Items.Single(x => x.Id == item.Parent).Columns.Add(QueryBuilderColumn.Create(item));
                // Only columns get join tracking; tables have no JoinedTo subscription.
                OnSelectionColumnDataAdded(item);
            }
        }

        void RemoveItem(SelectionItemData item) {
            UnsubscribeFromSelectionItemData(item);
            selectionItemsData.Remove(item);
            // A table's entry is found by matching its own Id, and a column only ends its join
            // tracking.
            if (item.Parent == -1)
                Items.Remove(Items.Single(x => x.Id == item.Id));
            else
                OnSelectionColumnDataRemoved(item);
        }

        void SubscribeOnSelectionItemData(SelectionItemData item) {
            item.PropertyChanged += OnItemPropertyChanged;
        }

        void UnsubscribeFromSelectionItemData(SelectionItemData item) {
            item.PropertyChanged -= OnItemPropertyChanged;
        }

        void OnSelectionColumnDataAdded(SelectionItemData column) {
            column.JoinedTo.ListChanged += OnJoinedToListChanged;
            var collection = new Collection<Join>();
            foreach(var join in column.JoinedTo)
                collection.Add(join);
            // The copy is a snapshot of the joins at this moment; adding the same JoinedTo list
            // twice makes the dictionary throw.
            joins.Add(column.JoinedTo, collection);
        }

        void OnSelectionColumnDataRemoved(SelectionItemData column) {
            joins.Remove(column.JoinedTo);
            column.JoinedTo.ListChanged -= OnJoinedToListChanged;
        }

        void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
            var item = (SelectionItemData)sender;
            if (e.PropertyName == SelectedPropertyName) {
                // A change to a column's Selected is raised on the column and also on its table,
                // so the table is notified as well.
                if (item.Parent == -1) {
                    FindTableBySelectionItemData(item).RaisePropertyChanged(x => x.Selected);
                } else {
                    FindColumnBySelectionItemData(item).RaisePropertyChanged(x => x.Selected);
                    FindTableBySelectionItemData(item).RaisePropertyChanged(x => x.Selected);
                }
            } else if (e.PropertyName == AggregatedPropertyName)
                FindColumnBySelectionItemData(item).RaisePropertyChanged(x => x.Aggregated);
            else if (e.PropertyName == GroupedByPropertyName)
                FindColumnBySelectionItemData(item).RaisePropertyChanged(x => x.GroupedBy);
            else if (e.PropertyName == SortedAscPropertyName)
                FindColumnBySelectionItemData(item).RaisePropertyChanged(x => x.SortedAsc);
            else if (e.PropertyName == SortedDescPropertyName)
                FindColumnBySelectionItemData(item).RaisePropertyChanged(x => x.SortedDesc);
        }

        void AddConnectors(Join join) {
            // Each key column pair makes its own connector, so a join on two column pairs gives
            // two connectors.
            foreach (var nodes in join.KeyColumns) {
                SelectionItemData column1 = QueryBuilderViewModel.Selection.FindNode(join.Parent.ActualName,
                    nodes.ParentKeyColumn);
                SelectionItemData column2 = QueryBuilderViewModel.Selection.FindNode(join.Nested.ActualName,
                    nodes.NestedKeyColumn);
                // A pair whose parent or nested column is not in Selection gets no connector.
                if (column1 != null && column2 != null) {
                    QueryBuilderColumnsConnector connector =
                        new QueryBuilderColumnsConnector(column1.Id, column2.Id);
                    // The Contains check keeps an equal connector from being added twice, and
                    // EnsureJoin is called only for the connector that is actually added.
                    if (!Connectors.Contains(connector)) {
                        connector.EnsureJoin(join);
                        Connectors.Add(connector);
                    }
                }
            }
        }

        void RemoveConnectors() {
        }

        QueryBuilderColumn FindColumnBySelectionItemData(SelectionItemData itemData) {
            // Searches every table's columns for the column that wraps this exact data object, and
            // returns null when none matches.
            return (from table in Items from column in table.Columns where column.ColumnItemData == itemData select column).FirstOrDefault();
        }

        QueryBuilderTable FindTableBySelectionItemData(SelectionItemData itemData) {
            // A table is matched by its own Id and a column by its Parent, so a column with Parent
            // 3 finds the table whose Id is 3.
            int id = itemData.Parent == -1 ? itemData.Id : itemData.Parent;
            return Items.FirstOrDefault(x => x.Id == id);
        }

        readonly Collection<SelectionItemData> selectionItemsData;
        /// <summary>
        /// Keyed by the JoinedTo list instance, so a ListChanged sender can be used directly as the
        /// key.
        /// </summary>
        readonly IDictionary<BindingList<Join>, ICollection<Join>> joins;
        /// <summary>
        /// The view model whose Selection events are hooked is kept, so they can be unhooked after
        /// QueryBuilderViewModel has changed.
        /// </summary>
        QueryBuilderViewModel subscribedViewModel;

        DiagramControl diagramControl;
        static readonly string AggregatedPropertyName;
        static readonly string GroupedByPropertyName;
        static readonly string SortedAscPropertyName;
        static readonly string SortedDescPropertyName;
        static readonly string SelectedPropertyName;

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // The as-cast leaves the field null when the template has no matching part.
            diagramControl = GetTemplateChild(PART_DiagramControl) as DiagramControl;
        }
    }

    public class DiagramQueryBuilderViewExtension : MarkupExtension {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return new DiagramQueryBuilderView();
        }
    }
}
