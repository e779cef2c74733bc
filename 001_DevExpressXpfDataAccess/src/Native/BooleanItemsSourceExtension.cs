using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using DevExpress.DataAccess.Sql;

namespace DevExpress.Xpf.DataAccess.Native {
    public class BooleanItemsSourceExtension : MarkupExtension {
        /// <summary>
        /// The attribute only guides serialization; the auto-property itself starts as false, so
        /// the order is false, true unless FirstValue is set.
        /// </summary>
        [DefaultValue(true)]
        public bool FirstValue { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            return FirstValue ? new[] { true, false } : new[] { false, true };
        }
    }
}
