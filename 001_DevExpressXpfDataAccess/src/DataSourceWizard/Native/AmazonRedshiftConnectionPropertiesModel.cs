/*
 * Exposes the server, port, database and credentials for an Amazon Redshift connection. The
 * interface is re-listed, so the defaults the base constructor writes through it end up in these
 * properties.
 */
using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public class AmazonRedshiftConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public AmazonRedshiftConnectionPropertiesModel(AmazonRedshiftStrategy strategy)
            : base(strategy) {
        }

        public virtual string ServerName { get; set; }

        public virtual string UserName { get; set; }

        public virtual string Password { get; set; }

        public virtual string Database { get; set; }

        public virtual string Port { get; set; }
    }
}
