/*
 * Chooses the diagram template by item type: queries get the table template and columns the column
 * template. Any other item throws NotSupportedException, so the bound collections may hold only
 * these two types.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class MasterDetailEditorDiagramViewDataTemplateSelector : DataTemplateSelector {

        public DataTemplate TableTemplate { get; set; }
        public DataTemplate ColumnTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            if(item is MasterDetailQuery)
                return TableTemplate;
            if(item is MasterDetailColumn)
                return ColumnTemplate;
            throw new NotSupportedException();
        }
    }
}
