/*
 * A control holding an expression string in EditValue, a parameter service, and a read-only
 * factory that a template can call to create QueryParameterExpressionEditorLogic for an
 * IExpressionEditor. The factory is assigned once in the constructor but reads EditValue and
 * ParameterService only when it is invoked. ParameterService must therefore be non-null by the
 * time the factory runs.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    using System;
    using System.Windows;
    using DevExpress.Data;
    using DevExpress.Data.ExpressionEditor;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Native;
    using System.Windows.Controls;
    using DevExpress.DataAccess.Native.Sql;
    using DevExpress.Data.Filtering;
    using DevExpress.DataAccess.Wizard.Services;

    public class DataSourceWizardExpressionUITypeEditor : Control {
        /// <summary>
        /// The private key lets only this class set EditorLogicFunc; outside code sees only the
        /// public read-only EditorLogicFunc property.
        /// </summary>
        private static readonly DependencyPropertyKey EditorLogicFuncPropertyKey;

        public static readonly DependencyProperty EditorLogicFuncProperty;
        public static readonly DependencyProperty EditValueProperty;

        public static readonly DependencyProperty ParameterServiceProperty;

        static DataSourceWizardExpressionUITypeEditor() {
            DependencyPropertyRegistrator<DataSourceWizardExpressionUITypeEditor>.New()
                .Register(d => d.EditValue, out EditValueProperty, null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
                .RegisterReadOnly(d => d.EditorLogicFunc, out EditorLogicFuncPropertyKey, out EditorLogicFuncProperty, null)
                .Register(d => d.ParameterService, out ParameterServiceProperty, null).OverrideDefaultStyleKey();
        }

        public DataSourceWizardExpressionUITypeEditor() {
            // The lambda captures this control, not the current values, so each call uses the
            // EditValue and parameters present at that moment.
            EditorLogicFunc = editor => new QueryParameterExpressionEditorLogic(editor, EditValue, ParameterService.Parameters);
        }
        public Func<IExpressionEditor, ExpressionEditorLogic> EditorLogicFunc {
            get { return (Func<IExpressionEditor, ExpressionEditorLogic>)GetValue(EditorLogicFuncProperty); }
            private set { SetValue(EditorLogicFuncPropertyKey, value); }
        }
        public string EditValue {
            get { return (string)GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }
        public IParameterService ParameterService {
            get { return (IParameterService)GetValue(ParameterServiceProperty); }
            set { SetValue(ParameterServiceProperty, value); }
        }
    }
}
