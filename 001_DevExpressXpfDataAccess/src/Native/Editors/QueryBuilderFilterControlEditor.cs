/*
 * Extends the filter control editor for a query builder, so that a condition's operand can be
 * bound to query parameters or report parameters. Setting FiltersView rebuilds
 * QueryParametersColumn: one row per existing report parameter, then an "add query parameter" row
 * and a "bind to" row. These two rows must stay last, because new parameters are inserted just
 * before them. Clicking a report parameter wraps it as a query parameter whose value is an
 * expression that refers to it. The create commands open dialogs through template-backed accessors
 * and, on OK, register the new parameter and set the operand to it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.DataAccess.Localization;
using DevExpress.DataAccess.Native;
using DevExpress.DataAccess.Sql;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Utils;
using DevExpress.Xpf.Editors.Filtering;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
	public class QueryBuilderFilterControlEditor : FilterControlEditorEx {
		/// <summary>
		/// Called by DoWithReportParameterEditor and DoWithQueryParameterEditor to run an action
		/// against the dialog service tied to that instance's matching template property.
		/// </summary>
		static readonly Action<QueryBuilderFilterControlEditor, Action<IDialogService>> reportParameterEditorAccessor;
		static readonly Action<QueryBuilderFilterControlEditor, Action<IDialogService>> queryParameterEditorAccessor;

		public static readonly DependencyProperty FiltersViewProperty;

		public static readonly DependencyProperty ReportParameterEditorTemplateProperty;
		public static readonly DependencyProperty QueryParameterEditorTemplateProperty;

		static readonly DependencyPropertyKey QueryParametersColumnPropertyKey;
		public static readonly DependencyProperty QueryParametersColumnProperty;

		/// <summary>
		/// Ordinal, case-sensitive match against rows of QueryParametersColumn that carry a
		/// parameter, so action rows never count; QueryParametersColumn must already be built when
		/// it runs.
		/// </summary>
		readonly Predicate<string> queryParameterNameExists;
		readonly PrefixNameGenerator nameGenerator;

		readonly ICommand createExternalParameterCommand;
		readonly ICommand createQueryParameterCommand;
		readonly ICommand reportParameterClickCommand;

		static QueryBuilderFilterControlEditor() {
			// A change of FiltersView rebuilds the columns only when the new value is non-null;
			// clearing it leaves the previous rows in place.
			DependencyPropertyRegistrator<QueryBuilderFilterControlEditor>.New().RegisterServiceTemplateProperty(d => d.ReportParameterEditorTemplate, out ReportParameterEditorTemplateProperty, out reportParameterEditorAccessor)
				.RegisterServiceTemplateProperty(d => d.QueryParameterEditorTemplate, out QueryParameterEditorTemplateProperty, out queryParameterEditorAccessor)
				.RegisterReadOnly(d => d.QueryParametersColumn, out QueryParametersColumnPropertyKey, out QueryParametersColumnProperty, null)
				.Register(d => d.FiltersView, out FiltersViewProperty, null, d => MayBe.Do(d.FiltersView, x => d.UpdateParametersColumn()))
				.OverrideDefaultStyleKey();
		}

		public QueryBuilderFilterControlEditor() {
			this.queryParameterNameExists = s => QueryParametersColumn.Where(x => x.Parameter != null).Any(p => string.Equals(s, p.Parameter.Name, System.StringComparison.Ordinal));
			// Generated names use the localized default parameter name as prefix, starting at
			// index 1, and skip any name queryParameterNameExists reports as taken.
			this.nameGenerator = new PrefixNameGenerator(DataAccessLocalizer.GetString(DataAccessStringId.DefaultParameterName), 1);

			// A click with a null parameter is ignored; otherwise the report parameter is turned
			// into an expression-backed query parameter, then added or selected.
			this.reportParameterClickCommand = DelegateCommandFactory.Create<IParameter>(parameter => MayBe.Do(parameter, x => AddQueryParameter(ToExternalQueryParameter(parameter))), false);

			// Offers a new, uniquely named parameter typed like the condition's first operand;
			// only an OK result adds it.
			this.createQueryParameterCommand = DelegateCommandFactory.Create(() => {
				DevExpress.DataAccess.Sql.QueryParameter queryParameter = new DevExpress.DataAccess.Sql.QueryParameter(this.nameGenerator.GenerateName(this.queryParameterNameExists), GetFirstOperandPropertyType(), null);
				QueryParameterViewModel queryParameterViewModel = new QueryParameterViewModel(queryParameter);
				// Stays None if the dialog never runs, so nothing is added in that case.
				MessageResult result = MessageResult.None;
				DoWithQueryParameterEditor(dialog => result = dialog.ShowDialog(MessageButton.OKCancel, DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryFilter_CreateQueryParameter), queryParameterViewModel));
				if(result == MessageResult.OK) AddQueryParameter(queryParameterViewModel.QueryParameter);
			});

			// On OK the parameter is registered with ParameterService, added as a query parameter,
			// given a row in ParametersColumn, and the operand is set to it.
			this.createExternalParameterCommand = DelegateCommandFactory.Create(() => {
				ParameterWithoutLookUpSettings reportParameter = new ParameterWithoutLookUpSettings(ParameterService, GetFirstOperandPropertyType());
				ParameterEditorViewModel viewModel = new ParameterEditorViewModel(ParameterService, reportParameter);
				MessageResult result = MessageResult.None;
				DoWithReportParameterEditor(dialog => result = dialog.ShowDialog(MessageButton.OKCancel, "Parameter Editor", viewModel));
				if(result != MessageResult.OK) return;
				XtraReports.Parameters.Parameter parameter = viewModel.ParameterWithoutLookUpSettings.ConvertToParameter();
				ParameterService.AddParameter(parameter);
				AddQueryParameter(ToExternalQueryParameter(parameter));
				// Count - 1 keeps the row that UpdateParametersColumn appends last at the bottom;
				// e.g. with rows [P1, Add] the new row lands at index 1, giving [P1, New, Add].
				ParametersColumn.Insert(ParametersColumn.Count - 1, CreateFilterColumnWithCommand(parameter.Name, parameter, this.reportParameterClickCommand));
				ResetOperator(new OperandParameter(parameter.Name));
			});
		}

		public override ICommand ReportParameterClickCommand { get { return this.reportParameterClickCommand; } }

		protected void DoWithReportParameterEditor(Action<IDialogService> action) { reportParameterEditorAccessor(this, action); }

		public DataTemplate ReportParameterEditorTemplate { get { return (DataTemplate)GetValue(ReportParameterEditorTemplateProperty); } set { SetValue(ReportParameterEditorTemplateProperty, value); } }

		protected void DoWithQueryParameterEditor(Action<IDialogService> action) { queryParameterEditorAccessor(this, action); }

		public DataTemplate QueryParameterEditorTemplate { get { return (DataTemplate)GetValue(QueryParameterEditorTemplateProperty); } set { SetValue(QueryParameterEditorTemplateProperty, value); } }

		public FiltersView FiltersView { get { return (FiltersView)GetValue(FiltersViewProperty); } set { SetValue(FiltersViewProperty, value); } }

		public ObservableCollection<FilterColumnWithCommand> QueryParametersColumn {
			get { return (ObservableCollection<FilterColumnWithCommand>)GetValue(QueryParametersColumnProperty); }
			private set { SetValue(QueryParametersColumnPropertyKey, value); }
		}

		/// <summary>
		/// Runs the base rebuild first, then replaces QueryParametersColumn with a fresh
		/// collection, so bindings receive a new instance rather than a cleared one.
		/// </summary>
		protected override void UpdateParametersColumn() {
			if(FiltersView == null) return;
			base.UpdateParametersColumn();
			// Set through the key because QueryParametersColumn is read-only to outside callers.
			SetValue(QueryParametersColumnPropertyKey, new ObservableCollection<FilterColumnWithCommand>());
			foreach(IParameter reportParameter in FiltersView.ExistingParameters)
				QueryParametersColumn.Add(CreateFilterColumnWithCommand(reportParameter.Name, reportParameter, ReportParameterClickCommand));
			// These two action rows must stay last, because AddQueryParameter inserts at Count -
			// 2.
			QueryParametersColumn.Add(CreateFilterColumnWithCommand(DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryFilter_AddQueryParameter), null, createQueryParameterCommand));
			// The "bind to" row only opens its sub-menu of parameters, so it runs no command.
			QueryParametersColumn.Add(CreateFilterColumnWithCommand(DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryFilter_BindTo), null, null));
			if(ParameterService != null && ParametersColumn != null)
				ParametersColumn.Add(CreateFilterColumnWithCommand(ParameterService.AddParameterString, null, createExternalParameterCommand));
		}

		/// <summary>
		/// Points the operand at the first row that carries a parameter; when no such row exists,
		/// or the column is not yet built, the operator is left as it is.
		/// </summary>
		protected override void ResetParametersOperator(object oldValue) {
			if(QueryParametersColumn != null)
				if(QueryParametersColumn.Any(x => x.Parameter != null))
					ResetOperator(new OperandParameter(QueryParametersColumn.First(x => x.Parameter != null).FilterColumn.FieldName));
		}

		/// <summary>
		/// Turns any parameter into a query parameter of type Expression whose text refers to it by
		/// name; e.g. a parameter named Region becomes "[Parameters.Region]" with Region's original
		/// type.
		/// </summary>
		static IParameter ToExternalQueryParameter(IParameter parameter) {
			DevExpress.DataAccess.Expression exp = new DevExpress.DataAccess.Expression(string.Format("[Parameters.{0}]", parameter.Name), parameter.Type);
			return new DevExpress.DataAccess.Sql.QueryParameter(parameter.Name, typeof(DevExpress.DataAccess.Expression), exp);
		}

		/// <summary>
		/// A new name gets a presenter parameter holding the same value and a row at Count - 2;
		/// e.g. [P1, Add, BindTo] becomes [P1, New, Add, BindTo]. A name already present is only
		/// selected.
		/// </summary>
		void AddQueryParameter(IParameter queryParameter) {
			if(!this.queryParameterNameExists(queryParameter.Name)) {
				DevExpress.Data.IParameter newParameter = this.FiltersView.Presenter.CreateParameter(queryParameter.Name, queryParameter.Type);
				newParameter.Value = queryParameter.Value;
				QueryParametersColumn.Insert(QueryParametersColumn.Count - 2, CreateFilterColumnWithCommand(queryParameter.Name, queryParameter, ReportParameterClickCommand));
			}
			ResetOperator(new OperandParameter(queryParameter.Name));
		}

		/// <summary>
		/// First throws InvalidOperationException if no additional property matches the first
		/// operand's name, so FiltersView must list that property.
		/// </summary>
		Type GetFirstOperandPropertyType() {
			return this.FiltersView.AdditionalProperties.First(x => x.Name == Node.FirstOperand.PropertyName).Type;
		}

		/// <summary>
		/// Holds the dialog's parameter so the create command can read the same instance back after
		/// the dialog closes.
		/// </summary>
		class QueryParameterViewModel : ImmutableObject {
			readonly DevExpress.DataAccess.Sql.QueryParameter queryParameter;

			public QueryParameterViewModel(DevExpress.DataAccess.Sql.QueryParameter queryParameter) {
				this.queryParameter = queryParameter;
			}

			public DevExpress.DataAccess.Sql.QueryParameter QueryParameter { get { return this.queryParameter; } }
		}
	}
}
