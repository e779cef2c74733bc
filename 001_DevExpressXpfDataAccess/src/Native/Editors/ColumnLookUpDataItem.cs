/*
 * Holds a table and column pair for a lookup editor, with display texts fixed at construction and
 * a ColumnDataItem built from the pair on demand. A null table or column stands for the asterisk
 * or a calculated column, and shows localized text instead of a name.
 */
using System.Windows;
using DevExpress.DataAccess.Localization;
using DevExpress.Mvvm.UI.Native;
using DevExpress.DataAccess.Native.Sql.QueryBuilder;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class ColumnLookUpDataItem {
        readonly string table;
        readonly string tableDisplayName;
        readonly string column;
        readonly string columnDisplayName;

        public ColumnLookUpDataItem(string table, string column) {
            this.table = table;
            this.column = column;
            // With a null table, the localized asterisk text is shown, while Table itself stays
            // null.
            tableDisplayName = table ?? DataAccessLocalizer.GetString(DataAccessStringId.QueryBuilderAsterisk);
            // With a null column, the localized calculated-column text is shown, while Column
            // stays null.
            columnDisplayName = column ?? DataAccessLocalizer.GetString(DataAccessStringId.QueryBuilderCalculated);
        }

        public string Table {
            get { return table; }
        }

        public string TableDisplayName {
            get { return tableDisplayName; }
        }

        public string Column {
            get { return column; }
        }

        public string ColumnDisplayName {
            get { return columnDisplayName; }
        }

        public ColumnDataItem ColumnData {
            // A null column gives an asterisk item for the table (which may be null too), and a
            // named column gives a plain column item; a new instance is built on each read.
            get { return column != null ? new ColumnDataItem(table, column) : new ColumnDataItem(ColumnDataItem.Kind.Asterisk, table, null); }
        }
    }
}
