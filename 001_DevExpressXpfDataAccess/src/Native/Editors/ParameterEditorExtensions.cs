/*
 * Defines the GroupByQuery attached property for ParameterEditor elements, registered once in the
 * static constructor with a default of false and read or written through the static Get and Set
 * accessors.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.Xpf.DataAccess.Native.Editors
{
    #region ParameterEditorExtensions

    public abstract class ParameterEditorExtensions : DependencyObject
    {
        static ParameterEditorExtensions()
        {
            var registrator = DependencyPropertyRegistrator<
				ParameterEditorExtensions>.New();
            // Inherits lets a value set on an ancestor element flow down to nested elements that
            // have no local value.
            registrator.RegisterAttached((ParameterEditor editor) => GetGroupByQuery(editor), out GroupByQueryProperty, default(bool),
                FrameworkPropertyMetadataOptions.Inherits);
        }

        protected ParameterEditorExtensions()
        {
        }

        public static readonly DependencyProperty GroupByQueryProperty;

        public static bool GetGroupByQuery(ParameterEditor editor)
        {
            return (bool)editor.GetValue(GroupByQueryProperty);
        }

        public static void SetGroupByQuery(ParameterEditor editor, bool value)
        {
            editor.SetValue(GroupByQueryProperty, value);
        }
    }

    #endregion
}
