/*
 * Chooses the data template for an ExpressionEditorView item. It returns
 * ExpressionEditorControlTemplate when the view does not ask for the legacy editor and
 * ExpressionEditorTemplate when it does. Any other item, including null, gets no template.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.DataAccess.Native.Editors;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public class ExpressionEditorViewTemplateSelector : DataTemplateSelector {
        public DataTemplate ExpressionEditorControlTemplate { get; set; }

        public DataTemplate ExpressionEditorTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            var expressionEditorView = item as ExpressionEditorView;
            if(expressionEditorView == null)
                return null;
            return !expressionEditorView.UseLegacyExpressionEditor ? ExpressionEditorControlTemplate : ExpressionEditorTemplate;
        }
    }
}
