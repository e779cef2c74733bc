/*
 * Backs the wizard step for choosing a data source kind, offering a fixed list of four kinds and
 * holding the chosen one.
 */
using System.Collections.Generic;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Model;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm.DataAnnotations;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class ChooseDataSourceTypePage : WizardPageBase, IChooseDataSourceTypePageView {
        /// <summary>
        /// DataSourceTypes returns this same array, so the offered kinds and their order are set
        /// here.
        /// </summary>
        readonly DataSourceType[] predefinedTypes = {
            DataSourceType.Xpo, DataSourceType.Entity, DataSourceType.Object, DataSourceType.Excel
        };

        public override string Description {
            get { return DataAccessUILocalizer.GetString(DataAccessUIStringId.WizardPageChooseDSType); }
        }

        public virtual DataSourceType DataSourceType { get; set; }

        public virtual IEnumerable<DataSourceType> DataSourceTypes { get { return predefinedTypes; } }
    }
}
