/*
 * Adapts the wizard framework's IWizardView contract to a bindable POCO view model. The framework
 * subscribes to Cancel, Finish, Next and Previous through explicit event accessors that forward to
 * private backing events, and the public command methods raise those events when the UI invokes
 * them. The framework switches buttons on and off through EnableFinish, EnableNext and
 * EnablePrevious, which store flags read by the Can* methods and ask bound commands to requery.
 * Page content arrives through SetPageContent and is exposed as CurrentPage.
 */
using DevExpress.Data.WizardFramework;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using System;
using DevExpress.Xpf.Core;
using DevExpress.Data;
using DevExpress.Mvvm.POCO;
using System.ComponentModel;
using DevExpress.Mvvm.Native;
namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class WizardNavigationModel : ViewModelBase, IWizardView {

        /// <summary>
        /// FinishCore reads this after the Finish handlers have run; while it stays false, the
        /// finish command reports itself cancelled.
        /// </summary>
        internal bool CanComplete;
        bool canFinish;
        bool canNext;
        bool canPrevious;

        /// <summary>
        /// Declared virtual with a protected setter so the generated POCO proxy can raise change
        /// notification when SetPageContent assigns it.
        /// </summary>
        public virtual object CurrentPage { get; protected set; }

        public static WizardNavigationModel Create() {
            return ViewModelSource.Create(() => new WizardNavigationModel());
        }

        /// <summary>
        /// Protected so that instances come from Create, which builds the proxy that generates the
        /// commands and notifications.
        /// </summary>
        protected WizardNavigationModel() { }

        #region IWizardView
        event EventHandler cancel;
        event EventHandler finish;
        event EventHandler next;
        event EventHandler previous;
        [Command(UseCommandManager = false)]
        public void Cancel() {
            cancel.Do(x => x(this, EventArgs.Empty));
        }
        /// <summary>
        /// This method, not Finish, becomes FinishCommand, because Finish opts out of command
        /// generation; CanFinishCore supplies its can-execute check.
        /// </summary>
        [Command(true, Name = "FinishCommand", UseCommandManager = false)]
        protected void FinishCore(CancelEventArgs e) {
            Finish();
            // Handlers run synchronously inside Finish, so CanComplete already holds their outcome
            // here.
            e.Cancel = !CanComplete;
        }
        protected bool CanFinishCore(CancelEventArgs e) {
            return CanFinish();
        }
        [Command(false)]
        public void Finish() {
            finish.Do(x => x(this, EventArgs.Empty));
        }
        public bool CanFinish() { return canFinish; }
        [Command(UseCommandManager = false)]
        public void Next() {
            next.Do(x => x(this, EventArgs.Empty));
        }
        public bool CanNext() { return canNext; }
        [Command(UseCommandManager = false)]
        public void Previous() {
            previous.Do(x => x(this, EventArgs.Empty));
        }
        public bool CanPrevious() { return canPrevious; }

        void IWizardView.SetPageContent(object content) {
            CurrentPage = content;
        }

        void IWizardView.ShowError(string error) {
        }
        event EventHandler IWizardView.Cancel {
            add { this.cancel += value; }
            remove { this.cancel -= value; }
        }
        event EventHandler IWizardView.Finish {
            add { this.finish += value; }
            remove { this.finish -= value; }
        }
        event EventHandler IWizardView.Next {
            add { this.next += value; }
            remove { this.next -= value; }
        }
        event EventHandler IWizardView.Previous {
            add { this.previous += value; }
            remove { this.previous -= value; }
        }
        void IWizardView.EnableFinish(bool enable) {
            this.canFinish = enable;
            RaiseCanExecuteChanged(() => Finish());
        }
        void IWizardView.EnableNext(bool enable) {
            // The flag is stored before the notification so that bound buttons requerying CanNext
            // see the new value.
            this.canNext = enable;
            RaiseCanExecuteChanged(() => Next());
        }
        void IWizardView.EnablePrevious(bool enable) {
            this.canPrevious = enable;
            RaiseCanExecuteChanged(() => Previous());
        }
        #endregion
    }
}
