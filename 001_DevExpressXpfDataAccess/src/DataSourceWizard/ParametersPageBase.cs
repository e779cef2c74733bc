/*
 * Base for wizard pages that edit a collection of ParameterViewModel items. It listens to the
 * collection and to each item assigned with it, and on any change it re-notifies CanFinish and
 * CanGoForward, which both hold only while no parameter reports errors. OnParametersChanging and
 * OnParametersChanged are the POCO callbacks around replacing Parameters, so the handlers move
 * from the old collection to the new one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Utils;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
	public abstract class ParametersPageBase : WizardPageBase {
		readonly IParameterService parameterService;

		protected ParametersPageBase(IParameterService parameterService) {
			Guard.ArgumentNotNull(parameterService, "parameterService");
			this.parameterService = parameterService;
		}

		public IParameterService ParameterService { get { return parameterService; } }

		public virtual ObservableCollection<ParameterViewModel> Parameters { get; protected set; }

		protected void OnParametersChanging() { Unsubscribe(); }

		protected void OnParametersChanged() { Subscribe(); }

		void Unsubscribe() {
			Parameters.Do(x => {
				x.CollectionChanged -= OnParameterPropertyChanged;
				x.OfType<INotifyPropertyChanged>().ForEach(p => p.PropertyChanged -= OnParameterPropertyChanged);
			});
		}

		void Subscribe() {
			Parameters.Do(x => {
				x.CollectionChanged += OnParameterPropertyChanged;
				x.OfType<INotifyPropertyChanged>().ForEach(p => p.PropertyChanged += OnParameterPropertyChanged);
			});
		}

		/// <summary>
		/// One handler serves both CollectionChanged and the items' PropertyChanged, which is why
		/// it takes plain EventArgs.
		/// </summary>
		void OnParameterPropertyChanged(object sender, EventArgs e) {
			RaisePropertiesChanged(() => CanFinish, () => CanGoForward);
		}

		public IEnumerable<IParameter> ParameterServiceParameters { get { return parameterService.Parameters; } }

		public bool CanFinish {
			get {
				// A null collection counts as valid, as it is before Parameters is first assigned.
				return Parameters == null || Parameters.All(x => !x.HasErrors());
			}
		}

		public bool CanGoForward {
			get {
				return Parameters == null || Parameters.All(x => !x.HasErrors());
			}
		}
	}
}
