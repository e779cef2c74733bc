/*
 * Holds the project, dataset and authorization values for a BigQuery connection, including
 * key-file, service-account and OAuth fields. The base constructor fills them with the strategy's
 * defaults through the interface.
 */
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public class BigQueryConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public BigQueryConnectionPropertiesModel(BigQueryStrategy strategy)
            : base(strategy) {
        }

        public virtual string ProjectID { get; set; }

        public virtual string DataSetID { get; set; }

        /// <summary>
        /// The default is the strategy's default index cast straight to the enum, with no range
        /// check on that value.
        /// </summary>
        public virtual BigQueryAuthorizationType AuthTypeBigQuery { get; set; }

        public virtual string KeyFileName { get; set; }

        public virtual string ServiceEmail { get; set; }

        public virtual string OAuthClientID { get; set; }

        public virtual string OAuthClientSecret { get; set; }

        public virtual string OAuthRefreshToken { get; set; }
    }
}
