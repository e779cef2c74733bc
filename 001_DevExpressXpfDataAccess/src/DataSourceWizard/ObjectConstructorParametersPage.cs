/*
 * Page view model for entering constructor argument values. Initialize replaces the collection,
 * wrapping each incoming parameter in a ParameterViewModel built with true as its fixed flag.
 * GetParameters hands those same view models back to the wizard as IParameter values, so the
 * wizard reads back the user's edits.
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
    public class ObjectConstructorParametersPage : ParametersPageBase, IObjectConstructorParametersPageView {
        public override string Description
            => DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageObjectConstructorParameters);

        public ObjectConstructorParametersPage(IParameterService parameterService) : base(parameterService) {
        }

        IEnumerable<IParameter> IObjectConstructorParametersPageView.GetParameters() {
            return Parameters;
        }

        void IObjectConstructorParametersPageView.Initialize(IEnumerable<IParameter> parameters) {
            // The collection is replaced, not appended to, so calling Initialize again discards
            // the view models and edits from before.
            Parameters = new ObservableCollection<ParameterViewModel>(
                parameters.Select(x => ParameterViewModel.Create(x, ParameterServiceParameters, true)));
        }
    }
}
