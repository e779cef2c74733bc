/*
 * Chooses which expression editor template a parameter value uses, based on the ParameterEditor
 * attached to the value's content.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class ParameterExpressionEditorViewTemplateSelector : DataTemplateSelector {
        public DataTemplate ExpressionEditorControlTemplate { get; set; }
        public DataTemplate ExpressionEditorTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            var uiTypeEditorValue = item as UITypeEditorValue;
            if(uiTypeEditorValue == null)
                return null;
            // The cast throws if Content is not a DependencyObject.
            var dependencyObject = (DependencyObject)uiTypeEditorValue.Content;
            var parameterEditor = ParameterEditor.GetEditor(dependencyObject);
            if(parameterEditor == null)
                return null;
            // ExpressionEditorControlTemplate is returned when UseLegacyExpressionEditor is false,
            // and ExpressionEditorTemplate otherwise.
            if(!parameterEditor.UseLegacyExpressionEditor)
                return ExpressionEditorControlTemplate;
            return ExpressionEditorTemplate;
        }
    }
}
