/*
 * View model for a single query parameter, adding the owning query's name to the base parameter
 * view model. QueryName is copied from the source parameter once, at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.DataAccess.Native.Filtering;
using DevExpress.DataAccess.Wizard;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.XtraEditors.Filtering;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    [POCOViewModel]
    public class QueryParameterViewModel : ParameterViewModel, IQueryParameter {
        /// <summary>
        /// Built through ViewModelSource from a constructor expression, so the POCO framework
        /// produces its generated subclass. That is why the constructor is protected and callers
        /// must use Create rather than new.
        /// </summary>
        public static QueryParameterViewModel Create(IQueryParameter queryParameter, IEnumerable<IParameter> sourceParameters, bool fixedParameter) {
            Expression<Func<QueryParameterViewModel>> func = () => new QueryParameterViewModel(queryParameter, sourceParameters, fixedParameter);
            return ViewModelSource.Create(func);
        }

        public string QueryName { get; set; }

        protected QueryParameterViewModel(IQueryParameter queryParameter, IEnumerable<IParameter> sourceParameters, bool fixedParameter)
            : base(queryParameter, sourceParameters, fixedParameter) {
            QueryName = queryParameter.QueryName;
        }
    }
}
