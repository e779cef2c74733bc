/*
 * Grid behavior that commits a cell edit as soon as a value starts changing in the Type or
 * IsExpression column, so the new value reaches the row object without the user leaving the cell;
 * other columns keep normal editing.
 */
using System.Linq;
using DevExpress.DataAccess.UI;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.DataAccess.Native.Editors
{
    public class ParameterGridBehavior2 : Behavior<TableView>
    {
        /// <summary>
        /// Names come from property expressions, so renaming these interface properties keeps the
        /// list in step.
        /// </summary>
        private static readonly string[] UpdatableFieldNames = new[]
        {
            ExpressionHelper.GetPropertyName((IParameterViewModel x) => x.Type),
            ExpressionHelper.GetPropertyName((IParameterViewModel x) => x.IsExpression)
        };

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.CellValueChanging += OnCellValueChanging;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.CellValueChanging -= OnCellValueChanging;
        }

        private void OnCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (UpdatableFieldNames.Any(x => x == e.Column.FieldName))
            {
                this.AssociatedObject.CommitEditing();
            }
        }
    }
}
