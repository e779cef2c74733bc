/*
 * Markup extension that exposes theme resource keys for the filter condition control.
 */
using DevExpress.Xpf.Editors.Filtering.Themes;
using DevExpress.Xpf.Utils.Themes;

namespace DevExpress.Xpf.DataAccess.Native.Editors
{
   public class ConditionControlThemeKeyExtension : ThemeKeyExtensionBase<ConditionControlThemeKeys> { }
}
