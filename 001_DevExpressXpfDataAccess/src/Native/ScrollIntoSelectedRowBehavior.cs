/*
 * Keeps a tree list's selected row visible. Attaching subscribes to the control's SelectionChanged
 * event, each change scrolls the view to the selected row, and detaching unsubscribes.
 */
using System.Linq;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.DataAccess.Native {
    using DevExpress.Mvvm.Native;

    public class ScrollIntoSelectedRowBehavior : Behavior<TreeListControl> {
        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.SelectionChanged += OnSelectionChanged;
        }
        void OnSelectionChanged(object sender, TreeListSelectionChangedEventArgs e) {
            int[] selectedRowHandles = AssociatedObject.GetSelectedRowHandles();
            // Nothing is scrolled when no rows are selected or several are.
            if(selectedRowHandles.IsSingle())
                AssociatedObject.View.ScrollIntoView(selectedRowHandles.First());
        }
        protected override void OnDetaching() {
            base.OnDetaching();
            AssociatedObject.SelectionChanged -= OnSelectionChanged;
        }
    }
}
