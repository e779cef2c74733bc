/*
 * Provides a WPF control for editing one join condition: a left table and column, a comparison
 * operator, and a right table and column. Tables maps each table name to its column names.
 * Changing Tables, LeftTable or RightTable rebuilds the read-only menu item lists the template
 * binds to, and each item's command writes its value back into the matching two-way property.
 * Choosing a table on one side removes it from the other side's table menu. A static helper builds
 * the menu items and offers chainable setters for JoinEditorItem.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DevExpress.Data.Filtering;
using DevExpress.DataAccess;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Utils.Serializing;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
	public class ConditionControl : Control {
		public static readonly DependencyProperty AllowChangeOperatorTypeProperty;

		public static readonly DependencyProperty AllowChangeMasterTableProperty;

		public static readonly DependencyProperty TablesProperty;

		#region LeftTable

		public static readonly DependencyProperty LeftTableProperty;

		#endregion

		public static readonly DependencyProperty LeftColumnProperty;

		#region RightTable

		public static readonly DependencyProperty RightTableProperty;

		#endregion

		public static readonly DependencyProperty RightColumnProperty;

		public static readonly DependencyProperty OperatorTypeProperty;

		public static readonly DependencyProperty LeftTableMenuItemsProperty;

		static readonly DependencyPropertyKey LeftTableMenuItemsPropertyKey;

		public static readonly DependencyProperty LeftColumnMenuItemsProperty;

		static readonly DependencyPropertyKey LeftColumnMenuItemsPropertyKey;

		public static readonly DependencyProperty RightTableMenuItemsProperty;

		static readonly DependencyPropertyKey RightTableMenuItemsPropertyKey;

		public static readonly DependencyProperty RightColumnMenuItemsProperty;

		static readonly DependencyPropertyKey RightColumnMenuItemsPropertyKey;

		public static readonly DependencyProperty OperatorTypeMenuItemsProperty;

		static readonly DependencyPropertyKey OperatorTypeMenuItemsPropertyKey;

		/// <summary>
		/// Registers every dependency property once for the type. OverrideDefaultStyleKey is
		/// chained onto the last registration and applies to the whole class.
		/// </summary>
		static ConditionControl() {
			var dProperty = DependencyPropertyRegistrator<ConditionControl>.New();
			dProperty.Register(d => d.AllowChangeOperatorType, out AllowChangeOperatorTypeProperty, true);
			dProperty.Register(d => d.AllowChangeMasterTable, out AllowChangeMasterTableProperty, false);
			dProperty.Register(d => d.Tables, out TablesProperty, null, d => d.OnTablesChanged());
			// Only LeftTable and RightTable have change callbacks, because only table choices
			// reshape other menus. Two-way binding by default lets a chosen value flow back to the
			// bound source without an explicit Mode.
			dProperty.Register(d => d.LeftTable, out LeftTableProperty, null, d => d.OnLeftTableChanged(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault);
			dProperty.Register(d => d.LeftColumn, out LeftColumnProperty, null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault);
			dProperty.Register(d => d.RightTable, out RightTableProperty, null, d => d.OnRightTableChanged(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault);
			dProperty.Register(d => d.RightColumn, out RightColumnProperty, null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault);
			// Defaults to Equal, which is also the first operator offered in
			// InitializeOperatorTypeMenuItems.
			dProperty.Register(d => d.OperatorType, out OperatorTypeProperty, BinaryOperatorType.Equal, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault);
			dProperty.RegisterReadOnly(d => d.LeftTableMenuItems, out LeftTableMenuItemsPropertyKey, out LeftTableMenuItemsProperty, null);
			dProperty.RegisterReadOnly(d => d.LeftColumnMenuItems, out LeftColumnMenuItemsPropertyKey, out LeftColumnMenuItemsProperty, null);
			dProperty.RegisterReadOnly(d => d.RightTableMenuItems, out RightTableMenuItemsPropertyKey, out RightTableMenuItemsProperty, null);
			dProperty.RegisterReadOnly(d => d.RightColumnMenuItems, out RightColumnMenuItemsPropertyKey, out RightColumnMenuItemsProperty, null);
			dProperty.RegisterReadOnly(d => d.OperatorTypeMenuItems, out OperatorTypeMenuItemsPropertyKey, out OperatorTypeMenuItemsProperty, null)
				.OverrideDefaultStyleKey();
		}

		public ConditionControl() {
			// The operator menu does not depend on Tables, so each instance builds it once here.
			InitializeOperatorTypeMenuItems();
		}

		public bool AllowChangeOperatorType {
			get { return (bool)GetValue(AllowChangeOperatorTypeProperty); }
			set { SetValue(AllowChangeOperatorTypeProperty, value); }
		}

		public bool AllowChangeMasterTable {
			get { return (bool)GetValue(AllowChangeMasterTableProperty); }
			set { SetValue(AllowChangeMasterTableProperty, value); }
		}

		public IDictionary<string, IEnumerable<string>> Tables {
			get { return (IDictionary<string, IEnumerable<string>>)GetValue(TablesProperty); }
			set { SetValue(TablesProperty, value); }
		}

		/// <summary>
		/// A null Tables returns early and leaves the previous menus in place. Column menus are not
		/// rebuilt here; they change only when LeftTable or RightTable changes afterwards.
		/// </summary>
		void OnTablesChanged() {
			if(Tables == null)
				return;
			// ToDictionary(x => x) makes each table name its own caption. For example, keys
			// "Orders" and "Customers" yield two items whose Value and Caption are both "Orders"
			// and "Customers". Both table menus list all keys until a side is chosen.
			LeftTableMenuItems = ConditionControlHelper.GetContextMenuItems(Tables.Keys.ToDictionary(x => x), x => LeftTable = x);
			RightTableMenuItems = ConditionControlHelper.GetContextMenuItems(Tables.Keys.ToDictionary(x => x), x => RightTable = x);
		}

		public string LeftTable {
			get { return (string)GetValue(LeftTableProperty); }
			set { SetValue(LeftTableProperty, value); }
		}

		void OnLeftTableChanged() {
			// Names missing from Tables, or a table set before Tables, leave the menus unchanged.
			// The column menu then stays empty until LeftTable changes again.
			if(Tables == null || LeftTable == null || !Tables.ContainsKey(LeftTable))
				return;
			// ToDictionary throws ArgumentException if a table lists the same column name twice.
			LeftColumnMenuItems = ConditionControlHelper.GetContextMenuItems(Tables[LeftTable].ToDictionary(x => x), x => LeftColumn = x);
			// Excludes the chosen left table from the right menu. With tables A, B and C and
			// LeftTable A, the right menu offers B and C. A later change to Tables restores the
			// full list.
			RightTableMenuItems = ConditionControlHelper.GetContextMenuItems((Tables.Keys.Where(x => x != LeftTable)).ToDictionary(x => x), x => RightTable = x);
		}

		public string LeftColumn {
			get { return (string)GetValue(LeftColumnProperty); }
			set { SetValue(LeftColumnProperty, value); }
		}

		public string RightTable {
			get { return (string)GetValue(RightTableProperty); }
			set { SetValue(RightTableProperty, value); }
		}

		/// <summary>
		/// Mirrors OnLeftTableChanged for the right side. With LeftTable A and RightTable B, the
		/// left menu offers A and C and the right menu offers B and C.
		/// </summary>
		void OnRightTableChanged() {
			if(Tables == null || RightTable == null || !Tables.ContainsKey(RightTable))
				return;
			RightColumnMenuItems = ConditionControlHelper.GetContextMenuItems(Tables[RightTable].ToDictionary(x => x), x => RightColumn = x);
			LeftTableMenuItems = ConditionControlHelper.GetContextMenuItems((Tables.Keys.Where(x => x != RightTable)).ToDictionary(x => x), x => LeftTable = x);
		}

		public string RightColumn {
			get { return (string)GetValue(RightColumnProperty); }
			set { SetValue(RightColumnProperty, value); }
		}

		public BinaryOperatorType OperatorType {
			get { return (BinaryOperatorType)GetValue(OperatorTypeProperty); }
			set { SetValue(OperatorTypeProperty, value); }
		}

		public IEnumerable<ConditionMenuItem<string>> LeftTableMenuItems {
			get { return (IEnumerable<ConditionMenuItem<string>>)GetValue(LeftTableMenuItemsProperty); }
			private set { SetValue(LeftTableMenuItemsPropertyKey, value); }
		}

		public IEnumerable<ConditionMenuItem<string>> LeftColumnMenuItems {
			get { return (IEnumerable<ConditionMenuItem<string>>)GetValue(LeftColumnMenuItemsProperty); }
			private set { SetValue(LeftColumnMenuItemsPropertyKey, value); }
		}

		public IEnumerable<ConditionMenuItem<string>> RightTableMenuItems {
			get { return (IEnumerable<ConditionMenuItem<string>>)GetValue(RightTableMenuItemsProperty); }
			private set { SetValue(RightTableMenuItemsPropertyKey, value); }
		}

		public IEnumerable<ConditionMenuItem<string>> RightColumnMenuItems {
			get { return (IEnumerable<ConditionMenuItem<string>>)GetValue(RightColumnMenuItemsProperty); }
			private set { SetValue(RightColumnMenuItemsPropertyKey, value); }
		}

		public IEnumerable<ConditionMenuItem<BinaryOperatorType>> OperatorTypeMenuItems {
			get { return (IEnumerable<ConditionMenuItem<BinaryOperatorType>>)GetValue(OperatorTypeMenuItemsProperty); }
			private set { SetValue(OperatorTypeMenuItemsPropertyKey, value); }
		}

		/// <summary>
		/// The captions are resolved through the localizer once, when the control is constructed.
		/// </summary>
		void InitializeOperatorTypeMenuItems() {
			var items = new Dictionary<BinaryOperatorType, string> {
				{ BinaryOperatorType.Equal, DataAccessUILocalizer.GetString(DataAccessUIStringId.JoinEditorEqualOperator) },
				{ BinaryOperatorType.NotEqual, DataAccessUILocalizer.GetString(DataAccessUIStringId.JoinEditorNotEqualOperator) },
				{ BinaryOperatorType.Greater, DataAccessUILocalizer.GetString(DataAccessUIStringId.JoinEditorGreaterOperator) },
				{ BinaryOperatorType.GreaterOrEqual, DataAccessUILocalizer.GetString(DataAccessUIStringId.JoinEditorGreaterOrEqualOperator) },
				{ BinaryOperatorType.Less, DataAccessUILocalizer.GetString(DataAccessUIStringId.JoinEditorLessOperator) },
				{ BinaryOperatorType.LessOrEqual, DataAccessUILocalizer.GetString(DataAccessUIStringId.JoinEditorLessOrEqualOperator) },
			};

			// Choosing an item assigns OperatorType, which two-way binding can carry back to the
			// bound condition.
			OperatorTypeMenuItems = ConditionControlHelper.GetContextMenuItems(items, x => OperatorType = x);
		}
	}

	public static class ConditionControlHelper {
		/// <summary>
		/// Copies the entries into a new list, so later changes to the source dictionary do not
		/// alter the returned items. Every item's command wraps the same action, so the value
		/// reaches the action only through the parameter passed when the command executes, not from
		/// the item itself.
		/// </summary>
		public static IEnumerable<ConditionMenuItem<T>> GetContextMenuItems<T>(IDictionary<T, string> items, Action<T> action) {
			var list = new List<ConditionMenuItem<T>>();
			foreach (var item in items) {
				list.Add(new ConditionMenuItem<T>(item.Key, item.Value, new DelegateCommand<T>(action)));
			}
			return list;
		}

		/// <summary>
		/// Builds an item from the table map through JoinEditorItem.Create, then sets whether the
		/// user may delete it.
		/// </summary>
		public static JoinEditorItem CreateEmptyCondition(IDictionary<string, IEnumerable<string>> tables, bool isDeletable) {
			var item = JoinEditorItem.Create(tables);
			item.IsDeletable = isDeletable;
			return item;
		}

		/// <summary>
		/// Assigns both tables before the columns and returns the same item, so calls can be
		/// chained, for example with SetOperatorType.
		/// </summary>
		public static JoinEditorItem Setup(this JoinEditorItem item, string leftTable, string rightTable, string leftColumn, string rightColumn) {
			item.LeftTable = leftTable;
			item.RightTable = rightTable;
			item.LeftColumn = leftColumn;
			item.RightColumn = rightColumn;
			return item;
		}

		/// <summary>
		/// Passes null for RightColumn, so calling this on a filled item clears its right column.
		/// </summary>
		public static JoinEditorItem Setup(this JoinEditorItem item, string leftTable, string rightTable, string leftColumn) {
			return item.Setup(leftTable, rightTable, leftColumn, null);
		}

		public static JoinEditorItem Setup(this JoinEditorItem item, string leftTable, string rightTable) {
			return item.Setup(leftTable, rightTable, null, null);
		}

		/// <summary>
		/// Goes through the two-table overload and then the four-argument one. For example,
		/// item.Setup("A") sets LeftTable to "A" and RightTable, LeftColumn and RightColumn to
		/// null.
		/// </summary>
		public static JoinEditorItem Setup(this JoinEditorItem item, string leftTable) {
			return item.Setup(leftTable, null);
		}

		/// <summary>
		/// Returns the same item, so it can follow a Setup call in a single chain.
		/// </summary>
		public static JoinEditorItem SetOperatorType(this JoinEditorItem item, BinaryOperatorType operatorType) {
			item.OperatorType = operatorType;
			return item;
		}
	}

	/// <summary>
	/// Immutable entry for one menu line. Value is typed object, while the command is typed by T
	/// and expects a T parameter.
	/// </summary>
	public class ConditionMenuItem<T> {
		private readonly object value;
		private readonly string caption;
		private readonly ICommand<T> command;

		public ConditionMenuItem(object value, string caption, ICommand<T> command) {
			this.value = value;
			this.caption = caption;
			this.command = command;
		}

		public object Value {
			get { return value; }
		}

		public string Caption {
			get { return caption; }
		}

		public ICommand<T> Command {
			get { return command; }
		}
	}

	/// <summary>
	/// Carries only the previous table name. OldName is settable after construction.
	/// </summary>
	public class TableNameChangedEventArgs : EventArgs {
		public string OldName { get; set; }

		public TableNameChangedEventArgs(string oldName) {
			OldName = oldName;
		}
	}
}
