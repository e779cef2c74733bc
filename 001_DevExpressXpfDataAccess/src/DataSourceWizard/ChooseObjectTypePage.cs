/*
 * Backs the type-selection page of the data source wizard as a POCO view model. Initialize fills
 * the full and highlighted type lists, decides whether the highlighted-only filter can be offered
 * and switched on, then notifies the view of AvailableItems and raises Changed. Changed also fires
 * whenever SelectedItem changes. ShowOnlyHighlighted picks which list AvailableItems returns, and
 * its change callback re-notifies that property.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Presenters;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using System.Linq.Expressions;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
	[POCOViewModel]
	public class ChooseObjectTypePage : WizardPageBase, IChooseObjectTypePageView {
		ReadOnlyCollection<TypeViewInfo> allItems;
		ReadOnlyCollection<TypeViewInfo> highlightedItems;
		EventHandler changed;


		#region Properties

		public event EventHandler Changed {
			add { changed += value; }
			remove { changed -= value; }
		}

		public override string Description { get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageChooseObjectType); } }

		[BindableProperty(OnPropertyChangedMethodName = "RaiseChanged")]
		public virtual TypeViewInfo SelectedItem { get; set; }

		/// <summary>
		/// Returns null until Initialize has run, because both lists are filled only there.
		/// </summary>
		public IEnumerable<TypeViewInfo> AvailableItems { get { return ShowOnlyHighlighted ? highlightedItems : allItems; } }

		public virtual bool ShowOnlyHighlighted { get; set; }
		public bool CanShowOnlyHighlighted { get; set; }

		protected void OnShowOnlyHighlightedChanged() {
			RaisePropertyChanged(() => AvailableItems);
		}

		#endregion

		protected void RaiseChanged() {
			changed.Do(x => x(this, EventArgs.Empty));
		}

		#region IChooseObjectTypePageView
		bool IChooseObjectTypePageView.ShowAll { get { return !ShowOnlyHighlighted; } }

		void IChooseObjectTypePageView.Initialize(IEnumerable<TypeViewInfo> items, bool showAll) {
			allItems = items.ToList().AsReadOnly();
			highlightedItems = items.Where(x => x.Highlighted).ToList().AsReadOnly();
			// The filter is offered only when some but not all types are highlighted: 3
			// highlighted out of 10 enables it, while 0 or 10 out of 10 does not, since the
			// filtered list would then be empty or identical.
			CanShowOnlyHighlighted = highlightedItems.Any() && highlightedItems.Count != allItems.Count;
			ShowOnlyHighlighted = CanShowOnlyHighlighted && !showAll;
			RaisePropertyChanged(() => AvailableItems);
			RaiseChanged();
		}
		#endregion
	}
}
