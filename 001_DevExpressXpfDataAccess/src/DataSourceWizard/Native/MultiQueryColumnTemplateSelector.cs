/*
 * Chooses the template for a multi-query grid cell from the action flags of the row's
 * MultiQueryItem. ManageMultiQuery outranks Add and Remove, and a cell whose row is not a
 * MultiQueryItem gets no template.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.DataAccess.Wizard.Presenters;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    public class MultiQueryColumnTemplateSelector : DataTemplateSelector {
        public DataTemplate QueriesCollectionTemplate { get; set; }

        public DataTemplate QueryTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            var data = item as EditGridCellData;
            // Null when the item is not EditGridCellData or its row is not a MultiQueryItem.
            MultiQueryItem queryItem = MayBe.With(data, x => x.RowData.Row as MultiQueryItem);
            if(queryItem == null) {
                return null;
            }
            // Checked first, so a row that has ManageMultiQuery along with Add still gets the
            // collection template.
            if(queryItem.Actions.HasFlag(MultiQueryItemActions.ManageMultiQuery)) {
                return QueriesCollectionTemplate;
            }
            // A row with Add, Remove or both gets the query template.
            if(queryItem.Actions.HasFlag(MultiQueryItemActions.Add) || queryItem.Actions.HasFlag(MultiQueryItemActions.Remove)) {
                return QueryTemplate;
            }
            // Rows with none of the three flags get the base selector's result.
            return base.SelectTemplate(item, container);
        }
    }
}
