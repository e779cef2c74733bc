/*
 * Holds editor templates that derived selectors fill from markup and maps a value type to one of
 * them; a template left unset comes back as null.
 */
namespace DevExpress.Xpf.DataAccess.Native {
	using System;
	using System.Windows;
	using System.Windows.Controls;

	public class TemplateSelectorBase : DataTemplateSelector {
		public DataTemplate TextEditTemplate { get; set; }

		public DataTemplate ListBoxTemplate { get; set; }

		public DataTemplate CheckBoxTemplate { get; set; }

		public DataTemplate ButtonEditTemplate { get; set; }
		public DataTemplate DateTimeTemplate { get; set; }
		
		protected DataTemplate GetDataTemplate(Type type) {
			// Checks run in order; for example, typeof(int) fails all three and gets
			// TextEditTemplate, while a null type throws here.
			if(type.IsEnum)
			    return ListBoxTemplate;

			if(type == typeof(bool)) {
				return CheckBoxTemplate;
			}

			if(type == typeof(DateTime)) {
				return DateTimeTemplate;
			}

			return TextEditTemplate;
		}
	}
}
