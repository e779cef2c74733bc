/*
 * Shows connection failures to the user by passing each exception to a LoaderExceptionHandler
 * built with this handler's message box delegate, the localized cannot-connect text as the error
 * message and a fixed text for an aborted connection. The handler is made anew for each exception,
 * so no state is kept between calls.
 */
using System;
using System.Windows;
using DevExpress.DataAccess.Localization;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.DataAccess;

namespace DevExpress.Xpf.DataAccess.Native {
    public class ConnectionExceptionHandler : DevExpress.DataAccess.Wizard.Services.IExceptionHandler {
        /// <summary>
        /// Runs a callback with the message box service; it is handed unchanged to each
        /// LoaderExceptionHandler.
        /// </summary>
        readonly Action<Action<IMessageBoxService>> doWithMessageBoxService;

        public ConnectionExceptionHandler(Action<Action<IMessageBoxService>> doWithMessageBoxService) {
            this.doWithMessageBoxService = doWithMessageBoxService;
        }

        bool DevExpress.DataAccess.Wizard.Services.IExceptionHandler.AnyExceptions {
            get { throw new NotSupportedException(); }
        }

        void DevExpress.DataAccess.Wizard.Services.IExceptionHandler.HandleException(Exception exception) {
            DevExpress.DataAccess.Wizard.Services.IExceptionHandler loaderHandler = new LoaderExceptionHandler(doWithMessageBoxService) {
                ErrorsMessage = DataAccessUILocalizer.GetString(DataAccessUIStringId.WizardCannotConnectMessage),
                CancelledMessage = "Connection has been aborted."
            };
            // The inner exception is reported when there is one, so a wrapper whose InnerException
            // is X reports X; otherwise the exception itself is passed on.
            loaderHandler.HandleException(exception.InnerException ?? exception);
        }
    }
}
