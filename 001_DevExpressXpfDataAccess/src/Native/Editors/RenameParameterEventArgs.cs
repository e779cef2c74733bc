/*
 * Routed event data for renaming a parameter, holding the old and new names given to the
 * constructor; both are read-only after construction.
 */
using System.Windows;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class RenameParameterEventArgs : RoutedEventArgs {
        readonly string oldName;
        readonly string newName;
        public RenameParameterEventArgs(RoutedEvent routedEvent, object source, string oldName, string newName) : base(routedEvent, source) {
            this.oldName = oldName;
            this.newName = newName;
        }
        public string OldName { get { return this.oldName; } }
        public string NewName { get { return this.newName; } }
    }
}
