/*
 * Stands in for a parameter service that cannot create or add parameters. It reports an empty
 * parameter list and a false creation flag, and every other member throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Utils;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    internal class FakeParameterService : ImmutableObject, IParameterService
    {
        string IParameterService.AddParameterString
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// False here marks the creation members as unavailable, and each of them throws when
        /// called.
        /// </summary>
        bool IParameterService.CanCreateParameters
        {
            get { return false; }
        }

        string IParameterService.CreateParameterString
        {
            get { throw new NotSupportedException(); }
        }

        IEnumerable<IParameter> IParameterService.Parameters
        {
            // Returns an empty sequence rather than null, so callers can enumerate the parameters
            // without a null check.
            get { return Enumerable.Empty<IParameter>(); }
        }

        void IParameterService.AddParameter(IParameter parameter)
        {
            throw new NotSupportedException();
        }

        IParameter IParameterService.CreateParameter(Type type)
        {
            throw new NotSupportedException();
        }
    }
}
