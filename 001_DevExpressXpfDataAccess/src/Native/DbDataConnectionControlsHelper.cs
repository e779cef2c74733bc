/*
 * Fills a caller-supplied list with database names through the base class's FillItemsListCore. It
 * also supplies a wait form, an exception handler and a message box for errors. FillLookupEdit is
 * the only public entry point: each call builds a short-lived helper with the private constructor
 * and hands it the call's services. The overrides return those services and the list to the base
 * class.
 */
using System.Collections;
using DevExpress.DataAccess;
using DevExpress.DataAccess.Localization;
using DevExpress.DataAccess.Native.Sql;
using DevExpress.DataAccess.Wizard.Native;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Mvvm;
using DevExpress.DataAccess.UI.Localization;
using CancellationTokenHook = DevExpress.DataAccess.Wizard.Native.CancellationTokenHook;

namespace DevExpress.Xpf.DataAccess.Native
{
    public class DbDataConnectionControlsHelper : DbDataConnectionControlsHelperBase
    {
        readonly IExceptionHandler exceptionHandler;
        readonly string errorMessage;
        readonly IWaitFormActivator waitFormActivator;
        readonly IMessageBoxAccessor messageBoxAccessor;
        /// <summary>
        /// The caller's own list object, so whatever the base class adds or removes shows up
        /// directly in the list the caller passed in.
        /// </summary>
        readonly IList items;

        DbDataConnectionControlsHelper(IList items, IWaitFormActivator waitFormActivator, IExceptionHandler exceptionHandler, IMessageBoxAccessor messageBoxAccessor, string errorMessage)
        {
            this.items = items;
            this.exceptionHandler = exceptionHandler;
            this.errorMessage = errorMessage;
            this.messageBoxAccessor = messageBoxAccessor;
            this.waitFormActivator = waitFormActivator;
        }
        /// <summary>
        /// errorMessage is optional. When it is null, ShowError falls back to the localized "cannot
        /// load databases list" text.
        /// </summary>
        public static void FillLookupEdit(IList items, GetItemsListDelegate getItems, IWaitFormActivator waitFormActivator, IExceptionHandler exceptionHandler,
            IMessageBoxAccessor doWithMessageBoxService, string errorMessage = null)
        {
            new DbDataConnectionControlsHelper(items, waitFormActivator, exceptionHandler, doWithMessageBoxService, errorMessage).FillItemsListCore(getItems);
        }
        protected override WaitFormProvider CreateWaitFormProvider(CancellationTokenHook hook)
        {
            // The wait form always shows the localized "loading information from server" caption,
            // whatever the caller passed.
            return new WaitFormProvider(waitFormActivator, hook, DataAccessLocalizer.GetString(DataAccessStringId.LoadingInformationFromServer));
        }
        protected override IExceptionHandler ExceptionHandler
        {
            get
            {
                return exceptionHandler;
            }
        }

        protected override IList Databases
        {
            // Returns the stored list itself, not a copy.
            get { return items; }
        }
        protected override void ShowError()
        {
            // The message box shows errorMessage, or the default text when it is null, with an
            // Error icon and a single OK button.
            messageBoxAccessor.DoWithService(service => service.ShowMessage(errorMessage ?? DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageCannotLoadDatabasesList), DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageBoxErrorTitle), MessageButton.OK, MessageIcon.Error, MessageResult.OK));
        }
    }
}
