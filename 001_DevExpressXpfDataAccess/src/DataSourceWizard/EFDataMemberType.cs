/*
 * Wraps database tables, views and stored procedures in view models that share one base, so one
 * list can show each item's name and kind. The base supplies the display Name, and each subclass
 * maps its wrapped object to DataMember and DataMemberType.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
	public abstract class EFDataMemberViewModelBase {
		public abstract string DataMember { get; }
		public abstract EFDataMemberType DataMemberType { get; }

		public string Name {
			get {
				// A null or empty member name is shown as a localized placeholder string from the
				// printing localizer instead of a blank entry.
				return string.IsNullOrEmpty(DataMember) ? XtraPrinting.Localization.PreviewLocalizer.GetString((XtraPrinting.Localization.PreviewStringId)614) : DataMember; }
		}
	}
	
	public class EFDBTableViewModel : EFDataMemberViewModelBase {
		private readonly DBTable table;

		public EFDBTableViewModel(DBTable table) {
			GuardHelper.ArgumentNotNull(table, "table");
			this.table = table;
		}

		public override EFDataMemberType DataMemberType {
			get { return table.IsView ? EFDataMemberType.View : EFDataMemberType.Table; }
		}

		public override string DataMember { get { return table.Name; } }
	}

	public class EFDBStoredProcedureViewModel : EFDataMemberViewModelBase {
		private readonly DBStoredProcedure procedure;

		public EFDBStoredProcedureViewModel(DBStoredProcedure procedure) {
			GuardHelper.ArgumentNotNull(procedure, "procedure");
			this.procedure = procedure;
		}

		public override EFDataMemberType DataMemberType {
			get { return EFDataMemberType.StoredProcedure; }
		}

		public override string DataMember { get { return procedure.Name; } }
	}
}
