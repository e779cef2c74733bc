/*
 * View model for a wizard page where the user picks a constructor, with an optional filter to
 * highlighted entries. The view's Initialize call snapshots the items, builds the highlighted
 * subset, and sets whether the filter is available and whether it starts on. AvailableItems
 * switches between the two snapshots, so it is re-announced on each filter or data change.
 * Changing Result and each Initialize call raise Changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class ChooseObjectConstructorPage : WizardPageBase, IChooseObjectConstructorPageView {
        ReadOnlyCollection<ConstructorViewInfo> allItems;
        ReadOnlyCollection<ConstructorViewInfo> highlightedItems;
        event EventHandler changed;
        public event EventHandler Changed {
            add { changed += value; }
            remove { changed -= value; }
        }

        public override string Description { get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageChooseObjectConstructor); } }

        [BindableProperty(OnPropertyChangedMethodName = "RaiseChanged")]
        public virtual ConstructorViewInfo Result { get; set; }
        /// <summary>
        /// Returns null until Initialize has stored both snapshots.
        /// </summary>
        public IEnumerable<ConstructorViewInfo> AvailableItems { get { return ShowOnlyHighlighted ? highlightedItems : allItems; } }
        public virtual bool ShowOnlyHighlighted { get; set; }
        public bool CanShowOnlyHighlighted { get; set; }

        protected void OnShowOnlyHighlightedChanged() {
            RaisePropertyChanged(() => AvailableItems);
        }
        protected void RaiseChanged() {
            changed.Do(x => x(this, EventArgs.Empty));
        }

        bool IChooseObjectConstructorPageView.ShowAll {
            get { return !ShowOnlyHighlighted; }
        }

        void IChooseObjectConstructorPageView.Initialize(IEnumerable<ConstructorViewInfo> items, bool showAll) {
            allItems = items.ToList().AsReadOnly();
            highlightedItems = allItems.Where(x => x.Highlighted).ToList().AsReadOnly();
            // True only when some items are highlighted but not all of them. For example, 3 of 4
            // gives true, while 4 of 4 gives false.
            CanShowOnlyHighlighted = highlightedItems.Any() && !(highlightedItems.Count == allItems.Count);
            // Starts filtered unless the caller asks to show all items or filtering is
            // unavailable.
            ShowOnlyHighlighted = CanShowOnlyHighlighted && !showAll;
            RaisePropertyChanged(() => AvailableItems);
            RaiseChanged();
        }
    }
}
