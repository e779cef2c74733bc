/*
 * Supplies the aggregate choices for a query builder column to a one-way binding. A bare asterisk
 * gets a short list, and every other column gets the whole AggregationType enumeration; the markup
 * extension lets XAML create the converter inline.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Data;
using DevExpress.Data.Access;
using DevExpress.DataAccess.Native.Sql.QueryBuilder;
using DevExpress.DataAccess.Sql;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.DataAccess.Native.Editors;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class AggregateItemsSourceConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // The value must be a ColumnDataItem: null fails on the property read below, and any
            // other type fails the cast.
            var item = (ColumnDataItem)value;
            // Only an asterisk with no table gets None and Count; a table-qualified asterisk or
            // any named column gets every AggregationType value.
            return item.ColumnKind == ColumnDataItem.Kind.Asterisk && item.Table == null
                ? new[] { AggregationType.None, AggregationType.Count }
                : Enum.GetValues(typeof(AggregationType));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    public class AggregateItemsSourceConverterExtension : MarkupExtension {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            // Each use in markup gets its own converter instance.
            return new AggregateItemsSourceConverter();
        }
    }
}
