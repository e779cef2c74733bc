/*
 * Presents one named query as a master in master-detail editing, together with menu entries for
 * every other query name the presenter knows. Choosing an entry runs a command that asks the
 * presenter to relate this group's query to the chosen one. Instances come from `ViewModelSource`,
 * which builds the POCO view-model proxy.
 */
using DevExpress.DataAccess.Native.Sql.MasterDetail;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    [POCOViewModel]
    public class RelationGroup {
        /// <summary>
        /// Use this factory instead of the protected constructor so the generated proxy type is
        /// produced.
        /// </summary>
        public static RelationGroup Create(string name, MasterDetailPresenter presenter) {
            return ViewModelSource.Create(() => new RelationGroup(name, presenter));
        }
        /// <summary>
        /// Re-evaluated on every read, so it turns false as soon as the presenter no longer lists
        /// this name.
        /// </summary>
        public bool IsValid { get { return presenter.ObjectNames.Any(n => n.Key == Name); } }
        public IEnumerable<MenuItem> AvailableDetailItems { get; private set; }
        public bool IsEditable { get; private set; }
        public string Name { get; private set; }
        readonly ObservableCollection<Relation> relations = new ObservableCollection<Relation>();
        public ObservableCollection<Relation> Relations { get { return relations; } }

        readonly MasterDetailPresenter presenter;
        protected RelationGroup(string name, MasterDetailPresenter presenter) {
            Name = name;
            this.presenter = presenter;
            // The LINQ query is deferred, so each enumeration builds fresh `MenuItem` objects from
            // the presenter's current names, always skipping this group's own name.
            AvailableDetailItems = presenter.ObjectNames.Where(p => p.Key != Name).Select(n => new MenuItem(n.Key, AddRelation));
        }

        /// <summary>
        /// `Name` becomes the master and `detailName` the detail.
        /// </summary>
        public void AddRelation(string detailName) {
            presenter.AddRelationsBetweenQueries(Name, detailName);
        }
    }

    public class MenuItem {
        public string Name { get; private set; }

        public ICommand Command { get; private set; }
        public MenuItem(string name, Action<string> execute) {
            Name = name;
            // Captures `Name`, so the command always passes the item's own name to the callback.
            Command = DelegateCommandFactory.Create(() => execute(Name));
        }
    }
}
