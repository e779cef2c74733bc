/*
 * Lets XAML obtain a new EditorStringIdConverter each time this markup extension is evaluated.
 */
using System;
using System.Windows.Markup;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.DataAccess.Native {
    public class EditorStringIdConverterExtension : MarkupExtension {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return new EditorStringIdConverter();
        }
    }
}
