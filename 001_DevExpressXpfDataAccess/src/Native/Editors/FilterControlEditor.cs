/*
 * Lets a filter condition's operand be bound to query parameters, kept as menu entries in
 * QueryParametersColumn. The column is rebuilt whenever ExistingParameters changes: one entry per
 * parameter, then an add-query-parameter entry and a bind-to entry. Those two entries must stay
 * last, because new parameters are inserted before them. Clicking a parameter, creating a query
 * parameter in a dialog, or creating a report parameter in another dialog all end in
 * AddQueryParameter. That method registers each name once on FilterPresenter and points the
 * operator at it. Dialogs come from the DataTemplate properties, and the type of a new parameter
 * comes from the Properties entry named by the condition's first operand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.DataAccess.Localization;
using DevExpress.DataAccess.Native;
using DevExpress.DataAccess.Native.Data;
using DevExpress.DataAccess.Native.Filtering;
using DevExpress.DataAccess.Sql;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Utils;
using DevExpress.XtraEditors.Filtering;
using PropertyInfo = DevExpress.Xpf.Editors.Filtering.PropertyInfo;
using Expression = DevExpress.DataAccess.Expression;
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class FilterControlEditor : FilterControlEditorEx {
        public static readonly DependencyProperty ExistingParametersProperty;
        public static readonly DependencyProperty FilterPresenterProperty;
        public static readonly DependencyProperty PropertiesProperty;
        /// <summary>
        /// Both accessors are set by the static constructor from the matching template properties.
        /// Each runs a given action against the dialog service built from its template.
        /// </summary>
        static readonly Action<FilterControlEditor, Action<IDialogService>> reportParameterEditorAccessor;
        static readonly Action<FilterControlEditor, Action<IDialogService>> queryParameterEditorAccessor;
        public static readonly DependencyProperty ReportParameterEditorTemplateProperty;
        public static readonly DependencyProperty QueryParameterEditorTemplateProperty;
        static readonly DependencyPropertyKey QueryParametersColumnPropertyKey;
        public static readonly DependencyProperty QueryParametersColumnProperty;
        /// <summary>
        /// Produces default names for new query parameters from a localized prefix, counting from
        /// 1. It is asked to skip names already listed in QueryParametersColumn.
        /// </summary>
        readonly PrefixNameGenerator nameGenerator;
        readonly ICommand createExternalParameterCommand;
        readonly ICommand createQueryParameterCommand;
        readonly ICommand reportParameterClickCommand;
        /// <summary>
        /// Wraps a new query parameter as the view model shown by the query parameter dialog.
        /// CreateQueryParameter reads the same instance back after OK, so whatever the dialog set
        /// on it is what gets added.
        /// </summary>
        class QueryParameterViewModel : ImmutableObject {
            readonly QueryParameter queryParameter;
            public QueryParameterViewModel(QueryParameter queryParameter) {
                this.queryParameter = queryParameter;
            }
            public QueryParameter QueryParameter {
                get { return queryParameter; }
            }
        }
        static FilterControlEditor() {
            // A change of ExistingParameters rebuilds the columns through UpdateParametersColumn.
            // The two service template registrations also yield the accessor delegates used by the
            // DoWith methods.
            var registrator = DependencyPropertyRegistrator<FilterControlEditor>.New()
                .Register(d => d.ExistingParameters, out ExistingParametersProperty, null, d => d.UpdateParametersColumn())
                .Register(d => d.FilterPresenter, out FilterPresenterProperty)
                .Register(d => d.Properties, out PropertiesProperty)
                .RegisterServiceTemplateProperty(d => d.ReportParameterEditorTemplate, out ReportParameterEditorTemplateProperty, out reportParameterEditorAccessor)
                .RegisterServiceTemplateProperty(d => d.QueryParameterEditorTemplate, out QueryParameterEditorTemplateProperty,
                    out queryParameterEditorAccessor)
                .RegisterReadOnly(d => d.QueryParametersColumn, out QueryParametersColumnPropertyKey, out QueryParametersColumnProperty, null);
            registrator.OverrideDefaultStyleKey();
        }
        public FilterControlEditor() {
            // The registered default is null, so the collection is created here and
            // UpdateParametersColumn can clear and refill it.
            QueryParametersColumn = new ObservableCollection<FilterColumnWithCommand>();
            nameGenerator = new PrefixNameGenerator(DataAccessLocalizer.GetString(DataAccessStringId.NewQueryParameterDefaultPrefix), 1);
            reportParameterClickCommand = DelegateCommandFactory.Create<IParameter>(ReportParameterClick, false);
            createQueryParameterCommand = DelegateCommandFactory.Create(CreateQueryParameter);
            createExternalParameterCommand = DelegateCommandFactory.Create(CreateExternalParameter);
        }
        public override ICommand ReportParameterClickCommand {
            get {
                return reportParameterClickCommand;
            }
        }
        public IEnumerable<IParameter> ExistingParameters {
            get { return (IEnumerable<IParameter>)GetValue(ExistingParametersProperty); }
            set { SetValue(ExistingParametersProperty, value); }
        }
        public IFilterPresenter FilterPresenter {
            get { return (IFilterPresenter)GetValue(FilterPresenterProperty); }
            set { SetValue(FilterPresenterProperty, value); }
        }
        public IEnumerable<PropertyInfo> Properties {
            get { return (IEnumerable<PropertyInfo>)GetValue(PropertiesProperty); }
            set { SetValue(PropertiesProperty, value); }
        }
        protected void DoWithReportParameterEditor(Action<IDialogService> action) {
            reportParameterEditorAccessor(this, action);
        }
        public DataTemplate ReportParameterEditorTemplate {
            get { return (DataTemplate)GetValue(ReportParameterEditorTemplateProperty); }
            set { SetValue(ReportParameterEditorTemplateProperty, value); }
        }
        protected void DoWithQueryParameterEditor(Action<IDialogService> action) {
            queryParameterEditorAccessor(this, action);
        }
        public DataTemplate QueryParameterEditorTemplate {
            get { return (DataTemplate)GetValue(QueryParameterEditorTemplateProperty); }
            set { SetValue(QueryParameterEditorTemplateProperty, value); }
        }
        public ObservableCollection<FilterColumnWithCommand> QueryParametersColumn {
            get { return (ObservableCollection<FilterColumnWithCommand>)GetValue(QueryParametersColumnProperty); }
            private set { SetValue(QueryParametersColumnPropertyKey, value); }
        }
        protected override void UpdateParametersColumn() {
            base.UpdateParametersColumn();
            if (ExistingParameters == null)
                return;
            // Cleared before refilling, so repeated calls do not pile up entries.
            QueryParametersColumn.Clear();
            // Listed parameters get the click command. Its handler only points the operator at the
            // clicked name, because that name is already listed and AddQueryParameter skips adding
            // it.
            foreach (IParameter existingParameter in ExistingParameters)
                QueryParametersColumn.Add(CreateFilterColumnWithCommand(existingParameter.Name, existingParameter, ReportParameterClickCommand));
            // The two trailing entries hold no parameter. Inserts at Count - 2 rely on them
            // staying last, and ResetParametersOperator and QueryParameterNameExists skip them by
            // their null Parameter.
            QueryParametersColumn.Add(CreateFilterColumnWithCommand(DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryFilter_AddQueryParameter),
                null, createQueryParameterCommand));
            // The "bind to" entry only opens its sub-menu of parameters, so it runs no command.
            QueryParametersColumn.Add(CreateFilterColumnWithCommand(DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryFilter_BindTo), null,
                null));
            // Appends an entry for creating a report parameter. CreateExternalParameter inserts at
            // Count - 1, which relies on this entry being last.
            if (ParameterService != null && ParametersColumn != null)
                ParametersColumn.Add(CreateFilterColumnWithCommand(ParameterService.AddParameterString, null, createExternalParameterCommand));
        }
        protected override void ResetParametersOperator(object oldValue) {
            // Uses the first entry that holds a parameter, skipping the trailing command entries.
            // With no parameters listed, the operator is left unchanged.
            if (QueryParametersColumn != null &&
                QueryParametersColumn.Any(x => x.Parameter != null))
                ResetOperator(new OperandParameter(QueryParametersColumn.First(x => x.Parameter != null).FilterColumn.FieldName));
        }
        bool QueryParameterNameExists(string name) {
            // The comparison is ordinal, so names differing only in case count as distinct. Also
            // serves as the name generator's test for taken names.
            return QueryParametersColumn.Where(x => x.Parameter != null).Any(p => string.Equals(name, p.Parameter.Name, StringComparison.Ordinal));
        }
        void ReportParameterClick(IParameter reportParameter) {
            if (reportParameter == null)
                return;
            AddQueryParameter(ToExternalQueryParameter(reportParameter));
        }
        void CreateQueryParameter() {
            // The type comes from the property in the condition's first operand, and the value
            // starts as null.
            var queryParameter = new QueryParameter(nameGenerator.GenerateName(QueryParameterNameExists), GetFirstOperandPropertyType(), null);
            var viewModel = new QueryParameterViewModel(queryParameter);
            // Stays None unless the dialog reports OK, so cancelling adds nothing.
            MessageResult result = MessageResult.None;
            DoWithQueryParameterEditor(dialog =>
                result = dialog.ShowDialog(MessageButton.OKCancel, DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryFilter_CreateQueryParameter),
                    viewModel));
            if (result == MessageResult.OK)
                AddQueryParameter(viewModel.QueryParameter);
        }
        void CreateExternalParameter() {
            var parameter = new ParameterWithoutLookUpSettings(ParameterService, GetFirstOperandPropertyType());
            var viewModel = new ParameterEditorViewModel(ParameterService, parameter);
            MessageResult result = MessageResult.None;
            DoWithReportParameterEditor(dialog => result = dialog.ShowDialog(MessageButton.OKCancel, "Parameter Editor", viewModel));
            // Only after OK is the edited parameter converted, registered with ParameterService,
            // bound as a query parameter and listed.
            if (result != MessageResult.OK)
                return;
            var reportParameter = viewModel.ParameterWithoutLookUpSettings.ConvertToParameter();
            ParameterService.AddParameter(reportParameter);
            AddQueryParameter(ToExternalQueryParameter(reportParameter));
            // Count - 1 keeps the add-parameter entry, appended by UpdateParametersColumn, at the
            // end.
            ParametersColumn.Insert(ParametersColumn.Count - 1,
                CreateFilterColumnWithCommand(reportParameter.Name, reportParameter, reportParameterClickCommand));
            // Names the same parameter AddQueryParameter already selected, since
            // ToExternalQueryParameter keeps the report parameter's name.
            ResetOperator(new OperandParameter(reportParameter.Name));
        }
        static IParameter ToExternalQueryParameter(IParameter parameter) {
            // For a report parameter named Region of type string, this yields a query parameter
            // Region of type Expression, whose expression text is [Parameters.Region] with result
            // type string.
            var expression = new Expression(string.Format("[Parameters.{0}]", parameter.Name), parameter.Type);
            return new QueryParameter(parameter.Name, typeof(Expression), expression);
        }
        void AddQueryParameter(IParameter queryParameter) {
            if (!QueryParameterNameExists(queryParameter.Name)) {
                // Registers the parameter on the presenter once per name and copies its value,
                // such as the expression built by ToExternalQueryParameter.
                var parameter = FilterPresenter.CreateParameter(queryParameter.Name, queryParameter.Type);
                parameter.Value = queryParameter.Value;
                // Count - 2 keeps the add and bind-to entries last. With [A, Add, BindTo],
                // inserting B at index 1 gives [A, B, Add, BindTo].
                QueryParametersColumn.Insert(QueryParametersColumn.Count - 2,
                    CreateFilterColumnWithCommand(queryParameter.Name, queryParameter, ReportParameterClickCommand));
            }
            // Runs even for a name already listed, so picking an existing parameter just selects
            // it.
            ResetOperator(new OperandParameter(queryParameter.Name));
        }
        Type GetFirstOperandPropertyType() {
            // First throws InvalidOperationException when no property matches the first operand's
            // name, so Properties must contain it and Node must be set.
            var type = Properties.First(x => x.Name == Node.FirstOperand.PropertyName).Type;
            return type;
        }
    }
}
