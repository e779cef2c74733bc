/*
 * Lets the user pick one of the items listed for an Excel file and reports each selection change
 * through Changed.
 */
using System;
using System.Collections.Generic;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Presenters;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class ChooseExcelFileDataRangePage : WizardPageBase, IChooseExcelFileDataRangePageView {
        event EventHandler changed;

        public event EventHandler Changed {
            add { changed = (EventHandler)Delegate.Combine(changed, value); }
            remove { changed = (EventHandler)Delegate.Remove(changed, value); }
        }

        public override string Description {
            get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageChooseExcelFileDataRange); }
        }

        /// <summary>
        /// Setting SelectedItem through the POCO proxy calls RaiseChanged, which notifies Changed
        /// subscribers only when any exist.
        /// </summary>
        [BindableProperty(OnPropertyChangedMethodName = "RaiseChanged")]
        public virtual ListBoxItem SelectedItem { get; set; }

        public virtual IEnumerable<ListBoxItem> AvailableItems { get; protected set; }

        protected void RaiseChanged() {
            changed.Do(x => x(this,EventArgs.Empty));
        }

        /// <summary>
        /// Only fills the list. Unlike the Entity Framework page, no item is selected
        /// automatically, so SelectedItem keeps its prior value.
        /// </summary>
        void IChooseExcelFileDataRangePageView.Initialize(ListBoxItem[] items) {
            AvailableItems = items;
        }
    }
}
