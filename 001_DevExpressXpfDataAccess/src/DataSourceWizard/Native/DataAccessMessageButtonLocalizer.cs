/*
 * Supplies localized captions for the OK and Cancel message-box buttons through the data access UI
 * localizer. Any other button result, such as Yes or No, makes Localize throw
 * NotSupportedException.
 */
using System;
using DevExpress.DataAccess.UI.Localization;
using Mvvm = DevExpress.Mvvm;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    class DataAccessMessageButtonLocalizer : Mvvm.IMessageButtonLocalizer {
        string Mvvm.IMessageButtonLocalizer.Localize(Mvvm.MessageResult button) {
            switch (button) {
                case Mvvm.MessageResult.OK:
                    return DataAccessUILocalizer.GetString(DataAccessUIStringId.Button_OK);
                case Mvvm.MessageResult.Cancel:
                    return DataAccessUILocalizer.GetString(DataAccessUIStringId.Button_Cancel);
            }
            throw new NotSupportedException();
        }
    }
}
