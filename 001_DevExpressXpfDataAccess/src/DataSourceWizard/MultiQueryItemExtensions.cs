/*
 * Keeps a flat ObservableCollection of tree items in step with a source list, where each child
 * points to its parent through ParentId. An item with the AddParameter action and no children in
 * the source gets a nameless placeholder child. That placeholder is removed once real children
 * exist, or when the item carries no actions. After a child is added or removed, the parent's
 * three-state Selected is recomputed from its named children: true if all are selected, false if
 * none are, null if mixed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.DataAccess.Wizard.Presenters;
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    static class MultiQueryItemExtensions {
        public static void Update(this ObservableCollection<MultiQueryItem> items, MultiQueryItem item, IEnumerable<MultiQueryItem> sourceItems) {
            if(item.Actions == MultiQueryItemActions.None) {
                RemoveEmptyChilds(items, item.Id);
            }
            if(item.Actions.HasFlag(MultiQueryItemActions.AddParameter) && item.HasChildren(sourceItems))
                RemoveEmptyChilds(items, item.Id);
        }
        public static bool HasChildren(this MultiQueryItem item, IEnumerable<MultiQueryItem> sourceItems) {
            return sourceItems.Any(x => x.ParentId == item.Id);
        }
        public static void AddNew(this ObservableCollection<MultiQueryItem> items, MultiQueryItem item, IEnumerable<MultiQueryItem> sourceItems) {
            // The item goes at the index its Id has in sourceItems, which assumes items mirrors
            // sourceItems up to that point.
            items.Insert(sourceItems.IndexOf(x => x.Id == item.Id), item);
            if(item.Actions.HasFlag(MultiQueryItemActions.AddParameter) && !item.HasChildren(sourceItems))
                items.Insert(items.Count, new MultiQueryItem(string.Empty, false, int.MaxValue - item.Id, item.Id, MultiQueryItemActions.None));
            // SingleOrDefault throws if more than one item carries the parent's id.
            var parent = items.SingleOrDefault(x => x.Id == item.ParentId);
            if(parent == null)
                return;
            RemoveEmptyChilds(items, item.ParentId);
            var existingChilds = items.Where(x => x.ParentId == parent.Id && !string.IsNullOrEmpty(x.Name));
            // With no named children, All returns true on the empty set, so the parent becomes
            // selected here.
            parent.Selected = existingChilds.All(x => x.Selected == true) ? true : !existingChilds.Any(x => x.Selected == true) ? false : (bool?)null;
        }
        public static void RemoveExisting(this ObservableCollection<MultiQueryItem> items, MultiQueryItem item) {
            var childs = items.Where(x => x.ParentId == item.Id).ToList();
            childs.ForEach(x => items.Remove(x));
            items.Remove(item);
            var parent = items.SingleOrDefault(x => x.Id == item.ParentId);
            if(parent == null)
                return;
            var existingChilds = items.Where(x => x.ParentId == parent.Id && !string.IsNullOrEmpty(x.Name));
            // Unlike AddNew, an empty set of named children is checked first, so removing the last
            // child clears the parent to false.
            parent.Selected = !existingChilds.Any() ? false : existingChilds.All(x => x.Selected == true) ? true : !existingChilds.Any(x => x.Selected == true) ? false : (bool?)null;
        }
        static void RemoveEmptyChilds(ObservableCollection<MultiQueryItem> items, int rootId) {
            foreach(var empty in items.Where(x => x.ParentId == rootId && string.IsNullOrEmpty(x.Name)).ToArray())
                items.Remove(empty);
        }
    }
}
