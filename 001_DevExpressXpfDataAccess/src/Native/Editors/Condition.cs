/*
 * Edits one key-column pair of a master-detail relation as a bindable view model. The constructor
 * seeds both table and column names from the parent relation and the column info, then builds menu
 * items that assign those names when chosen. Each name change after construction goes to the
 * shared MasterDetailPresenter through UpdateCondition, and RemoveCondition asks the same
 * presenter to drop the pair. Instances come from Create, so the POCO proxy supplies the
 * property-change callbacks.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
	using System.Collections.Generic;
	using System.Linq;
	using DevExpress.DataAccess.Native.Sql.MasterDetail;
	using DevExpress.DataAccess.Sql;
	using DevExpress.Mvvm.DataAnnotations;
	using DevExpress.Mvvm.Native;
	using DevExpress.Mvvm.POCO;

	[POCOViewModel]
	public class Condition {
		public static Condition Create(
			Relation parentRelation,
			RelationColumnInfo info,
			MasterDetailPresenter presenter,
			LegacyEditorSettings settings) {

			// ViewModelSource builds a runtime subclass whose virtual setters raise change
			// notification and call the method named in BindableProperty.
			return ViewModelSource.Create(() => new Condition(parentRelation, info, presenter, settings));
		}

		protected Condition(
			Relation parentRelation, 
			RelationColumnInfo info,
			MasterDetailPresenter presenter,
			LegacyEditorSettings settings) {
			
			this.parentRelation = parentRelation;
			this.presenter = presenter;
			this.settings = settings;

			LeftTableName = parentRelation.Info.MasterQueryName;
			LeftColumnName = info.ParentKeyColumn;
			RightTableName = parentRelation.Info.DetailQueryName;
			RightColumnName = info.NestedKeyColumn;
			ConditionType = info.ConditionOperator;
			SetColumnInfo(info);
			Tables = CreateTables(presenter.ObjectNames);
			// Where runs each time a menu is enumerated, so it reads the current opposite table
			// name and keeps one table from being picked on both sides.
			LeftTableNames = Tables.Where(o => o.Key != RightTableName).Select(o => new MenuItem(o.Key, s => LeftTableName = s));
			RightTableNames = Tables.Where(o => o.Key != LeftTableName).Select(o => new MenuItem(o.Key, s => RightTableName = s));

			IEnumerable<string> items = null;
			// When the table is not a key of Tables, items stays null and Return yields an empty
			// menu; the column menus stay tied to the tables set here.
			Tables.TryGetValue(LeftTableName, out items);
			LeftColumnNames = items.Return(x => x.Select(c => new MenuItem(c, s => LeftColumnName = s)), Enumerable.Empty<MenuItem>);
			items = null;
			Tables.TryGetValue(RightTableName, out items);
			RightColumnNames = items.Return(x => x.Select(c => new MenuItem(c, s => RightColumnName = s)), Enumerable.Empty<MenuItem>);
			// Set last so the constructor's own property assignments above do not reach the
			// presenter.
			initialized = true;
		}
		
		/// <summary>
		/// Copies each entry into a new dictionary typed for read-only sequences; the column lists
		/// themselves are shared, not copied.
		/// </summary>
		IDictionary<string, IEnumerable<string>> CreateTables(Dictionary<string, List<string>> objectNames) {
			var result = new Dictionary<string, IEnumerable<string>>();
			foreach(var objectName in objectNames) {
				result.Add(objectName.Key, objectName.Value);
			}
			return result;
		}

		readonly Relation parentRelation;
		readonly LegacyEditorSettings settings;
		readonly MasterDetailPresenter presenter;
		bool initialized;

		[BindableProperty(OnPropertyChangedMethodName = "UpdateCondition")]
		public virtual string LeftTableName { get; set; }
		[BindableProperty(OnPropertyChangedMethodName = "UpdateCondition")]
		public virtual string LeftColumnName { get; set; }
		[BindableProperty(OnPropertyChangedMethodName = "UpdateCondition")]
		public virtual string RightTableName { get; set; }
		[BindableProperty(OnPropertyChangedMethodName = "UpdateCondition")]
		public virtual string RightColumnName { get; set; }

		public ConditionType ConditionType { get; set; }
		public RelationColumnInfo Info { get; private set; }
		public IDictionary<string, IEnumerable<string>> Tables { get; private set; }
		public IEnumerable<MenuItem> LeftTableNames { get; private set; }
		public IEnumerable<MenuItem> LeftColumnNames { get; private set; }
		public IEnumerable<MenuItem> RightTableNames { get; private set; }
		public IEnumerable<MenuItem> RightColumnNames { get; private set; }

		public void RemoveCondition() {
			presenter.RemoveCondition(parentRelation.Name, LeftTableName, LeftColumnName, RightTableName, RightColumnName, false);
		}

		protected void UpdateCondition() {
			if (initialized) {
				// The last argument is true for every editor mode other than New.
				presenter.UpdateCondition(parentRelation.Name, parentRelation.Info, Info, LeftTableName, LeftColumnName, RightTableName, RightColumnName, settings.Mode != LegacyEditorMode.New);
			}
		}
		internal void SetColumnInfo(RelationColumnInfo column) {
			this.Info = column;
		}
	}
}
