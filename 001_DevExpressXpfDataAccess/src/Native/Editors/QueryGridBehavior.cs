/*
 * Overrides the cell text of three query grid columns: the column data, the table and the
 * aggregate. The handler is subscribed when the behavior is attached to a GridControl and removed
 * on detaching, so it runs for each display text request only while attached.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    using DevExpress.DataAccess;
    using DevExpress.DataAccess.Localization;
    using DevExpress.DataAccess.Native.Sql.QueryBuilder;
    using DevExpress.DataAccess.Sql;
    using DevExpress.Mvvm.Native;
    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Xpf.Grid;
    using System.Linq;
    using System.Text;

    public class QueryGridBehavior : Behavior<GridControl> {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.CustomColumnDisplayText += QueryGridCustomColumnDisplayText;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.CustomColumnDisplayText -= QueryGridCustomColumnDisplayText;
        }

        private void QueryGridCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == ExpressionHelper.GetPropertyName<QueryGridItemData, ColumnDataItem>(x => x.ColumnData))
            {
                QueryGridItemData row = (QueryGridItemData) e.Row;
                // A null row leaves the default display text in place.
                if (row == null)
                {
                    return;
                }
                ColumnDataItem columnData = row.ColumnData;
                // Calculated columns show a fixed localized label, while other kinds use the
                // column data's own ToString.
                if (columnData.ColumnKind == ColumnDataItem.Kind.CalculatedColumn)
                {
                    e.DisplayText = DataAccessLocalizer.GetString(DataAccessStringId.QueryBuilderDisplayForExpressionProperty);
                }
                else
                {
                    e.DisplayText = row.ColumnData.ToString();
                }
            }
            if (e.Column.FieldName == ExpressionHelper.GetPropertyName<QueryGridItemData, string>(x => x.Table))
            {
                // A null table name shows a localized default text instead of an empty cell.
                e.DisplayText = (string) e.Value ?? DataAccessLocalizer.GetString(DataAccessStringId.QueryBuilderDefaultValueToDisplayByTableName);
            }
            if (e.Column.FieldName == ExpressionHelper.GetPropertyName<QueryGridItemData, AggregationType>(x => x.Aggregate))
            {
                // The value is unboxed directly, so this branch expects a non-null
                // AggregationType. None gives a blank cell, and other aggregates keep the default
                // text.
                AggregationType type = (AggregationType) e.Value;
                if (type == AggregationType.None)
                {
                    e.DisplayText = string.Empty;
                }
            }
        }
    }
}
