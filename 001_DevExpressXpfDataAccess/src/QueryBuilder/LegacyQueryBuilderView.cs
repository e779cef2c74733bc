/*
 * Lets a tree list rename a table in place: the current column is made editable, its editor is
 * opened, and editing is turned off again once that editor loses focus. The grid's tree list view
 * is taken from the template, and without it only the base rename runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
 using System.Windows.Markup;
 using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace DevExpress.Xpf.DataAccess.QueryBuilder {
    [TemplatePart(Name = PART_GridControl, Type = typeof(GridControl))]
    public class LegacyQueryBuilderView : QueryBuilderViewBase {
        const string PART_GridControl = "PART_GridControl";

        static LegacyQueryBuilderView() {
            DependencyPropertyRegistrator<LegacyQueryBuilderView>.New().OverrideDefaultStyleKey();
        }

        protected override void RenameTable(string name) {
            base.RenameTable(name);
            if(view == null) return;
            view.DataControl.CurrentColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
            // Declared as null first, so the lambda can refer to itself when it unsubscribes.
            TreeListEditorEventHandler shownEditor = null;
            shownEditor = (sender_showEditor, event_showEditor) => {
                RoutedEventHandler lostFocus = null;
                // Runs once: it turns editing off and removes itself, so later focus changes leave
                // the column as it is.
                lostFocus = (s, e) => {
                    view.DataControl.CurrentColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    view.ActiveEditor.LostFocus -= lostFocus;
                };
                view.ActiveEditor.LostFocus += lostFocus;

                // Removed after its first call, so only the editor opened by this rename gets the
                // focus handler.
                view.ShownEditor -= shownEditor;
            };
            // The handler is subscribed before ShowEditor, so the editor shown by that call is
            // caught.
            view.ShownEditor += shownEditor;            
            view.ShowEditor();
        }

        TreeListView view;

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            var gridControl = GetTemplateChild(PART_GridControl) as GridControl;
            if(gridControl == null)
                return;
            // The field stays null when the grid's view is not a TreeListView, and RenameTable
            // then only calls the base.
            view = gridControl.View as TreeListView;
        }
    }

    public class LegacyQueryBuilderViewExtension : MarkupExtension {
        public override object ProvideValue(IServiceProvider serviceProvider) {
            return new LegacyQueryBuilderView();
        }
    }
}
