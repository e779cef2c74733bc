/*
 * Backs a wizard page where the user chooses, renames and retypes the columns of an Excel file.
 * The caller passes the raw FieldInfo array and a preview loader through the interface's
 * Initialize. The page wraps each field in a FieldInfoViewModel whose setters write straight
 * through to that field and then call back RaiseChanged, which fires Changed. Preview hands the
 * same edited array to the loader and shows the result in a dialog, so it relies on Initialize
 * having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.DataAccess.Excel;
using DevExpress.DataAccess.Native.Sql;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.DataAccess.Native;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class ConfigureExcelFileColumnsPage : WizardPageBase, IConfigureExcelFileColumnsPageView
    {
        private readonly IPreviewDialogAccessor previewDialogAccessor;
        private FieldInfo[] innerSchema;
        private IEnumerable<FieldInfoViewModel> schema;
        private Func<FieldInfo[], ColumnarData> loadPreviewData;
        public event EventHandler Changed;

        public override string Description
        {
            get { return DataAccessUILocalizerExtensions.GetString(DataAccessUIStringId.WizardPageConfigureExcelFileColumns); }
        }

        public IEnumerable<FieldInfoViewModel> Schema
        {
            get { return schema; }
        }

        FieldInfo[] IConfigureExcelFileColumnsPageView.Schema
        {
            get { return innerSchema; }
        }
        
        public ConfigureExcelFileColumnsPage(IPreviewDialogAccessor previewDialogAccessor) {
            this.previewDialogAccessor = previewDialogAccessor;
        }

        public void Preview()
        {
            previewDialogAccessor.DoWithService(dialog =>
            {
                // The loader is called with innerSchema on every click, so the preview reflects
                // the current names, selections and types.
                dialog.ShowDialog(MessageButton.OK, DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryDesignControlDataPreviewCaption), new ResultTable(string.Empty, loadPreviewData(innerSchema)));
            });
        }

        protected void RaiseChanged() {
            // The Do extension runs the lambda only when Changed has subscribers, so an edit with
            // no listener does nothing.
            Changed.Do(x => x(this, EventArgs.Empty));
        }

        void IConfigureExcelFileColumnsPageView.Initialize(FieldInfo[] schema, Func<FieldInfo[], ColumnarData> loadPreviewData) {
            innerSchema = schema;
            // Select is lazy, so new view models are built each time Schema is enumerated; edits
            // still persist because each one writes to the shared FieldInfo.
            this.schema = schema.Select(x => FieldInfoViewModel.Create(x, RaiseChanged));
            this.loadPreviewData = loadPreviewData;
        }
    }

    [POCOViewModel]
    public class FieldInfoViewModel
    {
        private readonly FieldInfo field;
        private readonly Action onChangedAction;

        protected FieldInfoViewModel(FieldInfo field, Action onChangedAction)
        {
            this.field = field;
            this.onChangedAction = onChangedAction;
        }

        internal static FieldInfoViewModel Create(FieldInfo field, Action onChangedAction)
        {
            // ViewModelSource builds a runtime subclass that adds change notification and calls
            // the OnXChanged methods named in the attributes, which is why these members are
            // virtual and the constructor is protected.
            return ViewModelSource.Create(() => new FieldInfoViewModel(field, onChangedAction));
        }

        /// <summary>
        /// The value lives on the wrapped FieldInfo, so the page's innerSchema sees every edit.
        /// </summary>
        [BindableProperty(OnPropertyChangedMethodName = "OnNameChanged")]
        public virtual string Name
        {
            get { return field.Name; }
            set { field.Name = value; }
        }

        [BindableProperty(OnPropertyChangedMethodName = "OnSelectedChanged")]
        public virtual bool Selected
        {
            get { return field.Selected; }
            set { field.Selected = value; }
        }

        [BindableProperty(OnPropertyChangedMethodName = "OnTypeChanged")]
        public virtual Type Type
        {
            get { return field.Type; }
            set { field.Type = value; }
        }

        protected virtual void OnNameChanged()
        {
            onChangedAction();
        }

        protected virtual void OnSelectedChanged()
        {
            onChangedAction();
        }

        protected virtual void OnTypeChanged()
        {
            onChangedAction();
        }
    }
}
