/*
 * Chooses the data template for a wizard page item by looking up the item's runtime type, then
 * each base type in turn, as resource keys from the container and returning the first DataTemplate
 * found.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.Native;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    public class DataSourceWizardPageTemplateSelector : DataTemplateSelector {
        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            return TryFindResource(item, container as FrameworkElement);
        }
        /// <summary>
        /// Returns null if the item is null or the container is not a FrameworkElement. A template
        /// keyed on a derived type wins over one keyed on its base.
        /// </summary>
        protected static DataTemplate TryFindResource(object item, FrameworkElement container) {
            if(item == null || container == null)
                return null;
            var defaultResource = item.GetType().Unfold(x => x.BaseType, x => x == null)
                .Select(container.TryFindResource).OfType<DataTemplate>().FirstOrDefault();
            return defaultResource;
        }
    }
}
