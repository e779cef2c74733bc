/*
 * Supplies wizard connection-property models with default values taken from a connection strategy.
 * The constructor stores the strategy and at once copies one default per editor into the
 * IConnectionParametersControl properties. It writes them through an interface cast, so each
 * assignment follows the interface map of the runtime type. A derived class that re-lists the
 * interface and declares a public property of the same name gets that value in its own property.
 * Any interface member it does not declare again keeps its value in the explicit implementation
 * here. The derived constructor body runs only after all defaults are set.
 */
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public abstract class ConnectionPropertiesModelBase : IConnectionParametersControl {
        /// <summary>
        /// This is the source of every default, and within this code only UpdateValues reads it,
        /// once, during construction.
        /// </summary>
        readonly IConnectionParametersStrategy strategy;

        /// <summary>
        /// Defaults are applied before the derived constructor body runs. Any setter that a further
        /// subclass overrides therefore runs on an object whose own constructor has not finished
        /// yet.
        /// </summary>
        protected ConnectionPropertiesModelBase(IConnectionParametersStrategy strategy) {
            this.strategy = strategy;
            UpdateValues();
        }
        /// <summary>
        /// Each text edit gets GetDefaultText, and each choice edit gets GetDefaultIndex cast
        /// straight to its enum without a range check. ServerBased inverts index 1: a default index
        /// of 1 gives false, while 0 or any other index gives true. The order of the assignments
        /// matters only if some setter reads other properties.
        /// </summary>
        void UpdateValues() {
            ((IConnectionParametersControl)this).AuthTypeBigQuery = (BigQueryAuthorizationType)strategy.GetDefaultIndex(ConnectionParameterEdits.AuthTypeBigQueryEdit);
            ((IConnectionParametersControl)this).AuthTypeMsSql = (MsSqlAuthorizationType)strategy.GetDefaultIndex(ConnectionParameterEdits.AuthTypeMsSqlEdit);
            ((IConnectionParametersControl)this).CustomString = strategy.GetDefaultText(ConnectionParameterEdits.CustomStringEdit);
            ((IConnectionParametersControl)this).Database = strategy.GetDefaultText(ConnectionParameterEdits.DatabaseEdit);
            ((IConnectionParametersControl)this).DataSetID = strategy.GetDefaultText(ConnectionParameterEdits.DataSetIDEdit);
            ((IConnectionParametersControl)this).FileName = strategy.GetDefaultText(ConnectionParameterEdits.FileNameEdit);
            ((IConnectionParametersControl)this).Hostname = strategy.GetDefaultText(ConnectionParameterEdits.HostnameEdit);
            ((IConnectionParametersControl)this).KeyFileName = strategy.GetDefaultText(ConnectionParameterEdits.KeyFileNameEdit);
            ((IConnectionParametersControl)this).OAuthClientID = strategy.GetDefaultText(ConnectionParameterEdits.OAuthClientIDEdit);
            ((IConnectionParametersControl)this).OAuthClientSecret = strategy.GetDefaultText(ConnectionParameterEdits.OAuthClientSecretEdit);
            ((IConnectionParametersControl)this).OAuthRefreshToken = strategy.GetDefaultText(ConnectionParameterEdits.OAuthRefreshTokenEdit);
            ((IConnectionParametersControl)this).Password = strategy.GetDefaultText(ConnectionParameterEdits.PasswordEdit);
            ((IConnectionParametersControl)this).Port = strategy.GetDefaultText(ConnectionParameterEdits.PortEdit);
            ((IConnectionParametersControl)this).ProjectID = strategy.GetDefaultText(ConnectionParameterEdits.ProjectIDEdit);
            ((IConnectionParametersControl)this).ServerBased = !(strategy.GetDefaultIndex(ConnectionParameterEdits.ServerBasedEdit) == 1);
            ((IConnectionParametersControl)this).ServerName = strategy.GetDefaultText(ConnectionParameterEdits.ServerNameEdit);
            ((IConnectionParametersControl)this).ServerTypeAdvantage = (AdvantageServerType)strategy.GetDefaultIndex(ConnectionParameterEdits.ServerTypeAdvantageEdit);
            ((IConnectionParametersControl)this).ServiceEmail = strategy.GetDefaultText(ConnectionParameterEdits.ServiceEmailEdit);
            ((IConnectionParametersControl)this).UserName = strategy.GetDefaultText(ConnectionParameterEdits.UserNameEdit);
        }

#region IConnectionParametersControl implementation
        /// <summary>
        /// These auto-implemented explicit members hold the values for interface members that a
        /// derived model does not expose publicly. They can be reached only through an
        /// IConnectionParametersControl reference.
        /// </summary>
        BigQueryAuthorizationType IConnectionParametersControl.AuthTypeBigQuery { get; set; }

        MsSqlAuthorizationType IConnectionParametersControl.AuthTypeMsSql { get; set; }

        string IConnectionParametersControl.CustomString { get; set; }

        string IConnectionParametersControl.Database { get; set; }

        string IConnectionParametersControl.DataSetID { get; set; }

        string IConnectionParametersControl.FileName { get; set; }

        string IConnectionParametersControl.Hostname { get; set; }

        string IConnectionParametersControl.KeyFileName { get; set; }

        string IConnectionParametersControl.OAuthClientID { get; set; }

        string IConnectionParametersControl.OAuthClientSecret { get; set; }

        string IConnectionParametersControl.OAuthRefreshToken { get; set; }

        string IConnectionParametersControl.Password { get; set; }

        string IConnectionParametersControl.Port { get; set; }

        string IConnectionParametersControl.ProjectID { get; set; }

        bool IConnectionParametersControl.ServerBased { get; set; }

        string IConnectionParametersControl.ServerName { get; set; }

        /// <summary>
        /// UpdateValues does not set this one, so it stays null until something assigns it.
        /// </summary>
        string IConnectionParametersControl.ServerNameLookup { get; set; }

        AdvantageServerType IConnectionParametersControl.ServerTypeAdvantage { get; set; }

        string IConnectionParametersControl.ServiceEmail { get; set; }

        string IConnectionParametersControl.UserName { get; set; }
#endregion
    }
}
