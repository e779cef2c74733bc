/*
 * Holds the server, database, port and credential values for an Advantage connection as public
 * virtual properties, which the base constructor fills with the strategy's defaults through the
 * interface.
 */
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    /// <summary>
    /// ServerTypeAdvantage is not declared again here, so its default stays in the base's explicit
    /// implementation.
    /// </summary>
    public class AdvantageConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public AdvantageConnectionPropertiesModel(AdvantageStrategy strategy)
            : base(strategy) {
        }

        public virtual string ServerName { get; set; }

        public virtual string UserName { get; set; }

        public virtual string Password { get; set; }

        public virtual string Database { get; set; }

        public virtual string Port { get; set; }
    }
}
