/*
 * Holds the field values for the connection-parameters step of the data source wizard and passes
 * them to and from a per-provider strategy. Selecting a provider, either directly or through
 * SetProvider or SetParameters, swaps in that provider's strategy, which resets every field to the
 * strategy's defaults and may update whether databases can be listed. GetParameters and
 * SetParameters then let the strategy build parameters from these fields or fill the fields from
 * existing parameters. ConnectionName is derived from the strategy and made unique against the
 * names given to SetExistingConnections, which must be called before ConnectionName is read
 * without a custom name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.DataAccess;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Native.Sql;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.UI.Wizard;
using DevExpress.DataAccess.Wizard;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;
using DevExpress.Xpf.DataAccess.Native;


namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public class ConnectionParametersViewModel : IConnectionParametersControl {
        readonly DevExpress.DataAccess.Wizard.IWizardRunnerContext context;
        readonly IOpenFileDialogAccessor openFileDialogAccessor;
        readonly IMessageBoxAccessor messageBoxAccessor;
        string customConnectionName;
        /// <summary>
        /// Ordinal, case-sensitive set of taken names. It stays null until SetExistingConnections
        /// runs, and CreateUniqueName reads it.
        /// </summary>
        HashSet<string> existingConnections;
        IEnumerable<ProviderLookupItem> providers;

        /// <summary>
        /// Stays null until a provider is selected. While it is null, GetParameters returns null
        /// and ConnectionName falls back to the core "Connection".
        /// </summary>
        IConnectionParametersStrategy strategy;

        public virtual BigQueryAuthorizationType AuthTypeBigQuery { get; set; }
        public virtual MsSqlAuthorizationType AuthTypeMsSql { get; set; }
        public virtual string CustomString { get; set; }
        public virtual string Database { get; set; }
        public virtual string DataSetID { get; set; }

        /// <summary>
        /// SetProvider searches this list, so it must be assigned before any provider key is looked
        /// up.
        /// </summary>
        public IEnumerable<ProviderLookupItem> DataProviders {
            get { return providers; }
            [EditorBrowsable(EditorBrowsableState.Never), System.ComponentModel.Browsable(false)]
            set { providers = value; }
        }

        public virtual ProviderLookupItem SelectedDataProvider { get; set; }

        public virtual string FileName { get; set; }
        public virtual string Hostname { get; set; }
        public virtual string KeyFileName { get; set; }

        /// <summary>
        /// A custom name is returned as it is, even an empty string, because only null is checked.
        /// Otherwise the strategy's name is made unique. For example, with no strategy and existing
        /// names {"Connection", "Connection 1"}, the result is "Connection 2".
        /// </summary>
        public string ConnectionName {
            get {
                if(customConnectionName != null)
                    return customConnectionName;
                string core = (strategy == null) ? "Connection" : strategy.GetConnectionName(this);
                return CreateUniqueName(core);
            }
            set {
                customConnectionName = value;
            }
        }

        public virtual string OAuthClientID { get; set; }
        public virtual string OAuthClientSecret { get; set; }
        public virtual string OAuthRefreshToken { get; set; }
        public virtual string Password { get; set; }
        public virtual string Port { get; set; }
        public virtual string ProjectID { get; set; }
        public virtual bool ServerBased { get; set; }
        public virtual string ServerName { get; set; }
        public virtual string ServerNameLookup { get; set; }
        public virtual AdvantageServerType ServerTypeAdvantage { get; set; }
        public virtual string ServiceEmail { get; set; }
        public virtual string UserName { get; set; }

        /// <summary>
        /// Written only when the new strategy's edit set includes Database. For other strategies it
        /// keeps its previous value.
        /// </summary>
        public virtual bool CanGetDataBases { get; protected set; }
        public virtual bool CanSelectDatabase { get; protected set; }
        public virtual IEnumerable<string> Databases { get; protected set; }

        public event System.EventHandler AuthenticationTypeChanged;

        public ConnectionParametersViewModel(DevExpress.DataAccess.Wizard.IWizardRunnerContext context, IOpenFileDialogAccessor openFileDialogAccessor, IMessageBoxAccessor messageBoxAccessor) {
            this.context = context;
            this.openFileDialogAccessor = openFileDialogAccessor;
            this.messageBoxAccessor = messageBoxAccessor;
        }

        /// <summary>
        /// Turns database selection off while the list loads and back on afterwards. The strategy
        /// of the selected provider supplies the names, with a wait form and a warning-level
        /// exception handler. Databases is replaced by whatever ended up in the list.
        /// </summary>
        public void GetDataBases() {
            CanSelectDatabase = false;
            List<string> result = new List<string>();
            DbDataConnectionControlsHelper.FillLookupEdit(result, () => SelectedDataProvider.With(x => x.Strategy.GetDatabases(this).ToArray()), context.WaitFormActivator,
                context.CreateExceptionHandler(ExceptionHandlerKind.WarnHandle, DataAccessUIStringId.ConnectionProperties_DatabaseListLoadingError.GetString()), messageBoxAccessor, DataAccessUIStringId.ConnectionProperties_DatabaseListLoadingError.GetString());
            Databases = result;
            CanSelectDatabase = true;
        }

        [Command(false)]
        public DataConnectionParametersBase GetParameters() {
            if(strategy == null)
                return null;
            return strategy.GetConnectionParameters(this);
        }

        /// <summary>
        /// The order matters here. SetProvider triggers the strategy swap, which resets all fields
        /// to defaults. Only after that does InitializeControl copy the values from the given
        /// parameters, so the defaults do not overwrite them. A key that is not registered throws
        /// KeyNotFoundException before any field changes.
        /// </summary>
        [Command(false)]
        public void SetParameters(DataConnectionParametersBase value) {
            this.SetProvider(DataConnectionParametersRepository.Instance.GetKeyByItem(value));
            strategy.InitializeControl(this, value);
        }

        /// <summary>
        /// Matches keys by exact, case-sensitive string equality and takes the first match.
        /// Assigning the result runs the change handler below.
        /// </summary>
        [Command(false)]
        public void SetProvider(string providerKey) {
            ProviderLookupItem lookupItem = this.DataProviders.FirstOrDefault(p => p.ProviderKey == providerKey);
            if(lookupItem == null)
                throw new KeyNotFoundException(string.Format("Provider '{0}' has not been registered.", providerKey));
            this.SelectedDataProvider = lookupItem;
        }

        /// <summary>
        /// Change handler for SelectedDataProvider under the DevExpress MVVM POCO naming convention
        /// for virtual properties.
        /// </summary>
        protected void OnSelectedDataProviderChanged() {
            ChangeStrategy(SelectedDataProvider.Strategy);
        }

        void RaiseAutheticationTypeChanged() {
            if(AuthenticationTypeChanged != null) AuthenticationTypeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// A null strategy throws. Reselecting the same strategy instance returns early, so values
        /// the user entered survive.
        /// </summary>
        void ChangeStrategy(IConnectionParametersStrategy newStrategy) {
            Guard.ArgumentNotNull(newStrategy, nameof(newStrategy));
            if(this.strategy == newStrategy)
                return;
            this.strategy = newStrategy;
            UpdateValues();

            if(strategy.GetEditsSet(this).HasFlag(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.Database))
                CanGetDataBases = strategy.CanGetDatabases;
        }

        /// <summary>
        /// Index defaults are cast straight to the enum types. ServerBased is true for any
        /// OpenEmbeddedServer default other than 1: index 0 gives true, and index 1 gives false.
        /// </summary>
        void UpdateValues() {
            AuthTypeBigQuery = (BigQueryAuthorizationType) strategy.GetDefaultIndex(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.AuthorizationType);
            AuthTypeMsSql = (MsSqlAuthorizationType) strategy.GetDefaultIndex(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.AuthenticationType);
            CustomString = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.CustomString);
            Database = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.Database);
            DataSetID = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.DataSetId);
            FileName = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.FileName);
            Hostname = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.Hostname);
            KeyFileName = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.KeyFileName);
            OAuthClientID = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.OAuthClientID);
            OAuthClientSecret = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.OAuthClientSecret);
            OAuthRefreshToken = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.OAuthRefreshToken);
            Password = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.Password);
            Port = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.Port);
            ProjectID = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.ProjectId);
            ServerBased = (strategy.GetDefaultIndex(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.OpenEmbeddedServer) != 1);
            ServerName = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.ServerName);
            ServerTypeAdvantage = (AdvantageServerType) strategy.GetDefaultIndex(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.AdvantageServerType);
            ServiceEmail = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.ServiceEmail);
            UserName = strategy.GetDefaultText(DevExpress.DataAccess.UI.Wizard.ConnectionParameterEdits.Username);
        }

        /// <summary>
        /// Tries suffixes 1, 2, 3 and so on until a name is free. For example, with {"Conn", "Conn
        /// 1"} taken, "Conn 1" is rejected and "Conn 2" is returned. Because the comparison is
        /// ordinal, "connection" does not clash with "Connection".
        /// </summary>
        string CreateUniqueName(string core) {
            if(!this.existingConnections.Contains(core))
                return core;

            int counter = 1;
            string result;
            do {
                result = string.Format("{0} {1}", core, counter++);
            }
            while(existingConnections.Contains(result));
            return result;
        }

        /// <summary>
        /// Replaces any earlier set rather than adding to it. Duplicate names collapse into one
        /// entry, and a null sequence makes the HashSet constructor throw ArgumentNullException.
        /// </summary>
        internal void SetExistingConnections(IEnumerable<string> connectionNames) {
            existingConnections = new HashSet<string>(connectionNames, StringComparer.Ordinal);
        }
    }
}
