/*
 * Backs the wizard step for picking an Entity Framework connection string or asking for a new one.
 * The wizard pushes names in through SetConnections and may override the pick with
 * SetSelectedConnection, while ExistingConnectionName hands the selection back. Unlike the SQL
 * connection page, replacing the list here also resets the selection, and any selection or toggle
 * change raises Changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class ChooseEFConnectionStringPage : WizardPageBase, IChooseEFConnectionStringPageView {
        event EventHandler changed;
        public event EventHandler Changed {
            add { changed = (EventHandler)Delegate.Combine(changed, value); }
            remove { changed = (EventHandler)Delegate.Remove(changed, value); }
        }

        public override string Description {
            get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageChooseEFConnectionString); }
        }

        public virtual IEnumerable<string> AvailableConnections { get; set; }

        /// <summary>
        /// By the POCO naming convention this runs after AvailableConnections is replaced and
        /// selects its first name; an empty list leaves the selection null. Setting the selection
        /// raises Changed when the value differs.
        /// </summary>
        protected void OnAvailableConnectionsChanged() {
            SelectedConnection = AvailableConnections.FirstOrDefault();
        }

        [BindableProperty(OnPropertyChangedMethodName = "RaiseChanged")]
        public virtual string SelectedConnection { get; set; }

        [BindableProperty(OnPropertyChangedMethodName = "RaiseChanged")]
        public virtual bool ShouldCreateNewConnection { get; set; }

        protected void RaiseChanged() {
            changed.Do(x => x(this, EventArgs.Empty));
        }

        string IChooseEFConnectionStringPageView.ExistingConnectionName {
            get { return SelectedConnection; }
        }

        /// <summary>
        /// Needs no setup; all page state arrives through SetConnections and SetSelectedConnection.
        /// </summary>
        void IChooseEFConnectionStringPageView.Initialize() {
        }

        void IChooseEFConnectionStringPageView.SetConnections(IEnumerable<string> connectionNames) {
            AvailableConnections = connectionNames;
        }

        /// <summary>
        /// Call this after SetConnections, because replacing the list afterwards overwrites the
        /// choice with the first name.
        /// </summary>
        void IChooseEFConnectionStringPageView.SetSelectedConnection(string connectionName) {
            SelectedConnection = connectionName;
        }
    }
}
