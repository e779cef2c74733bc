/*
 * Turns a drag-and-drop event's arguments into the Name of the AvailableItemData being dragged.
 * ProvideValue returns the instance itself for use from XAML.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using DevExpress.DataAccess.Native.Sql.QueryBuilder;
using DevExpress.Mvvm.UI;

namespace DevExpress.Xpf.DataAccess.QueryBuilder.Native
{
    public class DragDropAvailableItemDataEventArgsConverter : MarkupExtension, IEventArgsConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
        object IEventArgsConverter.Convert(object sender, object args)
        {
            // Assumes args is DragEventArgs carrying AvailableItemData; otherwise a cast fails, or
            // GetData yields null and reading Name throws.
            var eventArgs = (DragEventArgs)args;
            AvailableItemData data = (AvailableItemData)eventArgs.Data.GetData(typeof(AvailableItemData));
            return data.Name;
        }
    }
}
