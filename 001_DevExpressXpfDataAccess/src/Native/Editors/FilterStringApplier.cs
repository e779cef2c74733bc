/*
 * Hands the FilterStringEditor this behavior is attached to over to its Applier, if one is set, so
 * the applier can connect itself to that editor.
 */
using System.Windows;
using DevExpress.DataAccess.Native.Data;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.DataAccess.DataSourceWizard.Native;
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    class FilterStringApplier : Behavior<FilterStringEditor> {
        public static readonly DependencyProperty ApplierProperty;
        static FilterStringApplier() {
            DependencyPropertyRegistrator<FilterStringApplier>.New()
                .Register(d => d.Applier, out ApplierProperty, (IEditorApplier<FilterStringEditor>)null);
        }
        public IEditorApplier<FilterStringEditor> Applier {
            get { return (IEditorApplier<FilterStringEditor>)GetValue(ApplierProperty); }
            set { SetValue(ApplierProperty, value); }
        }
        protected override void OnAttached() {
            base.OnAttached();
            // Applier is read only at attachment, so it must be set beforehand. A value set later
            // is not connected.
            if(Applier == null)
                return;
            AssociatedObject.Do(x => Applier.Connect(x));
        }
    }
}
