using DevExpress.DataAccess.Native.Sql.ConnectionStrategies;
using DevExpress.DataAccess.UI.Wizard;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    /// <summary>
    /// Holds the file name and password for a SQL Server CE connection. The base constructor fills
    /// both with the strategy's defaults through the re-listed interface.
    /// </summary>
    public class MSSqlServerCEConnectionPropertiesModel : ConnectionPropertiesModelBase, IConnectionParametersControl {
        public MSSqlServerCEConnectionPropertiesModel(MsSqlServerCeStrategy strategy)
            : base(strategy) {
        }

        public virtual string FileName { get; set; }

        public virtual string Password { get; set; }
    }
}
