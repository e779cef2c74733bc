/*
 * Holds the raw connection string for a custom connection. The base constructor fills it from the
 * strategy's default text through the re-listed interface.
 */
using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public class CustomConnectionStringPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public CustomConnectionStringPropertiesModel(CustomConnectionStrategy strategy)
            : base(strategy) {
        }

        public virtual string CustomString { get; set; }
    }
}
