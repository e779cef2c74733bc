/*
 * Page view model that takes the wizard's parameters through IObjectMemberParametersPageView.
 * Initialize swaps in a new collection of ParameterViewModel wrappers, each created with true as
 * its fixed flag. GetParameters returns those same view models as IParameter, so whatever the user
 * changed flows back through them to the wizard.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Data;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class ObjectMemberParametersPage : ParametersPageBase, IObjectMemberParametersPageView {
        public override string Description 
            => DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageObjectConstructorParameters);

        public ObjectMemberParametersPage(IParameterService parameterService) : base(parameterService) {
        }

        IEnumerable<IParameter> IObjectMemberParametersPageView.GetParameters() {
            return Parameters;
        }

        void IObjectMemberParametersPageView.Initialize(IEnumerable<IParameter> parameters) {
            Parameters = new ObservableCollection<ParameterViewModel>(
                parameters.Select(x => ParameterViewModel.Create(x, ParameterServiceParameters, true)));
        }
    }
}
