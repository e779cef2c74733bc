/*
 * A wizard page view model shows SQL queries as a tree and passes user actions to whoever
 * subscribes through IMultiQueryConfigurePageView events. The other side hands in a BindingList
 * through the explicit interface Items setter. The page copies it into the observable Items
 * collection for binding and keeps the two in step by handling ListChanged. Command methods set
 * SelectedItem before raising their event, so handlers can read the target back through
 * GetFocusedItem. Checking a node pushes its check state down to every named descendant, with a
 * busy flag and an ancestor list stopping the events this causes from starting nested propagation.
 */
namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using DevExpress.Xpf.DataAccess.Native.Editors;
    using DevExpress.DataAccess.Wizard;
    using DevExpress.DataAccess.Wizard.Presenters;
    using DevExpress.DataAccess.Wizard.Services;
    using DevExpress.DataAccess.Wizard.Views;
    using DevExpress.Mvvm.DataAnnotations;
    using DevExpress.Mvvm.Native;
    using DevExpress.Xpf.DataAccess;
    using DevExpress.DataAccess.Native;
    using DevExpress.DataAccess.Native.Sql.MasterDetail;
    using DevExpress.DataAccess.UI.Localization;
    using DevExpress.DataAccess.UI.Wizard;
    using DevExpress.DataAccess.UI.Wizard.Views;

    [POCOViewModel]
    public class MultiQueryConfigurePage : WizardPageBase, IMultiQueryConfigurePageView {
        /// <summary>
        /// List supplied through the interface Items setter; it stays null until that setter runs,
        /// and each event handler here keeps Items mirroring it.
        /// </summary>
        BindingList<MultiQueryItem> innerItems;
        readonly SqlWizardOptions options;
        readonly ICustomQueryValidator customQueryValidator;
        readonly IMasterDetailDialogAccessor masterDetailDialogAccessor;
        readonly IQueryBuilderDialogAccessor queryBuilderDialogAccessor;
        readonly IMessageBoxAccessor messageBoxAccessor;

        /// <summary>
        /// Each interface event has a private backing delegate, and each Raise method calls it
        /// through Do, which skips the call when no handler is attached.
        /// </summary>
        event ItemUpdatedEventHandler expandNode;
        event ItemUpdatedEventHandler IMultiQueryConfigurePageView.ExpandNode { add { expandNode += value; } remove { expandNode -= value; } }

        void RaiseExpandNode(MultiQueryItem item) {
            expandNode.Do(x => x(this, new ItemUpdatedEventArgs(item)));
        }

        event ItemUpdatedEventHandler itemUpdated;
        event ItemUpdatedEventHandler IMultiQueryConfigurePageView.ItemUpdated { add { itemUpdated += value; } remove { itemUpdated -= value; } }

        void RaiseItemUpdated(MultiQueryItem item) {
            itemUpdated.Do(x => x(this, new ItemUpdatedEventArgs(item)));
        }

        event EventHandler addQuery;
        event EventHandler IMultiQueryConfigurePageView.AddQuery { add { addQuery += value; } remove { addQuery -= value; } }

        void RaiseAddQuery() {
            addQuery.Do(x => x(this, EventArgs.Empty));
        }

        event EventHandler configureQuery;
        event EventHandler IMultiQueryConfigurePageView.ConfigureQuery { add { configureQuery += value; } remove { configureQuery -= value; } }

        void RaiseConfigureQuery() {
            configureQuery.Do(x => x(this, EventArgs.Empty));
        }

        event EventHandler editRelations;
        event EventHandler IMultiQueryConfigurePageView.EditRelations { add { editRelations += value; } remove { editRelations -= value; } }

        void RaiseEditRelations() {
            editRelations.Do(x => x(this, EventArgs.Empty));
        }

        event EventHandler deleteQuery;
        event EventHandler IMultiQueryConfigurePageView.DeleteQuery { add { deleteQuery += value; } remove { deleteQuery -= value; } }

        void RaiseDeleteQuery() {
            deleteQuery.Do(x => x(this, EventArgs.Empty));
        }

        event EventHandler listStateUpdated;
        event EventHandler IMultiQueryConfigurePageView.ListStateUpdated { add { listStateUpdated += value; } remove { listStateUpdated -= value; } }

        void RaiseListUpdated() {
            listStateUpdated.Do(x => x(this, EventArgs.Empty));
        }

        public MultiQueryConfigurePage(SqlWizardOptions options, ICustomQueryValidator customQueryValidator, IMasterDetailDialogAccessor masterDetailDialogAccessor, IQueryBuilderDialogAccessor queryBuilderDialogAccessor, IMessageBoxAccessor messageBoxAccessor) {
            this.options = options;
            this.customQueryValidator = customQueryValidator;
            this.masterDetailDialogAccessor = masterDetailDialogAccessor;
            this.queryBuilderDialogAccessor = queryBuilderDialogAccessor;
            this.messageBoxAccessor = messageBoxAccessor;
        }

        public override string Description { get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageConfigureMultiQuery); } }

        public virtual System.Collections.ObjectModel.ObservableCollection<MultiQueryItem> Items { get; set; }
        public virtual MultiQueryItem SelectedItem { get; set; }
        public void AddQuery() {
            RaiseAddQuery();
        }

        public void ConfigureQuery(MultiQueryItem item) {
            // SelectedItem is set first so that a ConfigureQuery handler calling GetFocusedItem
            // gets this item.
            SelectedItem = item;
            RaiseConfigureQuery();
        }

        public void DeleteQuery(MultiQueryItem item) {
            SelectedItem = item;
            // Handlers run while the item is still in innerItems; the Remove below then fires
            // ItemDeleted, which drops the matching entry from Items before the list-updated event
            // goes out.
            RaiseDeleteQuery();
            innerItems.Remove(item);
            RaiseListUpdated();
        }

        public void EditRelations() {
            RaiseEditRelations();
        }

        /// <summary>
        /// Changed only by SetEditRelationEnabled, which also tells the bound command to query
        /// CanEditRelations again.
        /// </summary>
        bool canEditRelations = true;
        public bool CanEditRelations() {
            return canEditRelations;
        }

        public void OnNodeExpanding(MultiQueryItem item) {
            RaiseExpandNode(item);
        }

        /// <summary>
        /// Ancestors of the node being propagated; a later check event for one of them is swallowed
        /// once instead of starting a new propagation, and the list is emptied when propagation
        /// ends.
        /// </summary>
        List<MultiQueryItem> parents = new List<MultiQueryItem>();
        public void OnNodeCheckedChanged(MultiQueryItem item) {
            // Unnamed items take no part in propagation; IterateChildren skips them as well.
            if(string.IsNullOrEmpty(item.Name))
                return;
            if(parents.Contains(item)) {
                parents.Remove(item);
                var parent = Items.SingleOrDefault(x => x.Id == item.ParentId);
                // The grandparent is also dropped when its check state is indeterminate (Selected
                // is null).
                if(parent != null && parents.Contains(parent) && !parent.Selected.HasValue)
                    parents.Remove(parent);
                return;
            }
            // An indeterminate state has nothing to pass down to children.
            if(!item.Selected.HasValue)
                return;
            if(busy)
                return;
            busy = true;
            IterateParents(item, parents);
            var dependentItems = new List<MultiQueryItem>();
            IterateChildren(item, dependentItems);
            // Selected has a value here, so this is just that value; for example, checking A with
            // children B and C, where C has child D, sets B, C and D to true.
            var selected = true == item.Selected;
            dependentItems.ForEach(x => x.Selected = selected);
            RaiseItemUpdated(item);
            RaiseListUpdated();
            busy = false;
            parents.Clear();
        }

        /// <summary>
        /// Depth first, matching each child's ParentId to the item's Id; the Contains check stops a
        /// node being added twice, though its subtree is still walked.
        /// </summary>
        void IterateChildren(MultiQueryItem item, List<MultiQueryItem> dependentItems) {
            var children = Items.Where(x => x.ParentId == item.Id && !string.IsNullOrEmpty(x.Name)).ToList();
            children.ForEach(x => {
                if(!dependentItems.Contains(x))
                    dependentItems.Add(x);
                IterateChildren(x, dependentItems);
            });
        }

        /// <summary>
        /// Walks up through ParentId until no parent is found; SingleOrDefault throws if two items
        /// share the parent's Id, so Ids must be unique.
        /// </summary>
        void IterateParents(MultiQueryItem item, List<MultiQueryItem> dependentItems) {
            var parent = Items.SingleOrDefault(x => x.Id == item.ParentId);
            if(parent == null)
                return;
            if(!dependentItems.Contains(parent))
                dependentItems.Add(parent);
            IterateParents(parent, dependentItems);
        }

        /// <summary>
        /// Applies each BindingList change to Items. Deletions and changes reuse e.NewIndex as a
        /// position in Items, which relies on both collections keeping the same order.
        /// </summary>
        void OnInnerListChanged(object sender, ListChangedEventArgs e) {
            switch(e.ListChangedType) {
                case ListChangedType.Reset:
                    UpdateItemsSource();
                    break;
                case ListChangedType.ItemAdded:
                    var item = innerItems[e.NewIndex];
                    Items.AddNew(item, innerItems);
                    // A newly added query becomes the focused item.
                    SelectedItem = innerItems[e.NewIndex];
                    break;
                case ListChangedType.ItemDeleted:
                    Items.RemoveExisting(Items[e.NewIndex]);
                    break;
                case ListChangedType.ItemChanged:
                    Items.Update(innerItems[e.NewIndex], innerItems);
                    break;
            }
        }

        /// <summary>
        /// Updates items already present in Items and adds the rest; items missing from innerItems
        /// are left alone.
        /// </summary>
        void UpdateItemsSource() {
            innerItems.ForEach(x => {
                if(Items.Contains(x))
                    Items.Update(x, innerItems);
                else
                    Items.AddNew(x, innerItems);
            });
        }

        BindingList<MultiQueryItem> IMultiQueryConfigurePageView.Items {
            get { return innerItems; }
            set {
                if(innerItems == value)
                    return;
                // The handler is detached from the old list so its later changes no longer reach
                // Items.
                innerItems.Do(x => x.ListChanged -= OnInnerListChanged);
                innerItems = value;
                // A fresh collection replaces the old one, so bindings get a new source; with a
                // null list, Items stays empty and nothing is subscribed.
                Items = new System.Collections.ObjectModel.ObservableCollection<MultiQueryItem>();
                innerItems.Do(x => {
                    // Items is filled before subscribing, so the initial contents do not come
                    // through ListChanged.
                    UpdateItemsSource();
                    x.ListChanged += OnInnerListChanged;
                });
            }
        }
        /// <summary>
        /// True while OnNodeCheckedChanged sets descendants' Selected, so the check events those
        /// changes cause return early.
        /// </summary>
        bool busy;
        MasterDetailRunnerBase IMultiQueryConfigurePageView.CreateMasterDetailRunner() {
            return new MasterDetailRunner(masterDetailDialogAccessor, messageBoxAccessor);
        }
        QueryBuilderRunnerBase IMultiQueryConfigurePageView.CreateQueryBuilderRunner(DevExpress.DataAccess.Sql.IDBSchemaProviderEx schemaProvider, DevExpress.DataAccess.Sql.DBSchema dbSchema, DevExpress.DataAccess.Sql.SqlDataConnection connection, IParameterService parameterService) {
            // EnableCustomSql allows hand-written SQL, validation stays on unless
            // DisableCustomQueryValidation is set, and QueryBuilderDiagramView picks the diagram
            // layout.
            return new QueryBuilderRunner(queryBuilderDialogAccessor.DoWithService, messageBoxAccessor.DoWithService, schemaProvider, dbSchema, connection, parameterService, customQueryValidator, options.HasFlag(SqlWizardOptions.EnableCustomSql), !options.HasFlag(SqlWizardOptions.DisableCustomQueryValidation), options.HasFlag(SqlWizardOptions.QueryBuilderDiagramView));
        }

        MultiQueryItem IMultiQueryConfigurePageView.GetFocusedItem() {
            return SelectedItem;
        }

        void IMultiQueryConfigurePageView.SetEditRelationEnabled(bool enabled) {
            canEditRelations = enabled;
            // Makes the EditRelations command read CanEditRelations again, so bound buttons update
            // their enabled state.
            RaiseCanExecuteChanged(() => EditRelations());
        }
    }
}
