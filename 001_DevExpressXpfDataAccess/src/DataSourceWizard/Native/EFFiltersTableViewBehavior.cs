/*
 * Attaches to the grid TableView that lists entity-set filters and reacts to three of its editing
 * events. Each cell edit is committed as soon as its value changes. When a row's entity-set name
 * is set and that row has no filter string yet, a filter dialog opens through
 * FiltersViewModel.EditFilter, using a FilterView2 built from the bound parameter service, dialog
 * accessor and message-box accessor. When the name cell's lookup editor opens, its items are the
 * available entity sets plus the row's current name. All four collaborators arrive as bindable
 * dependency properties.
 */
using System.Linq;
using System.Windows;
using DevExpress.DataAccess.UI;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.DataAccess.UI.EntityFramework;
using Mvvm = DevExpress.Mvvm;
using System.Linq.Expressions;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Mvvm.Native;
using DevExpress.DataAccess.Wizard.Presenters;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
	public class EFFiltersTableViewBehavior : Behavior<TableView> {
	    public static readonly DependencyProperty FiltersViewModelProperty;
	    public static readonly DependencyProperty FilterStringEditorDialogAccessorProperty;
	    public static readonly DependencyProperty MessageBoxAccessorProperty;
        public static readonly DependencyProperty ParameterServiceProperty;

        static EFFiltersTableViewBehavior() {
            DependencyPropertyRegistrator<EFFiltersTableViewBehavior>.New()
                .Register(d => d.FiltersViewModel, out FiltersViewModelProperty, (EFFiltersViewModel)null)
                .Register(d => d.FilterStringEditorDialogAccessor, out FilterStringEditorDialogAccessorProperty, (IFilterStringEditorDialogAccessor)null)
                .Register(d => d.MessageBoxAccessor, out MessageBoxAccessorProperty, (IMessageBoxAccessor)null)
                .Register(d => d.ParameterService, out ParameterServiceProperty, (IParameterService)null);
        }

        public EFFiltersViewModel FiltersViewModel {
	        get { return (EFFiltersViewModel)GetValue(FiltersViewModelProperty); }
	        set { SetValue(FiltersViewModelProperty, value); }
	    }

	    public IFilterStringEditorDialogAccessor FilterStringEditorDialogAccessor {
	        get { return (IFilterStringEditorDialogAccessor)GetValue(FilterStringEditorDialogAccessorProperty); }
	        set { SetValue(FilterStringEditorDialogAccessorProperty, value); }
	    }

	    public IMessageBoxAccessor MessageBoxAccessor {
	        get { return (IMessageBoxAccessor)GetValue(MessageBoxAccessorProperty); }
	        set { SetValue(MessageBoxAccessorProperty, value); }
	    }
        public IParameterService ParameterService
        {
            get { return (IParameterService)GetValue(ParameterServiceProperty); }
            set { SetValue(ParameterServiceProperty, value); }
        }

        protected override void OnAttached() {
			base.OnAttached();
			AssociatedObject.CellValueChanging += OnCellValueChanging;
			AssociatedObject.CellValueChanged += OnCellValueChanged;
			AssociatedObject.ShownEditor += OnShownEditor;
		}

		protected override void OnDetaching() {
			base.OnDetaching();
			AssociatedObject.CellValueChanging -= OnCellValueChanging;
			AssociatedObject.CellValueChanged -= OnCellValueChanged;
			AssociatedObject.ShownEditor -= OnShownEditor;
		}

		void OnCellValueChanging(object sender, Grid.CellValueChangedEventArgs e) {
			var view = (TableView)sender;
			// Commits the editor's value to the row as soon as it changes, so a lookup selection
			// takes effect without the user leaving the cell.
			view.CommitEditing();
		}

		void OnCellValueChanged(object sender, CellValueChangedEventArgs e) {
            // Without a bound view model there is nothing to open a filter for, so the change is
            // ignored.
            if(FiltersViewModel == null) return;
			if (e.Column.FieldName == DBSetNamePropertyName) {
				var dbSetModel = (DBSetFilterViewModel)e.Row;
				// Only a row whose filter string is null or empty opens the dialog. Changing the
				// entity set of a row that already has a filter leaves that filter as it is.
				if (dbSetModel != null && string.IsNullOrEmpty(dbSetModel.Filter.FilterString))
				    FiltersViewModel.EditFilter(() => new FilterView2(ParameterService, FilterStringEditorDialogAccessor, MessageBoxAccessor), dbSetModel);
			}
		}

		void OnShownEditor(object sender, Grid.EditorEventArgs e) {
            if (FiltersViewModel == null) return;
			if (e.Column.FieldName == DBSetNamePropertyName) {
				var editor = (LookUpEdit)e.Editor;
				var availableDbSets = FiltersViewModel.AvailableDBSets;
                // Text that equals the choose-entity placeholder is never added as an item. A real
                // name is put first, and Union drops duplicates. For example, current "Orders"
                // with available {"Customers", "Orders"} gives {"Orders", "Customers"}.
                if(editor.Text != DataAccessUILocalizer.GetString(DataAccessUIStringId.WizardPageConfigureEFFilters_ChooseEntityPlaceholder))
				    availableDbSets = Enumerable.Union(editor.Text.Yield(), availableDbSets);
				editor.ItemsSource = availableDbSets;
			}
		}

        /// <summary>
        /// The property name is taken from an expression, so the field-name checks above follow the
        /// DBSetName property of DBSetFilterViewModel.
        /// </summary>
        static readonly string DBSetNamePropertyName = Mvvm.Native.ExpressionHelper.GetPropertyName((DBSetFilterViewModel x) => x.DBSetName);
	}
}
