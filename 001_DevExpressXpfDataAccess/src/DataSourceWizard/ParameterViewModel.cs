/*
 * Wraps one parameter for editing. Name, Type, Value and IsExpression are POCO properties whose
 * change callbacks keep one another consistent, and OnValueChanged copies the resulting value into
 * the wrapped parameter. Because the callbacks set each other's properties, a shared Locker lets
 * only the outermost callback run its body and skips the nested ones. A parameter holds either a
 * plain value of Type or an Expression; in the second case Type is Expression and
 * ParameterResultType carries the expression's result type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Browsing;
using DevExpress.DataAccess;
using DevExpress.DataAccess.Native.Sql;
using DevExpress.DataAccess.UI.Localization;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils;
using DevExpress.XtraEditors.Filtering;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.DataAccess.Native;

namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
	[POCOViewModel]
	public class ParameterViewModel : IParameter, IFilterParameter, IDataErrorInfo {
		/// <summary>
		/// Property names are resolved from expressions, so the IDataErrorInfo indexer can compare
		/// the requested column against them.
		/// </summary>
		static readonly string valuePropertyName = ExpressionHelper.GetPropertyName<ParameterViewModel, object>(x => x.Value);
		static readonly string namePropertyName = ExpressionHelper.GetPropertyName<ParameterViewModel, string>(x => x.Name);
		readonly IParameter parameter;
		readonly IEnumerable<IParameter> sourceParameters;
		readonly bool fixedParameter;
		readonly Locker locker = new Locker();

		public static ParameterViewModel Create(IParameter parameter, IEnumerable<IParameter> sourceParameters) {
			return Create(parameter, sourceParameters, false);
		}

		public static ParameterViewModel Create(IParameter parameter, IEnumerable<IParameter> sourceParameters, bool fixedParameter) {
			return ViewModelSource.Create(() => new ParameterViewModel(parameter, sourceParameters, fixedParameter));
		}

		protected ParameterViewModel(IParameter parameter, IEnumerable<IParameter> sourceParameters, bool fixedParameter) {
			Guard.ArgumentNotNull(parameter, "parameter");
			this.parameter = parameter;
			this.sourceParameters = sourceParameters;
			this.fixedParameter = fixedParameter;
			Name = parameter.Name;
			Type = parameter.Type;
			Value = parameter.Value;
			// When the type is Expression, Value must hold an Expression, because its result type
			// is read through a cast that fails otherwise.
			ParameterResultType = parameter.Type == typeof(Expression) ? ((Expression)Value).ResultType : parameter.Type;
		}

		public bool IsFixedParameter { get { return fixedParameter; } }

		public virtual string Name { get; set; }

		public virtual Type Type { get; set; }

		protected void OnTypeChanged() {
			// When IsExpression is set, the new Type becomes the expression's result type.
			// Otherwise the value is converted, and the out value is assigned whether or not
			// TryConvertValue reports success, unlike in OnValueChanged.
			locker.DoLockedActionIfNotLocked(() => {
				if(IsExpression) {
					var expression = (Expression)Value;
					expression.ResultType = Type;
				} else {
					object value;
					ParametersHelper.TryConvertValue(Value, Type, out value);
					Value = value;
				}
			});
		}

		public virtual Type ParameterResultType { get; set; }

		/// <summary>
		/// This callback takes no lock. For an Expression parameter, only the expression's result
		/// type changes; otherwise Type follows, which runs OnTypeChanged and converts the value.
		/// </summary>
		protected void OnParameterResultTypeChanged() {
			if(Type == typeof(Expression))
				((Expression)Value).ResultType = ParameterResultType;
			else
				Type = ParameterResultType;
		}

		public virtual object Value { get; set; }

		protected void OnValueChanged() {
			locker.DoLockedActionIfNotLocked(() => {
				// The checks run in order. An Expression assigned to a plain parameter flips
				// IsExpression, whose callback is skipped under the lock, so Type stays as it is.
				// A null-like value becomes the default of Type. Under IsExpression, any other
				// value is rebuilt as a new Expression from its ToString text. Otherwise the value
				// is converted, and it is kept unchanged if conversion fails.
				if(Value is Expression && !IsExpression) {
					IsExpression = true;
				} else if(ParametersHelper.IsNull(Value)) {
					Value = ParametersHelper.GetDefaultValue(Type);
				} else if(IsExpression) {
					Value = new Expression(ParametersHelper.IsNull(Value) ? string.Empty : Value.ToString(), 
						Type == typeof(Expression) ? ParameterResultType : Type);
				} else {
					object value;
					if(ParametersHelper.TryConvertValue(Value, Type, out value))
						Value = value;
				}
				// This runs after every branch, so the wrapped parameter receives the normalised
				// value each time this body runs.
				parameter.Value = Value;
			});
		}

		public virtual bool IsExpression { get; set; }

		protected void OnIsExpressionChanged() {
			locker.DoLockedActionIfNotLocked(() => {
				if(IsExpression) {
					// Switching on wraps the text of the current value in an Expression typed with
					// the old Type, then makes Type Expression; under the lock, neither assignment
					// runs its own callback body.
					Value = new Expression(ParametersHelper.IsNull(Value) ? string.Empty : Value.ToString(), Type);
					Type = typeof(Expression);
				} else {
					// Assumes Value holds an Expression. Switching off computes a plain value by
					// evaluating it against the source parameters.
					var expression = (Expression)Value;
					object value = null;
					try {
						// Evaluation or conversion errors are swallowed; the value then falls back
						// to the default of the result type. Type is still Expression here, so the
						// value is converted to the expression's result type.
						value = ParametersEvaluator.EvaluateExpression(expression, GetSourceParameters());
						ParametersHelper.TryConvertValue(value, expression.ResultType, out value);
					} catch(Exception) {
					}
					Value = value ?? ParametersHelper.GetDefaultValue(expression.ResultType);
					Type = expression.ResultType;
				}
			});
		}

		string IDataErrorInfo.Error { get { return null; } }

		string IDataErrorInfo.this[string columnName] { get {
				// Value errors come from ValidateValue. Name errors are reported only for
				// non-fixed parameters whose name has wrong characters, and every other column
				// yields an empty string.
				if(columnName == valuePropertyName) {
					return ValidateValue();
				}
				if(columnName == namePropertyName && !IsFixedParameter && ParametersHelper.HasWrongCharacters(Name)) {
					return "Invalid parameter name"; }
				return String.Empty;
			} 
		}

		string ValidateValue() {
			string error;
			// An expression is validated as an expression. Anything else gets a trial conversion
			// to Type whose converted result is discarded, and only its error message is kept.
			if(IsExpression && Value is Expression) {
				ParametersHelper.ValidateExpression((Expression)Value, out error);
			} else {
				object value;
				ParametersHelper.TryConvertValue(Value, Type, out value, out error);
			}
			return error;
		}

		/// <summary>
		/// Null source parameters are treated as an empty set, so evaluation still runs.
		/// </summary>
		IEnumerable<IParameter> GetSourceParameters() { return sourceParameters ?? Enumerable.Empty<IParameter>(); }
	}
}
