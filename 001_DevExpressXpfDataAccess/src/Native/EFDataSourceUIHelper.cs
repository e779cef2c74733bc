/*
 * Edits an existing EFDataSource through the data source wizard dialog. Configure copies the data
 * source's connection and stored procedures into a fresh DataSourceModel and opens the wizard at
 * ChooseEFContextPage. Only when the user confirms does it write the new connection settings and
 * stored procedure list back, then pass the model to DataComponentCreator.SaveConnectionIfShould.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.DataAccess.EntityFramework;
using DevExpress.DataAccess.Native.EntityFramework;
using DevExpress.DataAccess.UI.EntityFramework;
using DevExpress.DataAccess.Wizard;
using DevExpress.DataAccess.Wizard.Model;
using DevExpress.DataAccess.Wizard.Native;
using DevExpress.DataAccess.Wizard.Presenters;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Entity.ProjectModel;
using DevExpress.Mvvm;
using DevExpress.Utils;
using DevExpress.Xpf.DataAccess.DataSourceWizard;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Native;

namespace DevExpress.Xpf.DataAccess.Native {
    public static class EFDataSourceUIHelper {
        public static void Configure(this EFDataSource dataSource, IParameterService parameterService, IDialogService dataSourceWizardDialogService, IEnumerable<EntryBase> servicesRegistry) {
            Guard.ArgumentNotNull(dataSource, "dataSource");
            // Public key token of the assembly that defines AssemblyInfo, used below to tell this
            // library's assemblies apart from the application's.
            var publicKeyToken = typeof (AssemblyInfo).Assembly.GetName().GetPublicKeyToken();
            var solutionTypesProvider =
                new RuntimeSolutionTypesProvider(
                    () => EntityServiceHelper.GetTypes(Assembly.GetEntryAssembly(), type => {
                        var assemblyPublicKeyToken = type.Assembly.GetName().GetPublicKeyToken();
                        return !publicKeyToken.SequenceEqual(assemblyPublicKeyToken);
                    }));
            var modelHelper = new EntityFrameworkModelHelper((ISolutionTypesProvider)solutionTypesProvider);
            var model = new DataSourceModel();
            // The same object viewed through IEFDataSourceModel, so the EF-specific members can be
            // set while the wizard still receives it as IDataSourceModel.
            IEFDataSourceModel efDataSourceModel = model;
            EFDataSourceModel.InitializeModel(efDataSourceModel, dataSource.Connection);
            // ToArray copies the stored procedures into an array, so edits in the wizard do not
            // touch the data source's collection before the dialog is confirmed.
            efDataSourceModel.StoredProceduresInfo = dataSource.StoredProcedures.ToArray();
            efDataSourceModel.ModelHelper = modelHelper;
            var wizardViewModel = DataSourceWizardViewModel.Create(
                parameterService,
                model,
                typeof(ChooseEFContextPage<IDataSourceModel>),
                servicesRegistry);
            var dialogResult = dataSourceWizardDialogService.ShowDialog(MessageButton.OKCancel, DataAccessUILocalizer.GetString(DataAccessUIStringId.WizardTitleDatasource),wizardViewModel);
            // On Cancel, or when the wizard leaves no model, the data source is left exactly as it
            // was.
            if(dialogResult != MessageResult.OK || wizardViewModel.DataSourceModel == null)
                return;
            IEFDataSourceModel newModel = wizardViewModel.DataSourceModel;
            var connection = newModel.DataConnection;
            dataSource.ConnectionParameters = connection.ConnectionParameters;
            dataSource.Connection.ConnectionStringsProvider = connection.ConnectionStringsProvider;
            dataSource.Connection.SolutionTypesProvider = connection.SolutionTypesProvider;
            // The list is replaced, not merged. If the wizard returns null stored procedure info,
            // the data source ends up with no stored procedures.
            dataSource.StoredProcedures.Clear();
            if(newModel.StoredProceduresInfo != null)
                dataSource.StoredProcedures.AddRange(newModel.StoredProceduresInfo);
            var connectionStorageService = new ConnectionStorageService();
            // Whether the connection is actually stored is decided inside SaveConnectionIfShould
            // from the new model.
            DataComponentCreator.SaveConnectionIfShould(newModel, connectionStorageService);
        }
    }
}
