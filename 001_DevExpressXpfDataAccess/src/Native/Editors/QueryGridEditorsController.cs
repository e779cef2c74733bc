/*
 * Blocks in-place editing of certain cells in a query grid for rows whose column is calculated. It
 * is hooked to the TableView's ShowingEditor event while attached, and editors for rows of any
 * other kind are never cancelled here.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    using DevExpress.DataAccess.Native.Sql.QueryBuilder;
    using DevExpress.DataAccess.Sql;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Xpf.Grid;
    using System;
    using System.Linq.Expressions;

    public class QueryGridEditorsController : Behavior<TableView> {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.ShowingEditor += OnShowingEditor;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.ShowingEditor -= OnShowingEditor;
        }

        private void OnShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            // The row is cast directly, so every row in this view must be a QueryGridItemData with
            // column data.
            QueryGridItemData row = (QueryGridItemData) e.Row;
            ColumnDataItem columnData = row.ColumnData;
            if (columnData.ColumnKind == ColumnDataItem.Kind.CalculatedColumn)
            {
                string fieldName = e.Column.FieldName;
                // A calculated column's alias can be edited only when its aggregate is Count;
                // returning here skips the remaining checks.
                if (e.Column.FieldName == GetPropertyName(x => x.Alias))
                {
                    if (row.Aggregate != AggregationType.Count)
                    {
                        e.Cancel = true;
                    }
                    return;
                }
                // Sorting type, sort order and grouping are never editable for calculated columns.
                if (fieldName == GetPropertyName(x => x.SortingType) || ((fieldName == GetPropertyName(x => x.SortOrder)) || (fieldName == GetPropertyName(x => x.GroupBy))))
                {
                    e.Cancel = true;
                }
                else if ((fieldName == GetPropertyName(x => x.Aggregate)) && (columnData.Table != null))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The object-typed lambda lets each property above be named through one helper, whatever
        /// its type.
        /// </summary>
        private static string GetPropertyName(Expression<Func<QueryGridItemData, object>> property) => 
            ExpressionHelper.GetPropertyName<QueryGridItemData, object>(property);
    }
}
