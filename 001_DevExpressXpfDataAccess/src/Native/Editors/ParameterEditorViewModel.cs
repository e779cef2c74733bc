/*
 * Holds, without later changes, a parameter, its type and the parameter service, plus a list of
 * the service's parameters taken when it is constructed.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors {
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using DevExpress.Utils;
    using DevExpress.DataAccess.Wizard.Services;
    using DevExpress.Data;

    public class ParameterEditorViewModel : ImmutableObject {
        public ParameterEditorViewModel(IParameterService parameterService, ParameterWithoutLookUpSettings parameter) {
            ParameterType = parameter.Type;
            ParameterService = parameterService;
            // ToList copies the sequence once, so parameters added to the service later do not
            // appear in ReportParameters.
            ReportParameters = parameterService.Parameters.ToList();
            ParameterWithoutLookUpSettings = parameter;
        }
        public ParameterWithoutLookUpSettings ParameterWithoutLookUpSettings { get; private set; }
        public Type ParameterType { get; private set; }
        public ICollection<IParameter> ReportParameters { get; private set; }
        public IParameterService ParameterService { get; private set; }
    }
}
