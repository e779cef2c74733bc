/*
 * Page view model for the step that offers to save a connection. The wizard calls
 * SetCanSaveToStorage, which both enables and pre-checks saving the connection string. It calls
 * SetConnectionUsesServerAuth, which only enables the credentials option.
 */
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class SaveConnectionPage : WizardPageBase, ISaveConnectionPageView {
        public override string Description => DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageSaveConnection);
        
        public virtual string ConnectionName { get; set; }

        public virtual bool ShouldSaveConnectionString { get; set; }
        public virtual bool ShouldSaveCredentials { get; set; }
        
        public virtual bool CanSaveConnectionString { get; protected set; }
        public virtual bool CanSaveCredentials { get; protected set; }

        void ISaveConnectionPageView.SetCanSaveToStorage(bool value) {
            // Mirroring the flag means passing false also clears any earlier choice to save.
            ShouldSaveConnectionString = value;
            CanSaveConnectionString = value;
        }

        void ISaveConnectionPageView.SetConnectionUsesServerAuth(bool value) {
            CanSaveCredentials = value;
        }
    }
}
