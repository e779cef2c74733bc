/*
 * A lookless control for picking stored procedures, styled by a theme template. It takes the
 * available procedures through ItemsSource and holds the current selection in EditValue, which
 * binds two-way by default so selections flow back to the bound source.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class ChooseEFStoredProceduresEditor : Control {
        public static readonly DependencyProperty EditValueProperty;
        public static readonly DependencyProperty ItemsSourceProperty;
        static ChooseEFStoredProceduresEditor() {
            // OverrideDefaultStyleKey keys the default style to this type, so the theme's template
            // for it applies.
            DependencyPropertyRegistrator<ChooseEFStoredProceduresEditor>.New()
                .Register(d => d.EditValue, out EditValueProperty, new List<object>(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
                .Register(d => d.ItemsSource, out ItemsSourceProperty, (IEnumerable<StoredProcedureViewInfo>)null)
                .OverrideDefaultStyleKey();
        }
        public List<object> EditValue {
            get { return (List<object>)GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }
        public IEnumerable<StoredProcedureViewInfo> ItemsSource {
            get { return (IEnumerable<StoredProcedureViewInfo>)GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }
    }
}
