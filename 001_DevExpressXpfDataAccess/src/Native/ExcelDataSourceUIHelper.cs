/*
 * Reloads the field list of an ExcelDataSource from its file. The short overload runs with no-op
 * wait form and exception handlers and no message box service. The full overload first checks the
 * data source is ready. It lets a registered IExcelOptionsCustomizationService adjust the load
 * arguments, then loads the schema and replaces the stored one.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using DevExpress.DataAccess.Excel;
using DevExpress.DataAccess.Native;
using DevExpress.DataAccess.Native.Excel;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard;
using DevExpress.DataAccess.Wizard.Native;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;

namespace DevExpress.Xpf.DataAccess.Native {
    public static class ExcelDataSourceUIHelper {
        public static void UpdateSchema(this ExcelDataSource dataSouce) {
            UpdateSchema(dataSouce, new EmptyWaitFormActivator(), new EmptyExceptionHandler(), null);
        }
        public static void UpdateSchema(this ExcelDataSource dataSource,
            IWaitFormActivator waitFormActivator, IExceptionHandler exceptionHandler, IMessageBoxService messageBoxService) {
            Guard.ArgumentNotNull(dataSource, "dataSource");
            // Not ready means there is neither a file name nor a stream, or there are no source
            // options. The user gets a warning and the schema stays unchanged.
            if((string.IsNullOrEmpty(dataSource.FileName) && dataSource.Stream == null) || dataSource.SourceOptions == null) {
                messageBoxService.Do(x => x.ShowMessage(DataAccessUILocalizer.GetString(DataAccessUIStringId.UpdateSchemaDataSourceIsNotReady), DataAccessUILocalizer.GetString(DataAccessUIStringId.UpdateDBSchemaCaption), MessageButton.OK, MessageIcon.Warning));
                return;
            }
            var provider = new ExcelSchemaProvider();
            // The arguments are built from the data source and may be rewritten by the
            // customization service. The load below reads the file name and source options from
            // these arguments, not from the data source.
            var args = BeforeFillEventArgsHelper.CreateBeforeFillArgs(dataSource);
            IExcelOptionsCustomizationService customizationService = (IExcelOptionsCustomizationService)dataSource.GetService(typeof(IExcelOptionsCustomizationService));
            if(customizationService != null) {
                customizationService.Customize(args);
            }
            // The delegate receives the cancellation token from ExcelSchemaLoaderAsync, which also
            // drives the wait form and the exception handler.
            var fieldInfos = ExcelSchemaLoaderAsync.GetSchema(token => provider.GetSchema(args.FileName, (Stream)null, ExcelDocumentFormat.Csv, args.SourceOptions, token), waitFormActivator, exceptionHandler);
            // A null result leaves the current schema untouched and shows no completion message.
            if(fieldInfos == null)
                return;
            // Clear and then AddRange replace the schema completely instead of merging with the
            // old fields.
            dataSource.Schema.Clear();
            dataSource.Schema.AddRange(fieldInfos);
            messageBoxService.Do(x => x.ShowMessage(DataAccessUILocalizer.GetString(DataAccessUIStringId.UpdateSchemaComplete), DataAccessUILocalizer.GetString(DataAccessUIStringId.UpdateSchemaCaption), MessageButton.OK, MessageIcon.Information));
        }
    }
}
