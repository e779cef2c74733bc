using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.DataAccess.Excel;
using DevExpress.DataAccess.Native.Excel;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native
{
    /// <summary>
    /// Rejects an empty grid column name, or a new name that equals a name already in Columns. The
    /// comparison is case-sensitive.
    /// </summary>
    public class ExcelColumnNameValidator : Behavior<GridColumn>
    {
        public static readonly DependencyProperty ColumnsProperty;

        static ExcelColumnNameValidator()
        {
            DependencyPropertyRegistrator<ExcelColumnNameValidator>.New()
                .Register(d => d.Columns, out ColumnsProperty, (IEnumerable<FieldInfoViewModel>)null);
        }

        public IEnumerable<FieldInfoViewModel> Columns
        {
            get { return (IEnumerable<FieldInfoViewModel>)GetValue(ColumnsProperty); }
            set { SetValue(ColumnsProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Validate += OnValidate;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Validate -= OnValidate;
        }

        void OnValidate(object sender, GridCellValidationEventArgs e)
        {
            // A null cell value becomes a null string and is reported as an empty name.
            var newName = e.Value.With(x => x.ToString());
            if(string.IsNullOrEmpty(newName))
            {
                e.ErrorContent = DataAccessUILocalizer.GetString(DataAccessUIStringId.WizardPageConfigureExcelFileColumns_ColumnNameEmptyError);
                e.IsValid = false;
                return;
            }
            // Columns must be set before validation runs, because a null Columns throws at this
            // call. A row keeping its own name is no duplicate, so that name is not looked up.
            if(newName != (e.Row as FieldInfoViewModel).With(x => x.Name) && Columns.Any(x => x.Name == newName))
            {
                e.ErrorContent = string.Format(DataAccessUILocalizer.GetString(DataAccessUIStringId.WizardPageConfigureExcelFileColumns_ColumnExist), newName);
                e.IsValid = false;
            }
        }
    }
}
