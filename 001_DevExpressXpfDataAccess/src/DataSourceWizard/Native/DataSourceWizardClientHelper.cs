/*
 * Builds the client that drives the data source wizard for a model type. It combines the caller's
 * settings and parameter service with runtime providers for solution types, connection strings,
 * connection storage, Excel schemas and custom query validation. The SQL options from the settings
 * are always made read-only, and all data source types are enabled with operation mode Both.
 */
using System;
using System.Linq;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.EntityFramework;
using DevExpress.DataAccess.Excel;
using DevExpress.DataAccess.Native;
using DevExpress.DataAccess.Native.Excel;
using DevExpress.DataAccess.Native.EntityFramework;
using DevExpress.DataAccess.Native.ObjectBinding;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.DataAccess.Sql;
using DevExpress.DataAccess.UI;
using DevExpress.DataAccess.UI.Wizard;
using DevExpress.DataAccess.Wizard;
using DevExpress.DataAccess.Wizard.Model;
using DevExpress.DataAccess.Wizard.Native;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Entity.ProjectModel;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    static class DataSourceWizardClientHelper {
        public static DataSourceWizardUIClient<TModel> CreateClient<TModel>(DataSourceWizardSettings settings, IParameterService parameterService) where TModel : class, IDataSourceModel {
            // This assembly's public key token is used by the type filter below.
            var coreCompanyKey = typeof(DataSourceWizardClientHelper).Assembly.GetName().GetPublicKeyToken();
            // The delegate is handed to the provider, so the entry assembly is scanned only when
            // the provider invokes it. The filter keeps only types whose assembly's public key
            // token differs from this one's, which leaves out types from assemblies signed with
            // the same key.
            var solutionTypesProvider = new RuntimeSolutionTypesProvider(() => EntityServiceHelper.GetTypes(System.Reflection.Assembly.GetEntryAssembly(), type => {
                var assemblyCompanyKey = type.Assembly.GetName().GetPublicKeyToken();
                return !coreCompanyKey.SequenceEqual(assemblyCompanyKey);
            }));
            // OR-ing in ReadOnly keeps the read-only flag set whatever the settings contain. For
            // example, settings that yield no flags produce just ReadOnly.
            var sqlWizardOptions = settings.SqlWizardSettings.ToSqlWizardOptions() | SqlWizardOptions.ReadOnly;
            var efWizardOptions = settings.EFWizardSettings.ToEFWizardOptions();
            var connectionStringsProvider = new RuntimeConnectionStringsProvider();
            var connectionStorageService = new ConnectionStorageService();
            var customQueryValidator = new CustomQueryValidator();
            var client = new DataSourceWizardUIClient<TModel>(connectionStorageService, parameterService, solutionTypesProvider,  connectionStringsProvider, null, null, null, OperationMode.Both, settings, null, new ExcelSchemaProvider(), DataSourceTypes.All, customQueryValidator, null) {
                Options = sqlWizardOptions,
                EFOptions = efWizardOptions,
            };
            return client;
        }
    }
}
