/*
 * View model for a wizard page where the user picks an assembly from a list that can be narrowed
 * to its highlighted entries. The view interface's SetData snapshots the incoming items, derives
 * the highlighted subset, and decides whether the filter is offered and whether it starts on.
 * AvailableItems is computed from ShowOnlyHighlighted, so every change to the filter or the data
 * re-announces it. Changes to SelectedItem and each SetData call raise Changed through
 * RaiseChanged.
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
    public class ChooseObjectAssemblyPage : WizardPageBase, IChooseObjectAssemblyPageView {
        ReadOnlyCollection<AssemblyViewInfo> allItems;
        ReadOnlyCollection<AssemblyViewInfo> highlightedItems;
        event EventHandler changed;
        public event EventHandler Changed {
            add { changed += value; }
            remove { changed -= value; }
        }

        public override string Description { get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageChooseObjectAssembly); } }

        [BindableProperty(OnPropertyChangedMethodName = "RaiseChanged")]
        public virtual AssemblyViewInfo SelectedItem { get; set; }
        /// <summary>
        /// Both snapshots stay null until SetData runs, so this returns null before then.
        /// </summary>
        public IEnumerable<AssemblyViewInfo> AvailableItems { get { return ShowOnlyHighlighted ? highlightedItems : allItems; } }
        public virtual bool ShowOnlyHighlighted { get; set; }
        public bool CanShowOnlyHighlighted { get; set; }

        /// <summary>
        /// Named to follow the On{Property}Changed pattern for ShowOnlyHighlighted; it re-announces
        /// AvailableItems because the getter switches collections.
        /// </summary>
        protected void OnShowOnlyHighlightedChanged() {
            RaisePropertyChanged(() => AvailableItems);
        }
        protected void RaiseChanged() {
            changed.Do(x => x(this, EventArgs.Empty));
        }

        /// <summary>
        /// Reports the current filter state back as its inverse, matching the showAll flag SetData
        /// receives.
        /// </summary>
        bool IChooseObjectAssemblyPageView.ShowAll {
            get { return !ShowOnlyHighlighted; }
        }

        void IChooseObjectAssemblyPageView.Initialize() {
        }
        void IChooseObjectAssemblyPageView.SetData(IEnumerable<AssemblyViewInfo> items, bool showAll) {
            // Copies the input into a read-only list, so later changes to the caller's sequence do
            // not reach the page.
            this.allItems = items.ToList().AsReadOnly();
            this.highlightedItems = allItems.Where(x => x.Highlighted).ToList().AsReadOnly();
            // The filter is offered only when it would change the list. For example, 2 highlighted
            // of 5 gives true, while 0 of 5 or 5 of 5 gives false.
            this.CanShowOnlyHighlighted = highlightedItems.Any() && !(highlightedItems.Count == allItems.Count);
            // Even when showAll is false, the filter stays off if it cannot be offered, so an
            // empty highlighted list is never shown.
            this.ShowOnlyHighlighted = this.CanShowOnlyHighlighted && !showAll;
            RaisePropertyChanged(() => AvailableItems);
            RaiseChanged();
        }
    }
}
