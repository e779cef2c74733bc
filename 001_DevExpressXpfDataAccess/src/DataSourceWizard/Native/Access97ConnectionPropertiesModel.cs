/*
 * Holds the file name, user name and password for an Access 97 connection. Re-listing the
 * interface sends the base constructor's defaults into these public properties.
 */
using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public class Access97ConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public Access97ConnectionPropertiesModel(Access97Strategy strategy)
            : base(strategy) {
        }

        public virtual string FileName { get; set; }

        public virtual string Password { get; set; }

        public virtual string UserName { get; set; }
    }
}
