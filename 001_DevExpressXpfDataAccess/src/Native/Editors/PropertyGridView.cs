/*
 * Serves as the presenter-facing view for editing one query parameter in a dialog reached through
 * injected service accessors. Start opens the dialog with OK and Cancel commands; each copies the
 * dialog's parameter back, raises the matching event, and lets the dialog close only if Stop has
 * been called by then, as a handler of that event can do. Warning shows a message box, and both
 * Start and Warning do nothing when their accessor is null.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
	using System;
	using DevExpress.Data;
	using DevExpress.DataAccess.Native.ParametersGrid;
	using DevExpress.DataAccess.UI.Localization;
	using DevExpress.DataAccess.Wizard.Services;
	using DevExpress.Mvvm;
	using DevExpress.Mvvm.Native;
	using DevExpress.Utils;

	class PropertyGridView : IPropertyGridView {
		private readonly IExternalParameterEditorDialogAccessor createExternalParameterDialogAccessor;
		private readonly IMessageBoxAccessor messageBoxAccessor;
		private readonly IParameterService parameterService;
		/// <summary>
		/// Set by Stop and not cleared here, so once true every later OK or Cancel closes the
		/// dialog.
		/// </summary>
		bool canStop;
		IParameter parameter;
		EventHandler cancel, ok;

		public PropertyGridView(IExternalParameterEditorDialogAccessor createExternalParameterDialogAccessor, IMessageBoxAccessor messageBoxAccessor, IParameterService parameterService) {
			this.createExternalParameterDialogAccessor = createExternalParameterDialogAccessor;
			this.messageBoxAccessor = messageBoxAccessor;
			this.parameterService = parameterService;
		}

		IParameter IPropertyGridView.Parameter {
			get { return parameter; }
			set { parameter = value; }
		}

		event EventHandler IView<IPropertyGridPresenter>.Cancel {
			add { cancel += value; }
			remove { cancel -= value; }
		}

		event EventHandler IView<IPropertyGridPresenter>.Ok {
			add { ok += value; }
			remove { ok -= value; }
		}

		/// <summary>
		/// Update bracketing and presenter registration are no-ops; this view keeps no link to its
		/// presenter.
		/// </summary>
		void IView<IPropertyGridPresenter>.BeginUpdate() {
		}

		void IView<IPropertyGridPresenter>.EndUpdate() {
		}

		void IView<IPropertyGridPresenter>.RegisterPresenter(IPropertyGridPresenter presenter) {
		}

		void IView<IPropertyGridPresenter>.Start() {
			if(createExternalParameterDialogAccessor == null)
				return;
			createExternalParameterDialogAccessor.DoWithService(dialog => {
				// Falls back to the localized create-parameter title when there is no service or
				// it supplies no string.
				string title = parameterService?.CreateParameterString ?? DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryFilter_CreateQueryParameter);
				var viewModel = PropertyGridViewModel.Create(parameter);
				dialog.ShowDialog(new OkCancelCommandManager().GenerateCommands(e => {
					Prepare(viewModel);
					// Do invokes only when a handler is attached, so with no subscribers the close
					// still depends on canStop alone.
					ok.Do(x => x.Invoke(this, EventArgs.Empty));
					e.Cancel = !canStop;
				}, e => {
					Prepare(viewModel);
					cancel.Do(x => x.Invoke(this, EventArgs.Empty));
					e.Cancel = !canStop;
				}), title, viewModel);
			});
		}

		void IView<IPropertyGridPresenter>.Stop() {
			canStop = true;
		}

		void IView<IPropertyGridPresenter>.Warning(string message) {
			if(messageBoxAccessor == null)
				return;
			messageBoxAccessor.DoWithService(dialog => dialog.ShowMessage(message, DataAccessUILocalizer.GetString(DataAccessUIStringId.MessageBoxWarningTitle), MessageButton.OK, MessageIcon.Warning));
		}

		void Prepare(PropertyGridViewModel viewModel) {
			this.parameter = viewModel.Parameter;
		}
	}
}
