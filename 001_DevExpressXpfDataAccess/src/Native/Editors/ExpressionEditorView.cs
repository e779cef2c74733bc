/*
 * Adapts the expression-editor presenter's view interface to a dialog shown through an
 * IDialogService. The presenter registers itself and subscribes to the Ok and Cancel events. Start
 * passes a callback to the supplied action, and that action hands the callback a dialog service.
 * The callback builds OK/Cancel commands and shows the dialog with this view as its content. The
 * OK handler raises Ok when the expression counts as acceptable, and any other outcome raises
 * Cancel.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.XtraExpressionEditor;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class ExpressionEditorView : IExpressionEditorView {
        readonly Action<Action<IDialogService>> doWithExpressionEditor;
        readonly IOkCancelCommandManager okCancelCommandManager;
        EventHandler cancel, ok;

        public ExpressionEditorView(Action<Action<IDialogService>> doWithExpressionEditor)
            : this(doWithExpressionEditor, new OkCancelCommandManager()) {}

        /// <summary>
        /// Chains to the one-argument constructor, so the default OkCancelCommandManager is used.
        /// The legacy flag is set only after that constructor returns.
        /// </summary>
        public ExpressionEditorView(Action<Action<IDialogService>> doWithExpressionEditor, bool useLegacyExpressionEditor)
            : this(doWithExpressionEditor) {
            UseLegacyExpressionEditor = useLegacyExpressionEditor;
        }

        public ExpressionEditorView(Action<Action<IDialogService>> doWithExpressionEditor, IOkCancelCommandManager okCancelCommandManager) {
            this.doWithExpressionEditor = doWithExpressionEditor;
            this.okCancelCommandManager = okCancelCommandManager;
        }

        public IExpressionEditorPresenter Presenter { get; private set; }
        public bool UseLegacyExpressionEditor { get; private set; }
        public string ExpressionString { get; set; }
        public bool IsValidExpression { get; set; }

        public void RaiseOk() {
            MayBe.Do(ok, x => x.Invoke(this, EventArgs.Empty));
        }

        #region IExpressionEditorView Members

        event EventHandler DevExpress.Utils.IView<IExpressionEditorPresenter>.Cancel {
            add { cancel += value; }
            remove { cancel -= value; }
        }

        event EventHandler DevExpress.Utils.IView<IExpressionEditorPresenter>.Ok {
            add { ok += value; }
            remove { ok -= value; }
        }

        void DevExpress.Utils.IView<IExpressionEditorPresenter>.BeginUpdate() {}
        void DevExpress.Utils.IView<IExpressionEditorPresenter>.EndUpdate() {}
        void DevExpress.Utils.IView<IExpressionEditorPresenter>.RegisterPresenter(IExpressionEditorPresenter presenter) { Presenter = presenter; }
        void DevExpress.Utils.IView<IExpressionEditorPresenter>.Start() {
            doWithExpressionEditor(dialog => {
                var commands = okCancelCommandManager.GenerateCommands(e => {
                        // The validity check applies only in legacy mode. If the legacy editor
                        // holds an invalid expression, e.Cancel is set and Ok is not raised. With
                        // the non-legacy editor, OK always raises Ok whatever IsValidExpression
                        // holds.
                        if(IsValidExpression || !UseLegacyExpressionEditor)
                            RaiseOk();
                        else
                            e.Cancel = true;
                    });
                // ShowDialog's result is compared with the generated OK command. Any other
                // command, or a null result, raises Cancel to its subscribers, so closing the
                // dialog without OK counts as a cancel.
                if(dialog.ShowDialog(commands, "Expression Editor", this) != commands.First(x => Equals(x.Id, MessageResult.OK)))
                    MayBe.Do(cancel, x => x.Invoke(this, EventArgs.Empty));
            });
        }
        void DevExpress.Utils.IView<IExpressionEditorPresenter>.Stop() {}
        void DevExpress.Utils.IView<IExpressionEditorPresenter>.Warning(string message) {}
        #endregion IExpressionEditorView Members
    }
}
