using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    /// <summary>
    /// Exposes the server, port, database and credentials for a Teradata connection. The defaults
    /// that the base constructor assigns through the interface land here because the class re-lists
    /// it.
    /// </summary>
    public class TeradataConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public TeradataConnectionPropertiesModel(TeradataStrategy strategy)
            : base(strategy) {
        }

        public virtual string ServerName { get; set; }

        public virtual string UserName { get; set; }

        public virtual string Password { get; set; }

        public virtual string Database { get; set; }

        public virtual string Port { get; set; }
    }
}
