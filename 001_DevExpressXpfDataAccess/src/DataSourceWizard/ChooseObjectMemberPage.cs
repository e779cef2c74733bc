using System;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Presenters;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
	[POCOViewModel]
	public class ChooseObjectMemberPage : WizardPageBase, IChooseObjectMemberPageView {
		ReadOnlyCollection<ObjectMember> allItems;
		ReadOnlyCollection<ObjectMember> highlightedItems;
		EventHandler changed;
		ObjectMember result;

		#region Properties

		public event EventHandler Changed {
			add { changed += value; }
			remove { changed -= value; }
		}

		public override string Description {
			get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageChooseObjectMember); }
		}

		[BindableProperty(OnPropertyChangedMethodName = "OnResultChanged")]
		public virtual ObjectMember Result {
			// While binding to the entire object no member is chosen, so the getter hides the
			// stored member without clearing it.
			get { return BindToEntireObject ? null : result; }
			set {
				if(result == value)
					return;
				result = value;
			}
		}

		public IEnumerable<ObjectMember> AvailableItems { get { return ShowOnlyHighlighted ? highlightedItems : allItems; } }

		public virtual bool ShowOnlyHighlighted { get; set; }
		public bool CanShowOnlyHighlighted { get; set; }
		
		[BindableProperty(OnPropertyChangedMethodName = "RaiseChanged")]
		public virtual bool BindToEntireObject { get; set; }
		public virtual bool CanBindToEntireObject { get; protected set; }

		protected void OnShowOnlyHighlightedChanged() {
			RaisePropertyChanged(() => AvailableItems);
		}

		protected void OnResultChanged() {
			// Choosing a member turns off whole-object binding; clearing it turns binding back on
			// only when the type is not static. The stored member is read, as the getter hides it
			// while binding to the entire object.
			BindToEntireObject = CanBindToEntireObject && result == null;
			// A null result leaves the full list visible; a highlighted member switches to the
			// highlighted list.
			ShowOnlyHighlighted = result.Return(x => x.Highlighted, () => false);
			RaiseChanged();
		}

		#endregion

		protected void RaiseChanged() {
			changed.Do(x => x(this, EventArgs.Empty));
		}

		bool IChooseObjectMemberPageView.ShowAll { get { return !ShowOnlyHighlighted; } }

		void IChooseObjectMemberPageView.Initialize(IEnumerable<ObjectMember> items, bool staticType, bool showAll) {
			CanBindToEntireObject = !staticType;
			allItems = items.ToList().AsReadOnly();
			highlightedItems = allItems.Where(x => x.Highlighted).ToList().AsReadOnly();
			// The filter toggle is offered only when some but not all items are highlighted; with
			// none or all, both lists would be identical.
			CanShowOnlyHighlighted = highlightedItems.Any() && highlightedItems.Count != allItems.Count;
			// The filter starts on only when it is available and the caller did not ask for all
			// items.
			ShowOnlyHighlighted = CanShowOnlyHighlighted && !showAll;
			RaisePropertyChanged(() => AvailableItems);
			// Raised after the lists are rebuilt so listeners see the new items.
			RaiseChanged();
		}
	}
}
