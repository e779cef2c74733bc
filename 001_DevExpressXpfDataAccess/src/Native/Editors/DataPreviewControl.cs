/*
 * Rebuilds a collection of grid columns each time the Data dependency property changes, so a grid
 * can show whatever sequence is assigned. A ResultTable supplies its own column list, and byte
 * array columns get an image editor. Any other sequence gets one column per public property of its
 * first item. The Columns collection is created once and refilled, never replaced.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using DevExpress.Data;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.Editors.Settings;
    using System.Collections.ObjectModel;
    using DevExpress.DataAccess.Native.Sql;

    public class DataPreviewControl : Control {
        public static readonly DependencyProperty DataProperty;

        static DataPreviewControl() {
            DependencyPropertyRegistrator<DataPreviewControl>.New()
                .Register(d => d.Data, out DataProperty, null, d => d.OnDataChanged()).OverrideDefaultStyleKey();
        }

        public DataPreviewControl() {
            // Created once here and only cleared and refilled afterwards, so anything bound to
            // Columns keeps the same instance.
            Columns = new ObservableCollection<GridColumn>();
        }
        public IEnumerable Data {
            get { return (IEnumerable)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        void OnDataChanged() {
            // Clearing first means null Data, or Data with nothing to inspect, leaves the grid
            // with no columns.
            Columns.Clear();
            if(Data == null)
                return;
            // The ResultTable case is checked first, so its declared columns are used even when it
            // has no rows.
            ResultTable resultTable = Data as ResultTable;
            if(resultTable != null) {
                FillWithResultTableColumns(Columns, resultTable.Columns);
                return;
            }
            // Columns come from the runtime type of the first item only. An empty sequence, or a
            // null first item, yields no columns, and later items of other types add nothing.
            FillWithProperties(Columns, Data.Cast<object>().FirstOrDefault());
        }
        public ObservableCollection<GridColumn> Columns { get; private set; }

        static void FillWithResultTableColumns(ObservableCollection<GridColumn> columns, List<ResultColumn> resultColumns) {
            foreach(var column in resultColumns) {
                var gridColumn = new GridColumn { FieldName = column.Name };
                // Only an exact byte[] type is treated as an image, shown scaled uniformly without
                // a context menu.
                if(column.PropertyType == typeof(byte[])) {
                    gridColumn.EditSettings = new ImageEditSettings() { ShowMenu = false, Stretch = Stretch.Uniform };
				}
                columns.Add(gridColumn);
            }
        }

        static void FillWithProperties(ObservableCollection<GridColumn> columns, object obj) {
            if(obj == null)
                return;
            // Select is lazy, so each GridColumn is created as the loop below enumerates it.
            var newColumns = obj.GetType()
                .GetProperties().Select(x => new GridColumn() { FieldName = x.Name });
            foreach(var column in newColumns)
                columns.Add(column);
        }
    }
}
