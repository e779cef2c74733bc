using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    /// <summary>
    /// Holds the authorization type, server, database and credentials for a SQL Server connection.
    /// There is no Port property, so the port default stays in the base's explicit implementation.
    /// </summary>
    public class MSSqlServerConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public MSSqlServerConnectionPropertiesModel(MsSqlServerStrategy strategy)
            : base(strategy) {
        }

        /// <summary>
        /// The default comes from the strategy's default index cast directly to
        /// MsSqlAuthorizationType.
        /// </summary>
        public virtual MsSqlAuthorizationType AuthTypeMsSql { get; set; }

        public virtual string ServerName { get; set; }

        public virtual string UserName { get; set; }

        public virtual string Password { get; set; }

        public virtual string Database { get; set; }
    }
}
