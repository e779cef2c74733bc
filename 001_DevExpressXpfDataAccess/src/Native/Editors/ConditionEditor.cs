/*
 * Hosts a WPF control that edits a single `Condition` object, with five flags that turn individual
 * edit actions on or off. All six values are dependency properties registered once in the static
 * constructor, so they can be bound or styled. The control defines no behaviour of its own; it
 * looks up a default style keyed by its own type.
 */
using DevExpress.Data.Native;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Native.Sql;
using DevExpress.DataAccess.Native.Sql.QueryBuilder;
using DevExpress.DataAccess.Sql;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.DataAccess.Native.Sql;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class ConditionEditor : Control {
        /// <summary>
        /// Each field is filled through the matching `out` argument in the static constructor,
        /// which is the only place these fields are set.
        /// </summary>
        public static readonly DependencyProperty ConditionProperty;
        public static readonly DependencyProperty AllowChangeOperatorTypeProperty;
        public static readonly DependencyProperty AllowChangeMasterTableProperty;
        public static readonly DependencyProperty AllowCopyLeftTableProperty;
        public static readonly DependencyProperty AllowCopyRightTableProperty;
        public static readonly DependencyProperty AllowRemoveItemsProperty;

        /// <summary>
        /// Defaults to null until a condition is assigned or bound.
        /// </summary>
        public Condition Condition {
            get { return (Condition)GetValue(ConditionProperty); }
            set { SetValue(ConditionProperty, value); }
        }
        /// <summary>
        /// Defaults to true, so changing the operator type is allowed unless turned off.
        /// </summary>
        public bool AllowChangeOperatorType {
            get { return (bool)GetValue(AllowChangeOperatorTypeProperty); }
            set { SetValue(AllowChangeOperatorTypeProperty, value); }
        }
        /// <summary>
        /// Defaults to false, so changing the master table must be switched on explicitly.
        /// </summary>
        public bool AllowChangeMasterTable {
            get { return (bool)GetValue(AllowChangeMasterTableProperty); }
            set { SetValue(AllowChangeMasterTableProperty, value); }
        }
        /// <summary>
        /// Defaults to true; the right-table counterpart below defaults to false.
        /// </summary>
        public bool AllowCopyLeftTable {
            get { return (bool)GetValue(AllowCopyLeftTableProperty); }
            set { SetValue(AllowCopyLeftTableProperty, value); }
        }
        public bool AllowCopyRightTable {
            get { return (bool)GetValue(AllowCopyRightTableProperty); }
            set { SetValue(AllowCopyRightTableProperty, value); }
        }
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public bool AllowRemoveItems {
            get { return (bool)GetValue(AllowRemoveItemsProperty); }
            set { SetValue(AllowRemoveItemsProperty, value); }
        }

        static ConditionEditor() {
            // The registration order has no effect on behaviour; `OverrideDefaultStyleKey` comes
            // last so the template is resolved for the `ConditionEditor` type itself.
            DependencyPropertyRegistrator<ConditionEditor>.New()
                .Register(d => d.Condition, out ConditionProperty, null, d => { })
                .Register(d => d.AllowChangeOperatorType, out AllowChangeOperatorTypeProperty, true)
                .Register(d => d.AllowChangeMasterTable, out AllowChangeMasterTableProperty, false)
                .Register(d => d.AllowCopyLeftTable, out AllowCopyLeftTableProperty, true)
                .Register(d => d.AllowCopyRightTable, out AllowCopyRightTableProperty, false)
                .Register(d => d.AllowRemoveItems, out AllowRemoveItemsProperty, true)
                .OverrideDefaultStyleKey();
        }
    }
}
