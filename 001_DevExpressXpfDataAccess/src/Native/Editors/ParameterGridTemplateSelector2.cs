/*
 * Picks an editor for a parameter grid cell: rows that are not parameter view models get none,
 * expression parameters get a button edit, and the rest get one chosen by type.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
	using DevExpress.DataAccess.UI;
	using DevExpress.XtraEditors.Filtering;
	using System.Windows;

	public class ParameterGridTemplateSelector2 : TemplateSelectorBase {
		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			// The cell cast is direct, so a non-cell item throws; only the row uses as.
			var parameterInfo = (((DevExpress.Xpf.Grid.EditGridCellData)item)).RowData.Row as IParameterViewModel;

			if(parameterInfo == null) {
				return null;
			}

			if(parameterInfo.IsExpression) {
				return ButtonEditTemplate;
			}

			return GetDataTemplate(((IFilterParameter)parameterInfo).Type);
		}
	}
}
