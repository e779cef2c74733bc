/*
 * Collects editors and, on Apply, runs one caller-supplied action on each of them in the order
 * they were connected. Connecting the same editor twice keeps a single entry, and Destroy forgets
 * all editors. The constructor rejects a null action.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public class EditorApplier<T> : IEditorApplier<T> {
        readonly Action<T> applyEditor;
        readonly ICollection<T> editors;

        public EditorApplier(Action<T> applyEditor) {
            Utils.Guard.ArgumentNotNull(applyEditor, "applyEditor");

            this.applyEditor = applyEditor;
            this.editors = new List<T>();
        }

        void IEditorApplier<T>.Apply() {
            foreach(var editor in editors)
                this.applyEditor(editor);
        }

        void IEditorApplier<T>.Connect(T editor) {
            if(editors.Contains(editor))
                return;

            editors.Add(editor);
        }

        void IEditorApplier<T>.Destroy() {
            editors.Clear();
        }
    }
}
