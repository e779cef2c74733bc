/*
 * A lookless control that carries a single IParameter, defaulting to null, for its theme template
 * to present.
 */
using DevExpress.Data;
using DevExpress.Mvvm.UI.Native;
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class ReportParameterPropertyGridControl : Control {
        public static readonly DependencyProperty ReportParameterProperty;

        static ReportParameterPropertyGridControl() {
            // Registration also overrides the default style key so the type's own template is
            // used.
            DependencyPropertyRegistrator<ReportParameterPropertyGridControl>.New()
                .Register(d => d.ReportParameter, out ReportParameterProperty, (IParameter)null)
                .OverrideDefaultStyleKey();
        }

		public IParameter ReportParameter
		{
			get { return (IParameter)GetValue(ReportParameterProperty); }
			set { SetValue(ReportParameterProperty, value); }
		}
	}
}
