/*
 * A filter-string editor that builds its list of filterable properties by reflection over
 * ObjectType, adds any AdditionalProperties, and then calls ValidateAndSet. Properties marked
 * Browsable(false) go to the hidden list instead. Changing ObjectType clears the list and rebuilds
 * it, which drops any additional properties added earlier. Changing AdditionalProperties appends
 * to the list without clearing it. ApplyFilterCommand works through the FilterControl found in the
 * template, so it has an effect only after the template has been applied.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using DevExpress.Data;
	using DevExpress.Mvvm;
	using DevExpress.Mvvm.Native;
	using DevExpress.Mvvm.UI.Native;
	using DevExpress.Xpf.Editors.Filtering;

	[TemplatePart(Name = "PART_FilterControl", Type = typeof(FilterControl))]
	public class QueryBuilderFilterStringEditor : FilterStringUITypeEditorBase {
		/// <summary>
		/// Must match the name in the TemplatePart attribute and in the control template.
		/// </summary>
		private const string PART_FilterControl = "PART_FilterControl";
		FilterControl filterControl;

		public static readonly DependencyProperty AdditionalPropertiesProperty;

		public static readonly DependencyProperty ObjectTypeProperty;

		public static readonly DependencyProperty FiltersViewProperty;

		static QueryBuilderFilterStringEditor() {
			DependencyPropertyRegistrator<QueryBuilderFilterStringEditor>.New()
				.Register(d => d.AdditionalProperties, out AdditionalPropertiesProperty, null, d => d.OnAdditionalPropertiesChanged())
				.Register(d => d.ObjectType, out ObjectTypeProperty, null, d => d.OnObjectTypeChanged())
				.Register(d => d.FiltersView, out FiltersViewProperty, null).OverrideDefaultStyleKey();
		}

		readonly ICommand applyFilterCommand;

		public QueryBuilderFilterStringEditor() {
			// Do skips the call while filterControl is null, for example before OnApplyTemplate
			// has run.
			applyFilterCommand = DelegateCommandFactory.Create(() => filterControl.Do(x => x.ApplyFilter()));
		}
		public ICommand ApplyFilterCommand { get { return applyFilterCommand; } }
		public FiltersView FiltersView {
			get { return (FiltersView)GetValue(FiltersViewProperty); }
			set { SetValue(FiltersViewProperty, value); }
		}
		public PropertyInfoCollection AdditionalProperties {
			get { return (PropertyInfoCollection)GetValue(AdditionalPropertiesProperty); }
			set { SetValue(AdditionalPropertiesProperty, value); }
		}
		public Type ObjectType {
			get { return (Type)GetValue(ObjectTypeProperty); }
			set { SetValue(ObjectTypeProperty, value); }
		}
		void OnObjectTypeChanged() {
			PropertyList.Clear();
			// A fresh list replaces the hidden names of the previous type.
			SetValue(HiddenPropertiesPropertyKey, new List<string>());
			// GetProperties is called unconditionally, so ObjectType must not be null when this
			// handler runs.
			foreach(System.Reflection.PropertyInfo pi in ObjectType.GetProperties()) {
				var attribute = (System.ComponentModel.BrowsableAttribute)Attribute.GetCustomAttribute(pi, typeof(System.ComponentModel.BrowsableAttribute));
				// Only an explicit Browsable(false) hides a property; a property with no attribute
				// is listed.
				if(attribute != null && !attribute.Browsable) {
					HiddenProperties.Add(pi.Name);
					continue;
				}
				PropertyList.Add(new BoundPropertyData(pi.Name, pi.PropertyType));
			}
			ValidateAndSet();
		}
		void OnAdditionalPropertiesChanged() {
			// A null collection leaves the list as it was and skips validation.
			if(AdditionalProperties == null)
				return;
			foreach(DevExpress.Xpf.Editors.Filtering.PropertyInfo propertyInfo in AdditionalProperties)
				PropertyList.Add(new BoundPropertyData(propertyInfo.Name, propertyInfo.Type));
			ValidateAndSet();
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// If the template has no part with this name, filterControl stays null and
			// ApplyFilterCommand does nothing.
			filterControl = (FilterControl)GetTemplateChild(PART_FilterControl);
		}
	}
}
