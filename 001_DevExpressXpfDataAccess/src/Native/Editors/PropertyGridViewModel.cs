/*
 * Wraps one parameter in a POCO view model so the parameter dialog can bind to it; the reference
 * is fixed at creation and exposed read-only.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
	using DevExpress.Data;
	using DevExpress.Mvvm.DataAnnotations;
	using DevExpress.Mvvm.POCO;

	[POCOViewModel]
	public class PropertyGridViewModel {

		public static PropertyGridViewModel Create(IParameter parameter) {
			return ViewModelSource.Create(() => new PropertyGridViewModel(parameter));
		}

		readonly IParameter parameter;

		protected PropertyGridViewModel(IParameter parameter) {
			this.parameter = parameter;
		}
		public IParameter Parameter { get { return parameter; } }
	}
}
