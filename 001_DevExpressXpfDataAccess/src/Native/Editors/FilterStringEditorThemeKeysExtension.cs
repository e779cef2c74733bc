/*
 * Theme key markup extension over the filter string editor's template keys.
 */
using DevExpress.Xpf.Utils.Themes;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
	public class FilterStringEditorThemeKeysExtension : ThemeKeyExtensionBase<FilterStringEditorTemplateKeys> { }
}
