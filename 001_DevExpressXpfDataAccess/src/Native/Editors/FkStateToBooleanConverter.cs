/*
 * Maps a foreign-key state to Visibility, despite the Boolean in its name. A value equal to the
 * configured FKState gives Visible, and null or any other state gives Collapsed. ProvideValue
 * returns the instance itself, so FKState can be set inline in XAML. ConvertBack always throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.DataAccess.Native.Sql.QueryBuilder;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class FKStateToBooleanConverter : MarkupExtension, IValueConverter {
        public SelectionItemData.FKState FKState { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            return (value != null && (SelectionItemData.FKState)value == FKState) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotSupportedException(); }


        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
    }
}
