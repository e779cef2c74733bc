using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    /// <summary>
    /// Holds only the server name and credentials for an Oracle connection. The Database and Port
    /// defaults stay in the base's explicit implementations.
    /// </summary>
    public class OracleConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public OracleConnectionPropertiesModel(OracleStrategy strategy)
            : base(strategy) {
        }

        public virtual string ServerName { get; set; }

        public virtual string UserName { get; set; }

        public virtual string Password { get; set; }
    }
}
