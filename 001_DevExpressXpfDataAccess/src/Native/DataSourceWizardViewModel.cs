/*
 * Holds what a data source wizard dialog needs to start: a parameter service, the data source
 * model it edits, the type of its first page and the service registry entries. Instances are built
 * by Create, and the values are set once in the constructor and read later, for example by
 * EFDataSourceUIHelper after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Wizard.Model;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Xpf.DataAccess.DataSourceWizard;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.DataAnnotations;

namespace DevExpress.Xpf.DataAccess.Native
{
    [POCOViewModel]
    public class DataSourceWizardViewModel : BindableBase
    {
        /// <summary>
        /// Passes the constructor call as an expression so ViewModelSource can construct its
        /// generated POCO descendant with these arguments, instead of a plain instance.
        /// </summary>
        public static DataSourceWizardViewModel Create(IParameterService parameterService, IDataSourceModel dataSourceModel, Type firstPageType, IEnumerable<EntryBase> servicesRegistry)
        {
            Expression<Func<DataSourceWizardViewModel>> ctorEx = () => new DataSourceWizardViewModel(parameterService, dataSourceModel, firstPageType, servicesRegistry);
            return ViewModelSource.Create<DataSourceWizardViewModel>(ctorEx);
        }

        /// <summary>
        /// Protected so callers go through Create rather than instantiating the class directly.
        /// </summary>
        protected DataSourceWizardViewModel(IParameterService parameterService, IDataSourceModel dataSourceModel, Type firstPageType, IEnumerable<EntryBase> servicesRegistry) {
            ParameterService = parameterService;
            DataSourceModel = dataSourceModel;
            FirstPageType = firstPageType;
            ServicesRegistry = servicesRegistry;
        }
        public IParameterService ParameterService { get; private set; }
        public IDataSourceModel DataSourceModel { get; private set; }
        public Type FirstPageType { get; private set; }
        public IEnumerable<EntryBase> ServicesRegistry { get; private set; }
    }
}
