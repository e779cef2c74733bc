/*
 * Chooses the popup menu template for a row: the "bind to" row gets SubItemTemplate, and every
 * other item gets ItemTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.DataAccess.UI.Localization;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
	public class PopUpMenuItemTemplateSelector : DataTemplateSelector {
		public DataTemplate ItemTemplate { get; set; }
		public DataTemplate SubItemTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			FilterColumnWithCommand filterColumnWithCommand = item as FilterColumnWithCommand;
			// Matches on the localized caption, the same string QueryBuilderFilterControlEditor
			// gives that row as its field name.
			if(filterColumnWithCommand != null
				&& filterColumnWithCommand.FilterColumn.FieldName == DataAccessUILocalizer.GetString(DataAccessUIStringId.QueryFilter_BindTo))
				return SubItemTemplate;
			return ItemTemplate;
		}
	}
}
