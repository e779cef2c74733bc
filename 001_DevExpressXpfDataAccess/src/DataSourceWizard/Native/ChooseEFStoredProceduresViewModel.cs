/*
 * Pairs a fixed list of stored procedures with EditValue, a settable list of objects that starts
 * null; the class adds no logic between the two.
 */
using System;
using DevExpress.DataAccess.Wizard.Views;
using DevExpress.Mvvm;
using System.Collections.Generic;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
	public class ChooseEFStoredProceduresViewModel {

		readonly IEnumerable<StoredProcedureViewInfo> itemsSource;

		public ChooseEFStoredProceduresViewModel(IEnumerable<StoredProcedureViewInfo> itemsSource) {
			this.itemsSource = itemsSource;
		}

		public List<Object> EditValue { get; set; }
		public IEnumerable<StoredProcedureViewInfo> ItemsSource { get { return itemsSource; } }
	}
}
