/*
 * Immutable pairing of a filter column, an optional parameter and the command run when that menu
 * row is clicked; the query editor builds its parameter menu rows from these, leaving Parameter or
 * the command null for rows that only perform an action.
 */
using System.Windows.Input;
using DevExpress.Data;
using DevExpress.Xpf.Editors.Filtering;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
	public class FilterColumnWithCommand {
		readonly FilterColumn filterColumn;
		readonly ICommand parameterClickCommand;
		readonly IParameter parameter;

		public FilterColumn FilterColumn { get { return this.filterColumn; } }
		public ICommand FilterColumnCommand { get { return this.parameterClickCommand; } }
		public IParameter Parameter { get { return this.parameter; } }

		public FilterColumnWithCommand(FilterColumn filterColumn, IParameter parameter, ICommand parameterClickCommand) {
			this.filterColumn = filterColumn;
			this.parameterClickCommand = parameterClickCommand;
			this.parameter = parameter;
		}
	}
}
