/*
 * Gives diagram binding an identity key for each item: a column's key is its query name joined to
 * its column name, for example query "Orders" and column "Id" give "OrdersId". Any other object is
 * its own key, and the markup extension returns itself so XAML can use it directly.
 */
using System;
using System.Windows.Markup;
using DevExpress.Diagram.Core;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class MasterDetailKeySelectorExtension : MarkupExtension, IKeySelector {
        object IKeySelector.GetKey(object obj) {
            var column = obj as MasterDetailColumn;
            if(column == null)
                return obj;
            return column.Query.Name + column.Name;
        }
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
    }
}
