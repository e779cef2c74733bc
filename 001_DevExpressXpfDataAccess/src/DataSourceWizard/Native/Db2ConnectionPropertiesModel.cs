using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    /// <summary>
    /// Exposes the server, port, database and credentials for a DB2 connection. Because the
    /// interface is re-listed, the defaults that the base constructor writes through it are stored
    /// in these properties.
    /// </summary>
    public class Db2ConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public Db2ConnectionPropertiesModel(Db2Strategy strategy)
            : base(strategy) {
        }

        public virtual string ServerName { get; set; }

        public virtual string UserName { get; set; }

        public virtual string Password { get; set; }

        public virtual string Database { get; set; }

        public virtual string Port { get; set; }
    }
}
