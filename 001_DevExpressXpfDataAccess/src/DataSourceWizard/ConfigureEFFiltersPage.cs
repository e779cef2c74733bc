/*
 * Lets the user view and edit Entity Framework DbSet filters as one page of a data source wizard.
 * Initialize builds an EFFiltersViewModel from the given filters and table schemas, and the
 * Filters property reads the edited DBSetFilter objects back out of it. EditFilterCommand passes a
 * row view model to EditFilter, which asks the view model to open a new FilterView2 for that row.
 * The view model stays null until Initialize runs, so Filters and EditFilter need Initialize to
 * have been called first.
 */
using System.Linq;
using System.Windows.Input;
using DevExpress.DataAccess.EntityFramework;
using DevExpress.DataAccess.UI.EntityFramework;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.DataAccess.Native.Editors;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    public class ConfigureEFFiltersPage : WizardPageBase, IConfigureEFFiltersPageView {
        private readonly IFilterStringEditorDialogAccessor filterStringEditorDialogAccessor;
        private readonly IParameterService parameterService;
        private readonly ICommand editFilterCommand;
        EFFiltersViewModel filtersViewModel;

        public ConfigureEFFiltersPage(IFilterStringEditorDialogAccessor filterStringEditorDialogAccessor, IParameterService parameterService) {
            this.filterStringEditorDialogAccessor = filterStringEditorDialogAccessor;
            this.parameterService = parameterService;
            // The command takes the row's DBSetFilterViewModel as its parameter and forwards it to
            // EditFilter.
            this.editFilterCommand = DelegateCommandFactory.Create<DBSetFilterViewModel>(this.EditFilter);
        }

        public override string Description {
            get { return DataAccessUILocalizer.GetString(DataAccessUIStringId.WizardPageConfigureEFFilters); }
        }

        public EFFiltersViewModel FiltersViewModel {
            get { return this.filtersViewModel; }
        }

        public IFilterStringEditorDialogAccessor FilterStringEditorDialogAccessor {
            get { return this.filterStringEditorDialogAccessor; }
        }

        public IParameterService ParameterService {
            get { return this.parameterService; }
        }

        public ICommand EditFilterCommand {
            get { return this.editFilterCommand; }
        }

        DBSetFilter[] IConfigureEFFiltersPageView.Filters {
            // Maps each row view model back to its DBSetFilter, so the array follows the row order
            // of the view model.
            get { return this.filtersViewModel.Filters.Select(x => x.Filter).ToArray(); }
        }

        void IConfigureEFFiltersPageView.Initialize(DBSetFilter[] filters, System.Collections.Generic.IDictionary<string, DBTable> dbTables) {
            // Each call replaces the whole view model, so edits made to filters passed in earlier
            // are dropped.
            this.filtersViewModel = new EFFiltersViewModel(filters, dbTables, this.parameterService, null, new ParameterEditorService());
        }

        private void EditFilter(DBSetFilterViewModel filter) {
            // A command run with no row as its parameter does nothing.
            if(filter == null) {
                return;
            }
            // The factory builds a new FilterView2 for each edit, sharing this page's parameter
            // service and dialog accessor.
            this.filtersViewModel.EditFilter(() => new Native.FilterView2(this.parameterService, this.filterStringEditorDialogAccessor, null), filter);
        }
    }
}
