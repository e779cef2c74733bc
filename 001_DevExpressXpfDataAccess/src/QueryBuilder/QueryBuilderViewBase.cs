/*
 * Base control for a query builder view. It turns UI commands and relation edits into calls on the
 * bound QueryBuilderViewModel. Handlers that receive ids look up SelectionItemData entries in the
 * view model's Selection and use a parent entry's Name as the table name. They pass table and
 * column names to the view model, together with callbacks that open editors or show message boxes.
 * Those callbacks dereference QueryBuilderUI, so EnsureQueryBuilderUI must have been called before
 * the view model runs any of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.DataAccess.Native.Sql.QueryBuilder;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.DataAccess.Native;
using DevExpress.Xpf.DataAccess.Native.Editors;

namespace DevExpress.Xpf.DataAccess.QueryBuilder {
    public abstract class QueryBuilderViewBase : Control {
        public static readonly DependencyProperty QueryBuilderViewModelProperty;

        /// <summary>
        /// Registers the view model property with a null default. Its change callback forwards to
        /// the virtual OnQueryBuilderViewModelChanged. The chained OverrideDefaultStyleKey call
        /// applies to this type.
        /// </summary>
        static QueryBuilderViewBase() {
            var dependencyPropertyRegistrator = DependencyPropertyRegistrator<QueryBuilderViewBase>.New();
            dependencyPropertyRegistrator.Register(d => d.QueryBuilderViewModel, out QueryBuilderViewModelProperty, null,
                d => d.OnQueryBuilderViewModelChanged()).OverrideDefaultStyleKey();
        }

        /// <summary>
        /// Each command is created once per instance around a handler. Because most handlers are
        /// virtual, overrides in derived classes run when the command executes. OnEditJoin is
        /// private, so it cannot be overridden.
        /// </summary>
        protected QueryBuilderViewBase() {
            addSelectedItemCommand = DelegateCommandFactory.Create<string>(AddSelectedItem);
            removeTableCommand = DelegateCommandFactory.Create<string>(RemoveTable);
            renameTableCommand = DelegateCommandFactory.Create<string>(RenameTable);
            onEditJoinCommand = DelegateCommandFactory.Create<string>(OnEditJoin);
            joinTableCommand = DelegateCommandFactory.Create<int>(JoinTable);
            selectItemsCommand = DelegateCommandFactory.Create<int[]>(SelectItems);
            deselectItemsCommand = DelegateCommandFactory.Create<int[]>(DeselectItems);
            changeSortedAscCommand = DelegateCommandFactory.Create<int[]>(ChangeSortedAsc);
            changeSortedDescCommand = DelegateCommandFactory.Create<int[]>(ChangeSortedDesc);
            changeGroupedByCommand = DelegateCommandFactory.Create<int[]>(ChangeGroupedBy);
        }

        public QueryBuilderViewModel QueryBuilderViewModel {
            get { return (QueryBuilderViewModel)GetValue(QueryBuilderViewModelProperty); }
            set { SetValue(QueryBuilderViewModelProperty, value); }
        }

        /// <summary>
        /// An empty hook, invoked by the property's change callback each time QueryBuilderViewModel
        /// is assigned a different value.
        /// </summary>
        protected virtual void OnQueryBuilderViewModelChanged() {}

        readonly DevExpress.Mvvm.ICommand<string> addSelectedItemCommand;
        readonly DevExpress.Mvvm.ICommand<string> removeTableCommand;
        readonly DevExpress.Mvvm.ICommand<string> renameTableCommand;
        readonly DevExpress.Mvvm.ICommand<string> onEditJoinCommand;
        readonly DevExpress.Mvvm.ICommand<int> joinTableCommand;
        readonly DevExpress.Mvvm.ICommand<int[]> selectItemsCommand;
        readonly DevExpress.Mvvm.ICommand<int[]> deselectItemsCommand;
        readonly DevExpress.Mvvm.ICommand<int[]> changeSortedAscCommand;
        readonly DevExpress.Mvvm.ICommand<int[]> changeSortedDescCommand;
        readonly DevExpress.Mvvm.ICommand<int[]> changeGroupedByCommand;
        public DevExpress.Mvvm.ICommand<string> AddSelectedItemCommand { get { return addSelectedItemCommand; } }
        public DevExpress.Mvvm.ICommand<string> RemoveTableCommand { get { return removeTableCommand; } }
        public DevExpress.Mvvm.ICommand<string> RenameTableCommand { get { return renameTableCommand; } }
        public DevExpress.Mvvm.ICommand<string> OnEditJoinCommand { get { return onEditJoinCommand; } }
        public DevExpress.Mvvm.ICommand<int> JoinTableCommand { get { return joinTableCommand; } }
        public DevExpress.Mvvm.ICommand<int[]> SelectItemsCommand { get { return selectItemsCommand; } }
        public DevExpress.Mvvm.ICommand<int[]> DeselectItemsCommand { get { return deselectItemsCommand; } }
        public DevExpress.Mvvm.ICommand<int[]> ChangeSortedAscCommand { get { return changeSortedAscCommand; } }
        public DevExpress.Mvvm.ICommand<int[]> ChangeSortedDescCommand { get { return changeSortedDescCommand; } }
        public DevExpress.Mvvm.ICommand<int[]> ChangeGroupedByCommand { get { return changeGroupedByCommand; } }

        /// <summary>
        /// This is assigned only through EnsureQueryBuilderUI. The editor factories and every
        /// dialog helper below read it without a null check.
        /// </summary>
        public IQueryBuilderUI QueryBuilderUI { get; private set; }

        /// <summary>
        /// CircularRelationWarning is handed to the view model so it can tell the user when the new
        /// relation would form a cycle.
        /// </summary>
        public void AddRelation(string parentTableName, string parentColumnName, string nestedTableName, string nestedColumnName) {
            QueryBuilderViewModel.OnAddRelation(parentTableName, parentColumnName, nestedTableName, nestedColumnName,
                CircularRelationWarning);
        }

        /// <summary>
        /// Editing an existing relation uses the restricted editor, which cannot add or remove
        /// items. If the join type has to change, the view model can ask first through
        /// ConfirmJoinTypeUpdating.
        /// </summary>
        public void EditRelation(string parentTableName, string parentColumnName, string nestedTableName, string nestedColumnName) {
            QueryBuilderViewModel.OnEditRelation(parentTableName, parentColumnName, nestedTableName, nestedColumnName,
                CreateRelationEditorView,
                ConfirmJoinTypeUpdating);
        }

        /// <summary>
        /// The view model can call ConfirmTablesRemoving to have the user approve any tables that
        /// removing the relation would drop.
        /// </summary>
        public void RemoveRelation(string parentTableName, string parentColumnName, string nestedTableName, string nestedColumnName) {
            QueryBuilderViewModel.OnRemoveRelation(parentTableName, parentColumnName, nestedTableName, nestedColumnName,
                ConfirmTablesRemoving);
        }

        protected virtual void AddSelectedItem(string tableName) {
            QueryBuilderViewModel.OnTableAddToSelection(tableName, CreateJoinEditorView);
        }

        /// <summary>
        /// Resolves the item and then its parent by Id. For example, item 5 named "Orders" with
        /// Parent 2, where item 2 is named "Customers", gives OnJoinWithForeignKey("Customers",
        /// "Orders"). First throws if either id is absent from Selection.
        /// </summary>
        protected virtual void JoinTable(int id) {
            var selectionItemData = QueryBuilderViewModel.Selection.First(x => x.Id == id);
            var name = selectionItemData.Name;
            var parent = QueryBuilderViewModel.Selection.First(x => x.Id == selectionItemData.Parent).Name;
            QueryBuilderViewModel.OnJoinWithForeignKey(parent, name);
        }

        /// <summary>
        /// This editor allows adding and removing items, and it is used when a table is added to
        /// the selection or a join is edited.
        /// </summary>
        protected virtual IJoinEditorView CreateJoinEditorView() {
            JoinEditorView joinEditorView = new JoinEditorView(QueryBuilderUI.JoinEditorDialogAccessor);
            joinEditorView.AllowAddItems = true;
            joinEditorView.AllowRemoveItems = true;
            return joinEditorView;
        }

        /// <summary>
        /// The relation editor differs from the join editor only in that adding and removing items
        /// is turned off.
        /// </summary>
        protected virtual IJoinEditorView CreateRelationEditorView() {
            JoinEditorView joinEditorView = new JoinEditorView(QueryBuilderUI.JoinEditorDialogAccessor);
            joinEditorView.AllowAddItems = false;
            joinEditorView.AllowRemoveItems = false;
            return joinEditorView;
        }

        protected virtual void RemoveTable(string name) {
            QueryBuilderViewModel.OnTableRemoveFromSelection(name, ConfirmTablesRemoving);
        }

        /// <summary>
        /// A no-op here; derived views can override it to support renaming.
        /// </summary>
        protected virtual void RenameTable(string name) {}

        void OnEditJoin(string name) {
            QueryBuilderViewModel.OnEditJoin(name, CreateJoinEditorView);
        }

        /// <summary>
        /// Where walks Selection in its own order, not in the order of ids, and ids repeated in the
        /// array do not repeat an item. Each matched item adds one query grid entry.
        /// </summary>
        protected virtual void SelectItems(int[] ids) {
            IEnumerable<SelectionItemData> columns = QueryBuilderViewModel.Selection.Where(item => ids.Any(x => x == item.Id));
            foreach (var column in columns) {
                string tableName;
                string columnName;
                // A Parent of -1 marks a table-level item, so its own Name is the table and no
                // column name is passed.
                if(column.Parent == -1) {
                    tableName = column.Name;
                    columnName = null;
                }
                else {
                    // Single throws unless exactly one Selection item has this Id.
                    tableName = QueryBuilderViewModel.Selection.Single(x => x.Id == column.Parent).Name;
                    columnName = column.Name;
                }

                QueryBuilderViewModel.OnColumnAddToQueryGrid(-1, tableName, columnName, true);
            }
        }

        /// <summary>
        /// Only the Selected flag on the matched items changes, and nothing is passed to the view
        /// model.
        /// </summary>
        protected virtual void DeselectItems(int[] ids) {
            IEnumerable<SelectionItemData> columns = QueryBuilderViewModel.Selection.Where(item => ids.Any(x => x == item.Id));
            foreach(var item in columns) {
                item.Selected = false;
            }
        }

        /// <summary>
        /// Every matched item is treated as a column with a parent. Single throws when no item has
        /// the Id given in Parent, or when more than one does. The same holds for the descending
        /// sort and group-by handlers below.
        /// </summary>
        protected virtual void ChangeSortedAsc(int[] ids) {
            IEnumerable<SelectionItemData> columns = QueryBuilderViewModel.Selection.Where(item => ids.Any(x => x == item.Id));
            foreach(var column in columns) {
                string tableName = QueryBuilderViewModel.Selection.Single(x => x.Id == column.Parent).Name;
                string columnName = column.Name;
                QueryBuilderViewModel.OnColumnChangeSortedAsc(tableName, columnName);
            }
        }

        protected virtual void ChangeSortedDesc(int[] ids) {
            IEnumerable<SelectionItemData> columns = QueryBuilderViewModel.Selection.Where(item => ids.Any(x => x == item.Id));
            foreach(var column in columns) {
                string tableName = QueryBuilderViewModel.Selection.Single(x => x.Id == column.Parent).Name;
                string columnName = column.Name;
                QueryBuilderViewModel.OnColumnChangeSortedDesc(tableName, columnName);
            }
        }

        protected virtual void ChangeGroupedBy(int[] ids) {
            IEnumerable<SelectionItemData> columns = QueryBuilderViewModel.Selection.Where(item => ids.Any(x => x == item.Id));
            foreach(var column in columns) {
                string tableName = QueryBuilderViewModel.Selection.Single(x => x.Id == column.Parent).Name;
                string columnName = column.Name;
                QueryBuilderViewModel.OnColumnChangeGroupBy(tableName, columnName);
            }
        }

        /// <summary>
        /// Stores the UI services that the editor factories and the message box helpers rely on.
        /// </summary>
        internal void EnsureQueryBuilderUI(IQueryBuilderUI queryBuilderUI) {
            QueryBuilderUI = queryBuilderUI;
        }

        /// <summary>
        /// The table names become a bullet list inside the localized message. For example, ["A",
        /// "B"] yields "\t• A,\n\t• B.\n". confirm starts false and becomes true only when the
        /// dialog returns OK. If the service callback never runs, the method returns false.
        /// </summary>
        bool ConfirmTablesRemoving(IEnumerable<string> tables) {
            var confirm = false;
            var message = string.Format(DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryDesignControlRemoveTables),
                string.Join(",\n", tables.Select(x => string.Format("\t• {0}",x))) + ".\n");
            QueryBuilderUI.MessageBoxAccessor.DoWithService(dialog => {
                if(dialog.ShowMessage(message, DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageBoxWarningTitle),
                    MessageButton.OKCancel, MessageIcon.Warning) == MessageResult.OK)
                    confirm = true;
            });
            return confirm;
        }

        /// <summary>
        /// Works the same way as ConfirmTablesRemoving: the answer is true only when the user
        /// presses OK in the warning box that names both tables.
        /// </summary>
        bool ConfirmJoinTypeUpdating(string parentTableName, string nestedTableName) {
            var confirm = false;
            string message = string.Format(DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilderJoinTypeUpdatingConfirmation),
                parentTableName, nestedTableName);
            QueryBuilderUI.MessageBoxAccessor.DoWithService(dialog => {
                if(dialog.ShowMessage(message, DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageBoxWarningTitle),
                    MessageButton.OKCancel, MessageIcon.Warning) == MessageResult.OK)
                    confirm = true;
            });
            return confirm;
        }

        /// <summary>
        /// The message box shows only an OK button and its result is ignored, so the user is only
        /// informed and is not asked to decide.
        /// </summary>
        void CircularRelationWarning(string parentTableName, string parentColumnName, string nestedTableName, string nestedColumnName) {
            QueryBuilderUI.MessageBoxAccessor.DoWithService(dialog => {
                string message = string.Format(DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryBuilderCircularRelationWarning),
                    parentTableName, parentColumnName, nestedTableName, nestedColumnName);
                string title = DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageBoxWarningTitle);
                dialog.ShowMessage(message, title, MessageButton.OK, MessageIcon.Warning);
            });
        }
    }
}
