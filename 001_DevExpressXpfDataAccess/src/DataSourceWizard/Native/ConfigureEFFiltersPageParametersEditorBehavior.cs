/*
 * Connects a ParametersEditor2 control to a DBSetFilterViewModel. While attached, the behavior
 * listens for the editor's RenameParameter event and passes the old and new names to the view
 * model bound through ViewModel. Attaching subscribes the handler and detaching removes it, so the
 * editor keeps no reference to the behavior after it is removed.
 */
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Native.ConnectionParameters;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.DataAccess.Native.Editors;
using DevExpress.Xpf.DataAccess.Native.Helpers;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Interactivity;
using System.Linq.Expressions;
using DevExpress.DataAccess.UI.EntityFramework;
using Mvvm = DevExpress.Mvvm;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public class ConfigureEFFiltersPageParametersEditorBehavior : Behavior<ParametersEditor2> {
        public static readonly System.Windows.DependencyProperty ViewModelProperty;

        static ConfigureEFFiltersPageParametersEditorBehavior() {
            // Registers ViewModel as a dependency property with a null default so it can be
            // supplied by data binding.
            DependencyPropertyRegistrator<ConfigureEFFiltersPageParametersEditorBehavior>.New()
                .Register(d => d.ViewModel, out ViewModelProperty, (DBSetFilterViewModel)null);
        }

        public DBSetFilterViewModel ViewModel {
            get { return (DBSetFilterViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        protected override void OnAttached() {
            base.OnAttached();
            this.AssociatedObject.RenameParameter += OnRenameParameter;
        }

        protected override void OnDetaching() {
            base.OnDetaching();
            this.AssociatedObject.RenameParameter -= OnRenameParameter;
        }

        void OnRenameParameter(object sender, RenameParameterEventArgs e) {
            // A rename that arrives before a view model is bound is dropped, not forwarded.
            if (ViewModel == null) return;
            ViewModel.OnRenameParameter(e.OldName, e.NewName);
        }
    }
}
