/*
 * Holds the file name and password for an Access 2007 connection. The class lists the interface
 * again, so the base constructor's defaults land in these public properties.
 */
using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public class Access2007ConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public Access2007ConnectionPropertiesModel(Access2007Strategy strategy)
            : base(strategy) {
        }

        public virtual string FileName { get; set; }

        public virtual string Password { get; set; }
    }
}
