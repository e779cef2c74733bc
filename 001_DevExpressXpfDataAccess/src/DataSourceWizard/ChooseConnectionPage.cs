/*
 * Backs the wizard step where the user either picks an existing SQL connection by name or asks to
 * create a new one. The wizard feeds it through the IChooseConnectionPageView members:
 * SetConnections fills the list, SetSelectedConnection preselects a name, and
 * ExistingConnectionName reads the choice back. Changing the selection or the new-connection
 * toggle raises Changed, so listeners can re-check the page.
 */
using System;
using System.Collections.Generic;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard;
using DevExpress.DataAccess.Wizard.Model;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class ChooseConnectionPage : WizardPageBase, IChooseConnectionPageView {
        readonly SqlWizardOptions options;

        event EventHandler changed;
        public event EventHandler Changed {
            add { changed = (EventHandler)Delegate.Combine(changed, value); }
            remove { changed = (EventHandler)Delegate.Remove(changed, value); }
        }

        public override string Description {
            get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageChooseConnection); }
        }

        public bool AllowCreateNewConnection {
            // Reads the options given to the constructor; for example, options that include
            // DisableNewConnections make this false.
            get { return !options.HasFlag(SqlWizardOptions.DisableNewConnections); }
        }

        /// <summary>
        /// Through the POCO view model proxy, setting either bound property calls RaiseChanged
        /// after the value changes.
        /// </summary>
        [BindableProperty(OnPropertyChangedMethodName = "RaiseChanged")]
        public virtual bool ShouldCreateNewConnection { get; set; }

        [BindableProperty(OnPropertyChangedMethodName = "RaiseChanged")]
        public virtual string SelectedConnection { get; set; }

        /// <summary>
        /// Virtual, so replacing it in SetConnections after the view is bound raises a property
        /// change notification.
        /// </summary>
        public virtual IEnumerable<string> AvailableConnections { get; protected set; }

        public ChooseConnectionPage(SqlWizardOptions options) {
            this.options = options;
        }
        protected void RaiseChanged() {
            // Do invokes the handlers only when at least one is subscribed, so raising with no
            // listeners does nothing.
            changed.Do(x => x(this, EventArgs.Empty));
        }

        string IChooseConnectionPageView.ExistingConnectionName { get { return SelectedConnection; } }

        void IChooseConnectionPageView.SetConnections(IEnumerable<string> connectionNames) {
            AvailableConnections = connectionNames;
        }

        void IChooseConnectionPageView.SetSelectedConnection(string connectionName) {
            SelectedConnection = connectionName;
        }
    }
}
