/*
 * Expands tree list nodes whose Level is below Depth, for the nodes present when the behavior
 * attaches and for nodes added later. Expanding a node first expands its whole parent chain. With
 * the default Depth of 1, only level 0 nodes qualify, so their children become visible.
 */
using System;
using System.Windows;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.DataAccess.Native
{
    public class ExpandTreeListNodeBehavior : Behavior<TreeListView>
    {
        const int DefaultDepth = 1;
        public static readonly DependencyProperty DepthProperty;

        static ExpandTreeListNodeBehavior()
        {
            DependencyPropertyRegistrator<ExpandTreeListNodeBehavior>.New()
                .Register(d => d.Depth, out DepthProperty, DefaultDepth);
        }

        public int Depth
        {
            get { return (int)GetValue(DepthProperty); }
            set { SetValue(DepthProperty, value); }
        }
        protected override void OnAttached()
        {
            base.OnAttached();
            // The initial pass is queued on the dispatcher instead of running inside OnAttached.
            // The NodeChanged handler is attached at once.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                foreach (var item in AssociatedObject.Nodes)
                {
                    if (item.Level < Depth)
                        ExpandToNode(item);
                }
            }));
            AssociatedObject.NodeChanged += AssociatedObject_NodeChanged;
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.NodeChanged -= AssociatedObject_NodeChanged;
        }

        /// <summary>
        /// Only Add changes are handled, so nodes already present and later collapsed by the user
        /// are not re-expanded.
        /// </summary>
        void AssociatedObject_NodeChanged(object sender, TreeListNodeChangedEventArgs e)
        {
            if (e.ChangeType == DevExpress.Data.TreeList.NodeChangeType.Add)
            {
                if (e.Node.Level < Depth)
                    ExpandToNode(e.Node);
            }
        }
        /// <summary>
        /// Recurses up to the root before setting IsExpanded, so ancestors are expanded top-down.
        /// The recursion depth equals the node's Level, for example 3 calls for a level 2 node.
        /// </summary>
        void ExpandToNode(TreeListNode node)
        {
            if (node.ParentNode != null)
                ExpandToNode(node.ParentNode);
            node.IsExpanded = true;
        }
    }
}
