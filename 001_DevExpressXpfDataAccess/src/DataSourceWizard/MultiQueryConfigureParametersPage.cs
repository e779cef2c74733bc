/*
 * Page view model for editing the parameters of several queries at once. Initialize wraps each
 * incoming parameter in a view model whose fixed flag is its query's value in queriesToDisplay. It
 * lists every query name as previewable, and lists only names whose flag is false as ones that
 * accept added or removed parameters. Preview records the chosen query, which is exposed through
 * SelectedQueryName, and shows the data from the stored preview delegate in an OK dialog.
 * Initialize has to run before the preview, add and remove members, because the query lists and
 * the delegate stay unset until it does.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.DataAccess.Native;
using DevExpress.DataAccess.Native.Filtering;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class MultiQueryConfigureParametersPage : ParametersPageBase, IMultiQueryConfigureParametersPageView {
        readonly IPreviewDialogAccessor previewDialogAccessor;

        /// <summary>
        /// Set by Initialize and invoked on each preview, so the dialog shows the data the delegate
        /// returns at the moment of the click.
        /// </summary>
        Func<PreviewData> getPreviewDataFunc;
        string selectedQuery = string.Empty;

        public override string Description
            => DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageConfigureParameters);

        public MultiQueryConfigureParametersPage(IParameterService parameterService, IPreviewDialogAccessor previewDialogAccessor) : base(parameterService) {
            this.previewDialogAccessor = previewDialogAccessor;
        }

        public virtual QueryParameterViewModel SelectedParameter { get; set; }
        /// <summary>
        /// Hides the base collection with a typed array that is rebuilt on every read. Edits must
        /// go to base.Parameters, followed by a change notification, as in AddParameter and
        /// RemoveParameter.
        /// </summary>
        public new IEnumerable<QueryParameterViewModel> Parameters => base.Parameters.Cast<QueryParameterViewModel>().ToArray();

        public void Preview(string queryName) {
            if(!QueriesToPreview.Contains(queryName))
                return;

            // Stored before the dialog opens, so SelectedQueryName already names this query while
            // the preview data is produced.
            selectedQuery = queryName;
            previewDialogAccessor.DoWithService(dialog => dialog.ShowDialog(
                MessageButton.OK, DataAccessUILocalizer.GetString(DataAccessUIStringId.Button_Preview), getPreviewDataFunc().Data));
        }
        public bool CanPreview(string queryName) {
            return QueriesToPreview.Contains(queryName);
        }
        public void AddParameter(string queryName) {
            if(!CanAddParameter(queryName))
                return;

            // A candidate name clashes only with a parameter of the same query, or with any
            // parameter when queryName is null. The new parameter is an Int32 holding that type's
            // default value.
            var defaultName = ExternalParameterHelper.GenerateParameterName(s => Parameters.Where(r => queryName == null ||  r.QueryName == queryName).Any(p => s == p.Name));
            var type = typeof(Int32);
            var viewModel = new QueryParameterInternal(queryName, defaultName, type, ValueHelper.GetDefaultValue(type));
            // Only queries that are not fixed take new parameters, so the new one is not fixed.
            base.Parameters.Add(QueryParameterViewModel.Create(viewModel, ParameterServiceParameters, false));
            RaisePropertyChanged(() => Parameters);
        }
        public bool CanAddParameter(string queryName) {
            return QueriesToAdd.Contains(queryName);
        }
        public void RemoveParameter() {
            if(CanRemoveParameter()) {
                base.Parameters.Remove(SelectedParameter);
                RaisePropertyChanged(() => Parameters);
            }
        }
        public bool CanRemoveParameter() {
            var item = SelectedParameter;
            // Parameters can be removed only from queries listed in QueriesToAdd, so parameters of
            // fixed queries stay in place.
            return SelectedParameter != null && QueriesToAdd.Contains(item.QueryName);
        }

        public virtual IEnumerable<string> QueriesToPreview { get; protected set; }
        public virtual IEnumerable<string> QueriesToAdd { get; protected set; }

        string IMultiQueryConfigureParametersPageView.SelectedQueryName { get { return selectedQuery; } }
        IEnumerable<IQueryParameter> IMultiQueryConfigureParametersPageView.GetParameters() {
            return Parameters.OfType<IQueryParameter>();
        }
        void IMultiQueryConfigureParametersPageView.Initialize(IEnumerable<IQueryParameter> parameters, Dictionary<string, bool> queriesToDisplay, Func<PreviewData> getPreviewDataFunc, bool fixedParameters, bool legacyExpressionEditor) {
            // The indexer throws KeyNotFoundException if a parameter names a query that is missing
            // from queriesToDisplay.
            base.Parameters = new ObservableCollection<ParameterViewModel>(parameters.Select(x => QueryParameterViewModel.Create(x, ParameterServiceParameters, queriesToDisplay[x.QueryName])));
            RaisePropertyChanged(() => Parameters);
            this.getPreviewDataFunc = getPreviewDataFunc;
            QueriesToPreview = queriesToDisplay.Select(x => x.Key).ToArray();
            QueriesToAdd = queriesToDisplay.Where(x => !x.Value).Select(x => x.Key).ToArray();
            // The query lists just changed, so the command bound to AddParameter is told to
            // re-query CanAddParameter.
            RaiseCanExecuteChanged(() => AddParameter(string.Empty));
        }
    }
}
