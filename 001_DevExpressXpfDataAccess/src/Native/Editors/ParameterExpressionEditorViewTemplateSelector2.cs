/*
 * Picks the expression editor template for an expression editor view model: the control template,
 * unless the model asks for the legacy editor.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
	using System.Windows;
	using System.Windows.Controls;
	public class ParameterExpressionEditorViewTemplateSelector2 :
		DataTemplateSelector {
		public DataTemplate ExpressionEditorControlTemplate { get; set; }
		public DataTemplate ExpressionEditorTemplate { get; set; }
		public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container) {
			// The direct cast throws for any item of another type, and a null item throws when its
			// flag is read.
			var viewModel = (ExpressionEditorViewModel)item;
			if(!viewModel.UseLegacyExpressionEditor) {
				return ExpressionEditorControlTemplate;
			}
			return ExpressionEditorTemplate;
		}
	}
}
