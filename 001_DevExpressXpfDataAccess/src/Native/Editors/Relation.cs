/*
 * View model for one master-detail relation that exposes its name, info and an observable list of
 * Condition items for binding, and forwards remove and add-condition requests to the shared
 * MasterDetailPresenter.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
	using System.Linq;
	using DevExpress.DataAccess.Sql;
	using DevExpress.DataAccess.Native.Sql.MasterDetail;
	using DevExpress.Mvvm.DataAnnotations;
	using DevExpress.Mvvm.POCO;

	[POCOViewModel]
	public class Relation {
		public static Relation Create(RelationGroup parentGroup, MasterDetailInfo info, MasterDetailPresenter presenter) {
			return ViewModelSource.Create(() => new Relation(parentGroup, info, presenter));
		}

		private readonly RelationGroup parentGroup;
		private readonly MasterDetailInfo info;
		private readonly MasterDetailPresenter presenter;

		protected Relation(RelationGroup parentGroup, MasterDetailInfo info, MasterDetailPresenter presenter) {
			this.parentGroup = parentGroup;
			this.info = info;
			this.presenter = presenter;
		}

		readonly System.Collections.ObjectModel.ObservableCollection<Condition> conditions =
			new System.Collections.ObjectModel.ObservableCollection<Condition>();

		public System.Collections.ObjectModel.ObservableCollection<Condition> Conditions { 
			get { return conditions; } 
		}

		public void RemoveRelation() {
			presenter.RemoveRelation(info);
		}
		public void AddCondition() {
			// Null column names ask the presenter for a new condition between the master and
			// detail queries with no columns chosen yet.
			presenter.AddCondition(info.Name, info.MasterQueryName, null, info.DetailQueryName, null);
		}

		public string Name {
			get { return info.Name; }
		}

		/// <summary>
		/// True only when both the master and the detail query names are keys of the presenter's
		/// object names.
		/// </summary>
		public bool IsValid {
			get {
				return
					presenter.ObjectNames.Any(n => n.Key == info.MasterQueryName) &&
					presenter.ObjectNames.Any(n => n.Key == info.DetailQueryName);
			}
		}

		public MasterDetailInfo Info {
			get {
				return info;
			}
		}
	}
}
