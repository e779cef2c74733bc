/*
 * Turns a set of query names plus one shared command into a sequence of QueryCommand objects for a
 * WPF multi-binding. It converts one way only and returns itself as its markup extension value, so
 * it can be used inline in XAML.
 */
namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    using DevExpress.Utils;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Markup;

    public class QueryNameToQueryCommandConverter : MarkupExtension, IMultiValueConverter {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // If any bound value is not yet resolved, the converter yields null instead of running
            // the type checks below.
            if (values.Any<object>(x => x == DependencyProperty.UnsetValue))
            {
                return null;
            }
            IEnumerable<string> names = Guard.ArgumentMatchType<IEnumerable<string>>(values[0], "values[0]");
            ICommand arg = Guard.ArgumentMatchType<ICommand>(values[1], "values[1]");
            // The result is a lazy sequence, so each enumeration builds new QueryCommand objects
            // around the same command.
            return names.Select<string, QueryCommand>(x => new QueryCommand(x, arg));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider) => 
            this;
    }
}
