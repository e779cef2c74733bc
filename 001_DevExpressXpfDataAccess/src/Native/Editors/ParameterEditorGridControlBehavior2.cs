/*
 * Attaches to a GridControl of parameters and replaces the text shown in the Type column with a
 * name supplied by the bound view model. The CustomColumnDisplayText subscription starts in
 * OnAttached and ends in OnDetaching, so the grid holds no handler after the behavior is removed.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using DevExpress.DataAccess.UI;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class ParameterEditorGridControlBehavior2 : Behavior<GridControl> {
        public static readonly DependencyProperty ViewModelProperty;

        static ParameterEditorGridControlBehavior2() {
            var dependencyPropertyRegistrator = DependencyPropertyRegistrator<ParameterEditorGridControlBehavior2>.New();
            // Registers ViewModel as a dependency property with a null default, so it can be
            // bound.
            dependencyPropertyRegistrator.Register(d => d.ViewModel, out ViewModelProperty, null);
        }

        public IParametersGridViewModel ViewModel {
            get { return (IParametersGridViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.CustomColumnDisplayText += OnCustomColumnDisplayText;
        }

        protected override void OnDetaching() {
            base.OnDetaching();
            AssociatedObject.CustomColumnDisplayText -= OnCustomColumnDisplayText;
        }

        void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
            var fieldName = e.Column.FieldName;
            // The column name comes from the Type property through an expression, so only that
            // column is rewritten and other columns keep the grid's text.
            if (fieldName == ExpressionHelper.GetPropertyName((IParameterViewModel x) => x.Type)) {
                var gridRecord = e.Row as IParameterViewModel;
                // Rows that are not parameter view models keep their default text.
                if (gridRecord == null)
                    return;
                // With no ViewModel bound, Do skips the call and the default text stays.
                ViewModel.Do(x => e.DisplayText = x.GetDisplayName(gridRecord));
            }
        }
    }
}
