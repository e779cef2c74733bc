/*
 * Provides two pieces of WPF filtering UI for data access. FilterStringEditor is a templated
 * control that copies its Properties value into the base class PropertyList whenever it changes.
 * Its ApplyFilterCommand forwards to the FilterControl taken from the template.
 * ExpressionEditorView2 implements the expression editor view for a presenter: RegisterPresenter
 * must run before Start, which opens a dialog through the dialog service. The dialog's OK and
 * Cancel commands copy the edited expression back and raise the view's events, and the dialog
 * closes only once the presenter has called Stop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.DataAccess.Native.Filtering;
using DevExpress.DataAccess.Native.Wizard.Factories;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Enums;
using DevExpress.DataAccess.Wizard.Presenters;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Utils;
using DevExpress.Xpf.Editors.Filtering;
using FilterControl = DevExpress.Xpf.Editors.Filtering.FilterControl;
namespace DevExpress.Xpf.DataAccess.Native.Editors
{
	[TemplatePart(Name = PART_FilterControl, Type = typeof (FilterControl))]
	public class FilterStringEditor : FilterStringUITypeEditorBase
	{
		private const string PART_FilterControl = "PART_FilterControl";
		public static readonly DependencyProperty PropertiesProperty;
		public static readonly DependencyProperty FilterPresenterProperty;
		public static readonly DependencyProperty ExistingParametersProperty;
		public static readonly DependencyProperty FilterApplierProperty;
		/// <summary>
		/// Stays null until OnApplyTemplate runs, so the apply command does nothing useful before
		/// the template is applied.
		/// </summary>
		private FilterControl FilterControl;
		readonly ICommand applyFilterCommand;
		static FilterStringEditor()
		{
			// Of the three registered properties, only Properties gets a change callback, so
			// setting FilterPresenter or ExistingParameters does not rebuild anything here.
			DependencyPropertyRegistrator<FilterStringEditor>.New()
				.Register(d => d.Properties, out PropertiesProperty, null, d => d.OnPropertiesChanged())
				.Register(d => d.FilterPresenter, out FilterPresenterProperty, null)
				.Register(d => d.ExistingParameters, out ExistingParametersProperty, null)
				.OverrideDefaultStyleKey();
		}
		public FilterStringEditor()
		{
			// The lambda reads the field when the command executes, not when it is created, so a
			// FilterControl found later by OnApplyTemplate is still used.
			applyFilterCommand = DelegateCommandFactory.Create(() => FilterControl.Do(x => x.ApplyFilter()));
		}
		public ICommand ApplyFilterCommand { get { return applyFilterCommand; } }
		public PropertyInfoCollection Properties { get { return (PropertyInfoCollection) GetValue(PropertiesProperty); } set { SetValue(PropertiesProperty, value); } }
		public IFilterPresenter FilterPresenter { get { return (IFilterPresenter) GetValue(FilterPresenterProperty); } set { SetValue(FilterPresenterProperty, value); } }
		public IEnumerable<DevExpress.Data.IParameter> ExistingParameters { get { return (IEnumerable<DevExpress.Data.IParameter>) GetValue(ExistingParametersProperty); } set { SetValue(ExistingParametersProperty, value); } }
		void OnPropertiesChanged()
		{
			// A null value returns early and keeps whatever PropertyList already holds.
			if(Properties == null) return;
			// Rebuilt from scratch, so entries from an earlier value do not stay.
			PropertyList.Clear();
			foreach(var prop in Properties)
				PropertyList.Add(new BoundPropertyData(prop.Name, prop.Type));
			ValidateAndSet();
		}
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// GetTemplateChild returns null when the template has no element of this name; an
			// element of another type makes the cast throw.
			FilterControl = (FilterControl) GetTemplateChild(PART_FilterControl);
		}
	}
	public class ExpressionEditorView2 : IExpressionEditorView
	{
		private readonly IExpressionEditorDialogAccessor expressionEditorDialogAccessor;
		private readonly IMessageBoxAccessor messageBoxAccessor;
		private readonly IParameterService parameterService;
		private readonly bool useLegacyExpressionEditor;
		private IExpressionEditorPresenter presenter;
		private bool canStop;
		/// <summary>
		/// Shared with the presenter through ExpressionString: it holds the starting text for the
		/// dialog and receives the edited text from Prepare.
		/// </summary>
		private string expressionString;
		EventHandler cancel;
		EventHandler ok;
		public ExpressionEditorView2(IExpressionEditorDialogAccessor expressionEditorDialogAccessor, IMessageBoxAccessor messageBoxAccessor, IParameterService parameterService, bool useLegacyExpressionEditor)
		{
			this.expressionEditorDialogAccessor = expressionEditorDialogAccessor;
			this.messageBoxAccessor = messageBoxAccessor;
			this.parameterService = parameterService;
			this.useLegacyExpressionEditor = useLegacyExpressionEditor;
		}

		string IExpressionEditorView.ExpressionString { get { return expressionString; } set { expressionString = value; } }
		event EventHandler IView<IExpressionEditorPresenter>.Cancel
		{
			add { cancel += value; }
			remove { cancel -= value; }
		}
		event EventHandler IView<IExpressionEditorPresenter>.Ok
		{
			add { ok += value; }
			remove { ok -= value; }
		}
		void IView<IExpressionEditorPresenter>.BeginUpdate() { }
		void IView<IExpressionEditorPresenter>.EndUpdate() { }
		void IView<IExpressionEditorPresenter>.RegisterPresenter(IExpressionEditorPresenter presenter)
		{
			this.presenter = presenter;
		}
		void IView<IExpressionEditorPresenter>.Start()
		{
			if(expressionEditorDialogAccessor == null) return;
			expressionEditorDialogAccessor.DoWithService(dialog =>
			{
				// Uses presenter.Context, so RegisterPresenter must have been called before Start.
				var viewModel =	ExpressionEditorViewModel.Create(expressionString, presenter.Context, parameterService, useLegacyExpressionEditor);
				var commands = new OkCancelCommandManager().GenerateCommands(delegate(CancelEventArgs e)
 				{
					// Prepare runs before the event is raised, so handlers reading
					// ExpressionString see the text edited in the dialog.
					Prepare(viewModel);
					ok.Do(x => x(this, EventArgs.Empty));
					// Example: if the Ok handler calls Stop, canStop becomes true, e.Cancel is
					// false and the dialog closes; if it does not, e.Cancel is true and the dialog
					// stays open.
					e.Cancel = !canStop;
				}, delegate (CancelEventArgs e)
				{
					// Cancel also copies the edited text back before raising its event, just as OK
					// does.
					Prepare(viewModel);
					cancel.Do(x => x(this, EventArgs.Empty));
					e.Cancel = !canStop;
				});
				dialog.ShowDialog(commands, DataAccessUILocalizer.GetString(DataAccessUIStringId.ExpressionEditorViewTitle), viewModel);
			});
		}

		void IView<IExpressionEditorPresenter>.Stop()
		{
			// Only sets the flag that the OK and Cancel handlers read; it does not close the
			// dialog itself.
			canStop = true;
		}
		void IView<IExpressionEditorPresenter>.Warning(string message)
		{
			// Without a message box service, the warning is dropped silently.
			if(messageBoxAccessor == null) return;
			messageBoxAccessor.DoWithService(dialog => dialog.ShowMessage(message, DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageBoxWarningTitle), MessageButton.OK, MessageIcon.Warning));
		}
		private void Prepare(ExpressionEditorViewModel viewModel)
		{
			// The applier is run first so that ExpressionString reflects the dialog's current
			// edits before it is copied.
			viewModel.ExpressionEditorApplier.Apply();
			expressionString = viewModel.ExpressionString;
		}
	}

}
