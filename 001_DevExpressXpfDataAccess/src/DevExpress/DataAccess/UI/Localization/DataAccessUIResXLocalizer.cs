/*
 * A resource-file localizer for data-access UI strings. It passes a DataAccessUILocalizer to its
 * base and reads the LocalizationRes resources embedded in this class's assembly.
 */
using DevExpress.Xpf.Core;
using System.Resources;

namespace DevExpress.DataAccess.UI.Localization {
    public class DataAccessUIResXLocalizer : DXResXLocalizer<DataAccessUIStringId> {
        public DataAccessUIResXLocalizer()
            : base(new DataAccessUILocalizer()) {
        }

        protected override ResourceManager CreateResourceManagerCore() {
            return new ResourceManager(
                "DevExpress.Xpf.DataAccess.Localization.LocalizationRes",
                typeof(DataAccessUIResXLocalizer).Assembly);
        }
    }
}
