/*
 * Gives code and XAML access to localized data-access UI strings. The extension method and the
 * markup extension both return the text that DataAccessUILocalizer.GetString yields for their
 * string id.
 */
using System;
using DevExpress.DataAccess.UI.Localization;

namespace DevExpress.Xpf.DataAccess {
    internal static class DataAccessUILocalizerExtensions {
        public static string GetString(this DataAccessUIStringId stringId) {
            return DataAccessUILocalizer.GetString(stringId);
        }
    }
}
namespace DevExpress.Xpf.DataAccess.Localization {
    using System;
    using System.Windows.Markup;
    using DevExpress.DataAccess.UI.Localization;

    public class DataAccessUIStringIdExtension : MarkupExtension {
        public DataAccessUIStringId StringId { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            return DataAccessUILocalizer.GetString(StringId);
        }
    }
}
