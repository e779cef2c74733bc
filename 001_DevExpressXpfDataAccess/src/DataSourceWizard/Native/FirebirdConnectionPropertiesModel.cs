using DevExpress.DataAccess.UI.Wizard;
using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    /// <summary>
    /// Holds the Firebird connection values, including whether the connection is server-based. The
    /// base constructor fills all of them through the re-listed interface.
    /// </summary>
    public class FirebirdConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public FirebirdConnectionPropertiesModel(FirebirdStrategy strategy)
            : base(strategy) {
        }

        /// <summary>
        /// This starts true unless the strategy's default index for the server-based edit is 1.
        /// </summary>
        public virtual bool ServerBased { get; set; }

        public virtual string ServerName { get; set; }

        public virtual string UserName { get; set; }

        public virtual string Password { get; set; }

        public virtual string Database { get; set; }

        public virtual string Port { get; set; }
    }
}
