/*
 * Holds the state behind one filter-string editor: the editable filter text, plus the property
 * list, existing parameters, presenter and parameter service that the editor reads. Create goes
 * through ViewModelSource, which builds a runtime subclass that raises change notifications for
 * virtual properties such as FilterString. Only FilterString can change after construction; every
 * other member is a read-only value taken from the constructor.
 */
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.DataAccess.Native.Filtering;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Editors.Filtering;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard.Native {
    /// <summary>
    /// Lets ViewModelSource generate the bindable subclass that Create returns.
    /// </summary>
    [POCOViewModel]
    public class FilterViewModel {
        readonly IEditorApplier<DevExpress.Xpf.DataAccess.Native.Editors.FilterStringEditor> filterEditorApplier;
        readonly PropertyInfoCollection properties;
        readonly IEnumerable<IParameter> existingParameters;
        readonly IFilterPresenter filterPresenter;
        readonly IParameterService parameterService;

        public static FilterViewModel Create(string filterString, PropertyInfoCollection properties, IEnumerable<IParameter> existingParameters, IFilterPresenter filterPresenter,  IParameterService parameterService) {
            return ViewModelSource.Create(() => new FilterViewModel(filterString, properties, existingParameters, filterPresenter, parameterService));
        }

        /// <summary>
        /// Protected, so callers get an instance through Create and not by calling new directly.
        /// </summary>
        protected FilterViewModel(string filterString, PropertyInfoCollection properties, IEnumerable<IParameter> existingParameters, IFilterPresenter filterPresenter, IParameterService parameterService) {
            FilterString = filterString;
            // Applying this to a FilterStringEditor runs the editor's ApplyFilterCommand with a
            // null argument, committing the filter currently in the editor.
            this.filterEditorApplier = new EditorApplier<DevExpress.Xpf.DataAccess.Native.Editors.FilterStringEditor>(x => x.ApplyFilterCommand.Execute(null));
            this.properties = properties;
            this.existingParameters = existingParameters;
            this.filterPresenter = filterPresenter;
            this.parameterService = parameterService;
        }

        /// <summary>
        /// Virtual so that the generated subclass can raise property-change notifications when the
        /// text changes.
        /// </summary>
        public virtual string FilterString { get; set; }

        public IEditorApplier<DevExpress.Xpf.DataAccess.Native.Editors.FilterStringEditor> FilterEditorApplier {
            get { return this.filterEditorApplier; }
        }

        public PropertyInfoCollection Properties {
            get { return this.properties; }
        }

        public IEnumerable<IParameter> ExistingParameters {
            get { return this.existingParameters; }
        }

        public IFilterPresenter FilterPresenter {
            get { return this.filterPresenter; }
        }

        public IParameterService ParameterService {
            get { return this.parameterService; }
        }
    }
}
