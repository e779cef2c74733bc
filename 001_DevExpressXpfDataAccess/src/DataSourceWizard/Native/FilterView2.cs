/*
 * Acts as the filter view driven by a filter presenter and shows the filter editor as a modal
 * dialog. Start builds a FilterViewModel from state set beforehand: the registered presenter, the
 * column info, the existing parameters and the filter string. It then shows the view model with OK
 * and Cancel commands. Each command first applies pending editor changes and copies the edited
 * filter string back, then raises its event. The dialog closes only once the presenter has called
 * Stop. Warnings go to a message box when an accessor is present.
 */
using System;
using System.Collections.Generic;
using DevExpress.DataAccess.Native.Filtering;
using DevExpress.DataAccess.UI;
using DevExpress.Xpf.Editors.Filtering;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.Xpf.DataAccess.Native;
using Exp = System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Utils;
using Mvvm = DevExpress.Mvvm;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
	public class FilterView2 : IFilterView {
		/// <summary>
		/// Set by Stop and never reset. While it is false, the OK and Cancel handlers cancel the
		/// dialog's closing, so the dialog stays open until the presenter stops the view.
		/// </summary>
		bool canStop;
		IFilterPresenter presenter;

	    readonly IParameterService parameterService;
		readonly IFilterStringEditorDialogAccessor filterStringEditorDialogAccessor;
		readonly IMessageBoxAccessor messageBoxAccessor;
		readonly PropertyInfoCollection properties;
	    readonly ICollection<IParameter> existingParameters;

	    string filterString;
		event EventHandler cancel;
		event EventHandler ok;

	    public FilterView2(IParameterService parameterService, IFilterStringEditorDialogAccessor filterStringEditorDialogAccessor, IMessageBoxAccessor messageBoxAccessor) {
	        this.parameterService = parameterService;
	        this.filterStringEditorDialogAccessor = filterStringEditorDialogAccessor;
	        this.messageBoxAccessor = messageBoxAccessor;
	        this.properties = new PropertyInfoCollection();
	        existingParameters = new List<IParameter>();
        }

        string IFilterView.FilterString {
			get { return filterString; }
			set { filterString = value; }
		}

		event EventHandler IView<IFilterPresenter>.Cancel {
			add { cancel += value; }
			remove { cancel -= value; }
		}

		event EventHandler IView<IFilterPresenter>.Ok {
			add { ok += value; }
			remove { ok -= value; }
		}

		void IView<IFilterPresenter>.BeginUpdate() { }
		void IView<IFilterPresenter>.EndUpdate() { }

		void IView<IFilterPresenter>.RegisterPresenter(IFilterPresenter presenter) {
			this.presenter = presenter;
		}

		void IFilterView.SetColumnsInfo(IEnumerable<FilterViewTableInfo> info) {
			// Clearing first makes each call replace the previous column list instead of adding to
			// it.
			properties.Clear();
			foreach(var tableInfo in info)
				foreach(var column in tableInfo.Columns) {
					// The name and the caption are both the table-qualified column name. For
					// example, table "Orders" and column "Id" give "Orders.Id" for each.
					string nameProperty = string.Format("{0}.{1}", tableInfo.TableName, column.ColumnName);
					string captionProperty = string.Format("{0}.{1}", tableInfo.TableName, column.ColumnName);
					properties.Add(new PropertyInfo(captionProperty, nameProperty, column.ColumnType));
				}
		}

	    void IFilterView.SetExistingParameters(IEnumerable<IParameter> parameters) {
	        existingParameters.Clear();
	        foreach (var parameter in parameters)
	            existingParameters.Add(parameter);
	    }

		void IView<IFilterPresenter>.Start() {
			// Without a dialog accessor the filter editor is never shown, and no OK or Cancel
			// event is raised.
			if(filterStringEditorDialogAccessor == null) return;
			filterStringEditorDialogAccessor.DoWithService(dialog => {
			    var viewModel = FilterViewModel.Create(filterString, properties, existingParameters, presenter, parameterService);
                var commands = new OkCancelCommandManager().GenerateCommands(
                    e => {
                        // Prepare runs before the event so that handlers read the edited filter
                        // string. If no handler calls Stop, e.Cancel keeps the dialog open.
                        Prepare(viewModel);
                        ok.Do(x => x(this, EventArgs.Empty));
                        e.Cancel = !canStop;
                    },
                    e => {
                        // Cancel also copies the edited filter string back first, so the presenter
                        // sees the user's edits even when the dialog is cancelled.
                        Prepare(viewModel);
                        cancel.Do(x => x(this, EventArgs.Empty));
                        e.Cancel = !canStop;
                    });
					dialog.ShowDialog(commands, DataAccessUILocalizer.GetString(DataAccessUIStringId.FiltersView), viewModel);
			});
		}
		void IView<IFilterPresenter>.Stop() {
			canStop = true;
		}
		void IView<IFilterPresenter>.Warning(string message) {
			// Without a message-box accessor the warning is dropped without notice.
			if(messageBoxAccessor == null) return;
			messageBoxAccessor.DoWithService(dialog => {
				dialog.ShowMessage(message, DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageBoxWarningTitle), MessageButton.OK, MessageIcon.Warning);
			});
		}

        /// <summary>
        /// Flushes the values from connected editors into the view model through its applier, then
        /// takes the view model's filter string as this view's current value.
        /// </summary>
        void Prepare(FilterViewModel viewModel) {
            viewModel.FilterEditorApplier.Apply();
            filterString = viewModel.FilterString;
        }
    }
}
