/*
 * View model for a wizard page holding a single schema-only choice. Every change to SchemaOnly is
 * routed to RaiseChanged, which invokes Changed subscribers with this page as the sender.
 */
using System;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class ChooseObjectBindingModePage : WizardPageBase, IChooseObjectBindingModePageView {
        event EventHandler changed;
        public event EventHandler Changed {
            add { changed += value; }
            remove { changed -= value; }
        }

        public override string Description { get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageChooseObjectBindingMode); } }

        [BindableProperty(OnPropertyChangedMethodName = "RaiseChanged")]
        public virtual bool SchemaOnly { get; set; }

        protected void RaiseChanged() {
            changed.Do(x => x(this, EventArgs.Empty));
        }
    }
}
