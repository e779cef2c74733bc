/*
 * Holds the settings for an EF connection. Through the POCO change callbacks, each change to the
 * default-connection flag, the save flag, the connection name or the connection string raises
 * ConnectionParametersChanged, so listeners can re-read the settings.
 */
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using System;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
	[POCOViewModel]
	public class ConfigureEFConnectionStringPage : WizardPageBase, IConfigureEFConnectionStringPageView {
		EventHandler connectionParametersChanged;

		public event EventHandler ConnectionParametersChanged {
			add { connectionParametersChanged += value; }
			remove { connectionParametersChanged -= value; }
		}

		public override string Description { get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageEFConnectionProperties); } }

		[BindableProperty(OnPropertyChangedMethodName = "RaiseConnectionParametersChanged")]
		public virtual bool UseDefaultConnectionString { get; set; }

		[BindableProperty(OnPropertyChangedMethodName = "RaiseConnectionParametersChanged")]
		public virtual bool ShouldSaveConnectionString { get; set; }

		public virtual bool CanSaveConnectionString { get; protected set; }

		[BindableProperty(OnPropertyChangedMethodName = "RaiseConnectionParametersChanged")]
		public virtual string ConnectionName { get; set; }

		[BindableProperty(OnPropertyChangedMethodName = "RaiseConnectionParametersChanged")]
		public virtual string ConnectionString { get; set; }

		protected void RaiseConnectionParametersChanged() {
			connectionParametersChanged.Do(x => x(this, EventArgs.Empty));
		}

		void IConfigureEFConnectionStringPageView.SetCanSaveToStorage(bool value) {
			CanSaveConnectionString = value;
			// Once saving becomes possible, the save flag is switched on, but a later false never
			// switches it off here, so an earlier choice is kept. A change made this way also
			// raises ConnectionParametersChanged through the property's callback.
			ShouldSaveConnectionString |= CanSaveConnectionString;
		}
	}
}
