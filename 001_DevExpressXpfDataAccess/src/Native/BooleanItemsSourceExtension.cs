using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using DevExpress.DataAccess.Sql;

namespace DevExpress.Xpf.DataAccess.Native {
    public class BooleanItemsSourceExtension : MarkupExtension {
        /// <summary>
        /// Starts as false, as the attribute tells serialization, so the order is false, true
        /// unless FirstValue is set.
        /// </summary>
        [DefaultValue(false)]
        public bool FirstValue { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            return FirstValue ? new[] { true, false } : new[] { false, true };
        }
    }
}
