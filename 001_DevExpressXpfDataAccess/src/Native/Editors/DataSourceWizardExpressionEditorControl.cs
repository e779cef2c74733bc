/*
 * An expression editor for the data source wizard that builds its context once, when it is
 * constructed. Each time ParameterService changes, the context's parameter list is emptied and
 * refilled from the new service. Saving also requires non-blank text.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    using System.Linq;
    using System.Windows;
    using DevExpress.Data;
    using DevExpress.Data.Controls.ExpressionEditor;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpf.ExpressionEditor;
    using DevExpress.DataAccess.Wizard.Services;

    public class DataSourceWizardExpressionEditorControl : ExpressionEditorControl {
        public static readonly DependencyProperty ParameterServiceProperty;

        static DataSourceWizardExpressionEditorControl() {
            DependencyPropertyRegistrator<DataSourceWizardExpressionEditorControl>.New()
                .Register(d => d.ParameterService, out ParameterServiceProperty, null, d => d.OnParameterServiceChanged());
        }

        public DataSourceWizardExpressionEditorControl() {
            // Later parameter changes only alter this context's Parameters collection; the context
            // itself is not rebuilt.
            Context = ExpressionEditorContextHelper.GetContext(true, true, false);
        }
        public IParameterService ParameterService {
            get { return (IParameterService)GetValue(ParameterServiceProperty); }
            set { SetValue(ParameterServiceProperty, value); }
        }
        protected override bool CanSaveExpression() {
            // Even when the base class allows saving, empty or whitespace-only text blocks it.
            return base.CanSaveExpression() && !string.IsNullOrWhiteSpace(AutoCompleteListViewModel.GetText());
        }
        void OnParameterServiceChanged() {
            if(Context == null)
                return;
            // Clearing before adding keeps parameters from an earlier service from piling up. When
            // the service is set to null, Do skips the action and the list stays empty.
            Context.Parameters.Clear();
            ParameterService.Do(x => {
                Context.Parameters.AddRange(x.Parameters.Select(p => new ParameterInfo(p)));
            });
        }
    }
}
