/*
 * Backs a data-source wizard page where the user edits query parameters. The wizard calls
 * Initialize first. It wraps the incoming parameters in ParameterViewModel objects, stores the
 * preview callback and the fixed flag, and refreshes the add and remove commands. GetParameters
 * later hands back that same collection. Add and remove depend on the fixed flag and the current
 * selection, while the preview, confirmation and error dialogs go through the injected accessors.
 */
using System;
using System.Collections.Generic;
using DevExpress.DataAccess.Native;
using DevExpress.DataAccess.Wizard;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Xpf.DataAccess.Native;
using DevExpress.Xpf.DataAccess.UI.Native;
using System.Linq;
using DevExpress.Data;
using DevExpress.DataAccess.Localization;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class ConfigureParametersPage : ParametersPageBase, IConfigureParametersPageView {
        readonly IPreviewDialogAccessor previewDialogAccessor;
        readonly IMessageBoxAccessor messageBoxAccessor;
        /// <summary>
        /// Set only by Initialize, so Preview relies on Initialize having run before it is invoked.
        /// </summary>
        Func<PreviewData> getPreviewDataFunc;
        /// <summary>
        /// When true, parameters cannot be added or removed; the same value is passed to each view
        /// model built in Initialize.
        /// </summary>
        bool fixedParameters;

        readonly PrefixNameGenerator nameGenerator;
        readonly Predicate<string> containsName;
        
        public override string Description { get { return DataAccessUIStringId.WizardPageConfigureParameters.GetString(); } }
        public virtual ParameterViewModel SelectedParameter { get; set; }

        public ConfigureParametersPage(IParameterService parameterService, IPreviewDialogAccessor previewDialogAccessor, IMessageBoxAccessor messageBoxAccessor) : base(parameterService) {
            this.previewDialogAccessor = previewDialogAccessor;
            this.messageBoxAccessor = messageBoxAccessor;
            nameGenerator = new PrefixNameGenerator(DataAccessLocalizer.GetString(DataAccessStringId.ODSParameter), 1);
            // The lambda reads Parameters on every call, so it still checks the current collection
            // after Initialize replaces it.
            containsName = name => Parameters.Any(x => x.Name == name);
        }

        protected virtual void OnSelectedParameterChanged() {}

        public void AddParameter() {
            if(!CanAddParameter())
                return;
            // The name comes from the prefix generator starting at 1 and is checked against
            // existing names through containsName; each new parameter is an int holding that
            // type's default value.
            Parameters.Add(ParameterViewModel.Create(new Parameter{
                Name = nameGenerator.GenerateNameFromStart(containsName),
                Type = typeof(int),
                Value = ParametersHelper.GetDefaultValue(typeof(int))},
                ParameterServiceParameters));
        }

        public virtual bool CanAddParameter() {
            return !fixedParameters;
        }

        public void RemoveParameter() {
            if(!CanRemoveParameter())
                return;
            Parameters.Remove(SelectedParameter);
        }

        public virtual bool CanRemoveParameter() {
            // The Contains check rejects a selection that is no longer in the collection, for
            // example after Initialize replaced it.
            return !fixedParameters && SelectedParameter != null && Parameters.Contains(SelectedParameter);
        }

        public void Preview() {
            previewDialogAccessor.DoWithService(dialog =>
                dialog.ShowDialog(MessageButton.OK, DataAccessUILocalizer.GetString(DataAccessUIStringId.Button_Preview), getPreviewDataFunc().Data));
        }

        bool IConfigureParametersPageView.ConfirmQueryExecution() {
            bool result = false;
            // The result stays false unless the callback runs and the user picks OK; Cancel also
            // gives false.
            messageBoxAccessor.DoWithService(service => result = service.ShowMessage(DataAccessUILocalizer.GetString(DataAccessUIStringId.WizardConfirmExecutionMessage),
                DataAccessUIStringId.WizardTitleODS.GetString(), MessageButton.OKCancel, MessageIcon.Question) == MessageResult.OK);
            return result;
        }

        IEnumerable<IParameter> IConfigureParametersPageView.GetParameters() {
            return Parameters;
        }

        void IConfigureParametersPageView.Initialize(IEnumerable<IParameter> parameters, Func<PreviewData> getPreviewDataFunc, bool fixedParameters, bool legacyExpressionEditor) {
            Parameters = new System.Collections.ObjectModel.ObservableCollection<ParameterViewModel>(parameters.Select(x => ParameterViewModel.Create(x, ParameterServiceParameters, fixedParameters)));
            this.getPreviewDataFunc = getPreviewDataFunc;
            this.fixedParameters = fixedParameters;

            // Initialize may change fixedParameters, so the command states are re-queried here.
            RaiseCanExecuteChanged(() => AddParameter());
            RaiseCanExecuteChanged(() => RemoveParameter());
        }

        void IConfigureParametersPageView.ShowDuplicatingColumnNameError(string columnName) {
            // The duplicated column name is inserted into the localized format string.
            messageBoxAccessor.DoWithService(service => service.ShowMessage(string.Format(DataAccessUIStringId.WizardDuplicatingColumnNameMessage.GetString(), columnName), DataAccessUIStringId.MessageBoxErrorTitle.GetString(), MessageButton.OK, MessageIcon.Error));
        }
    }
}
