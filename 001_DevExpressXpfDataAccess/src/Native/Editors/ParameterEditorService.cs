/*
 * Maps parameter types to the names shown in parameter editors, using the shared
 * ListsWithNamesValues.ParameterTypes table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.DataAccess.UI;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Filtering;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    class ParameterEditorService : IParameterEditorService {
        static readonly Type DefaultType = typeof(Object);

        string IParameterEditorService.GetDisplayNameByParameterType(string contextName, Type type) {
            // A null type is shown as the full name of System.Object. A type missing from the
            // table falls back to its own full name.
            if(type == null)
                return DefaultType.FullName;
            string result;
            if(!ListsWithNamesValues.ParameterTypes.TryGetValue(type, out result))
                return type.FullName;
            return result;
        }
        Dictionary<Type, string> IParameterEditorService.GetParameterTypes(string contextName) {
            // ToDictionary builds a new dictionary, so callers can change the result without
            // touching the shared table.
            return ListsWithNamesValues.ParameterTypes.ToDictionary(x => x.Key, x => x.Value);
        }
    }
}
