/*
 * Lets XAML obtain a new AdditionalOperandsCountToVisibilityConverter instance each time this
 * markup extension is evaluated.
 */
using System;
using System.Windows.Markup;
using DevExpress.Xpf.Editors.Filtering;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class AdditionalOperandsCountToVisibilityConverterExtension : MarkupExtension {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return new AdditionalOperandsCountToVisibilityConverter();
        }
    }
}
