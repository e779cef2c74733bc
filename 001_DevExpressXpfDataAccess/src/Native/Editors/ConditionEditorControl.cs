/*
 * A templated WPF control that edits a list of join conditions. It exposes Add and Remove commands
 * for its template to bind to, plus flags that switch single editing features on or off. Both
 * commands change ItemsSource in place, so they act only when the bound source implements
 * ICollection<JoinEditorItem>; any other enumerable leaves them doing nothing. Adding appends a
 * new empty condition built over the clicked item's tables and can copy that item's left or right
 * table into it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
	public class ConditionEditorControl : Control {
		public static readonly DependencyProperty ItemsSourceProperty;
		public static readonly DependencyProperty AllowChangeOperatorTypeProperty;
		public static readonly DependencyProperty AllowChangeMasterTableProperty;
		public static readonly DependencyProperty AllowCopyLeftTableProperty;
		public static readonly DependencyProperty AllowCopyRightTableProperty;
		public static readonly DependencyProperty AllowAddItemsProperty;
		public static readonly DependencyProperty AllowRemoveItemsProperty;

		static ConditionEditorControl() {
			// Defaults: changing the operator type, copying the left table, adding and removing
			// are on; changing the master table and copying the right table are off; ItemsSource
			// starts null.
			DependencyPropertyRegistrator<ConditionEditorControl>.New()
				.Register(d => d.ItemsSource, out ItemsSourceProperty, null)
				.Register(d => d.AllowChangeOperatorType, out AllowChangeOperatorTypeProperty, true)
				.Register(d => d.AllowChangeMasterTable, out AllowChangeMasterTableProperty, false)
				.Register(d => d.AllowCopyLeftTable, out AllowCopyLeftTableProperty, true)
				.Register(d => d.AllowCopyRightTable, out AllowCopyRightTableProperty, false)
				.Register(d => d.AllowAddItems, out AllowAddItemsProperty, true)
				.Register(d => d.AllowRemoveItems, out AllowRemoveItemsProperty, true)
				.OverrideDefaultStyleKey();
		}

		/// <summary>
		/// Created once per instance in the constructor and exposed through AddCommand and
		/// RemoveCommand for the template to bind.
		/// </summary>
		readonly ICommand<JoinEditorItem> addCommand;
		readonly ICommand<JoinEditorItem> removeCommand;

		public ConditionEditorControl() {
			this.addCommand = DelegateCommandFactory.Create<JoinEditorItem>(Add);
			this.removeCommand = DelegateCommandFactory.Create<JoinEditorItem>(Remove);
		}

		public ICommand<JoinEditorItem> AddCommand { get { return this.addCommand; } }
		public ICommand<JoinEditorItem> RemoveCommand { get { return this.removeCommand; } }

		public IEnumerable<JoinEditorItem> ItemsSource { get { return (IEnumerable<JoinEditorItem>)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
		public bool AllowChangeOperatorType { get { return (bool)GetValue(AllowChangeOperatorTypeProperty); } set { SetValue(AllowChangeOperatorTypeProperty, value); } }
		public bool AllowChangeMasterTable { get { return (bool)GetValue(AllowChangeMasterTableProperty); } set { SetValue(AllowChangeMasterTableProperty, value); } }
		public bool AllowCopyLeftTable { get { return (bool)GetValue(AllowCopyLeftTableProperty); } set { SetValue(AllowCopyLeftTableProperty, value); } }
		public bool AllowCopyRightTable { get { return (bool)GetValue(AllowCopyRightTableProperty); } set { SetValue(AllowCopyRightTableProperty, value); } }
		public bool AllowAddItems { get { return (bool)GetValue(AllowAddItemsProperty); } set { SetValue(AllowAddItemsProperty, value); } }
		public bool AllowRemoveItems { get { return (bool)GetValue(AllowRemoveItemsProperty); } set { SetValue(AllowRemoveItemsProperty, value); } }

		/// <summary>
		/// With the default flags (copy left on, copy right off), the new row takes the clicked
		/// row's LeftTable, and its RightTable stays as CreateEmptyCondition made it.
		/// </summary>
		void Add(JoinEditorItem item) {
			ICollection<JoinEditorItem> itemsSource = ItemsSource as ICollection<JoinEditorItem>;
			// With no mutable collection there is nowhere to add, so the clicked item also keeps
			// its IsDeletable value.
			if(itemsSource == null) return;
			// The clicked row loses its delete option once a row is added after it.
			item.IsDeletable = false;
			JoinEditorItem newItem = ConditionControlHelper.CreateEmptyCondition(item.Tables, true);
			if(AllowCopyLeftTable) newItem.LeftTable = item.LeftTable;
			if(AllowCopyRightTable) newItem.RightTable = item.RightTable;
			itemsSource.Add(newItem);
		}

		/// <summary>
		/// If the item is not in the collection, ICollection.Remove returns false and nothing
		/// changes.
		/// </summary>
		void Remove(JoinEditorItem item) {
			ICollection<JoinEditorItem> itemsSource = ItemsSource as ICollection<JoinEditorItem>;
			if(itemsSource == null) return;
			itemsSource.Remove(item);
		}
	}
}
