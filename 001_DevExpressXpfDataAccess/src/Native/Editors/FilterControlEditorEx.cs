/*
 * Edits one operand of a filter-control condition, which can be a property, a raw value or a
 * report parameter. OperandTypeButtonState holds the current kind: true for parameter, false for
 * property, null for raw value. Setting it from the UI rewrites the node's operand through the
 * Reset methods. SetUpEditorData works in the other direction, reading the current operator and
 * setting the state while the locker is held, so the change handler does not rewrite the operator
 * it just read. ParametersColumn lists the parameters a user can choose, and it is rebuilt from
 * ParameterService on Loaded and whenever the service, SelectedParameter or UseCascadeParameters
 * changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.DataAccess.Wizard.Services;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Filtering;
using DevExpress.Xpf.Editors.Filtering.Native;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.Xpf.DataAccess.Native.Editors {
    public class FilterControlEditorEx : FilterControlEditor {
        public static readonly DependencyProperty ParameterServiceProperty;
        public static readonly DependencyProperty OperandTypeButtonStateProperty;
        public static readonly DependencyProperty SelectedParameterProperty;
        public static readonly DependencyProperty UseCascadeParametersProperty;
        protected static readonly DependencyPropertyKey ParametersColumnPropertyKey;
        public static readonly DependencyProperty ParametersColumnProperty;
        public static readonly DependencyProperty ParametersColumnTemplateProperty;

        /// <summary>
        /// Shared by SetUpEditorData and OnOperandTypeButtonStateChanged to stop them from
        /// triggering each other.
        /// </summary>
        private readonly Locker locker;
        private readonly ICommand reportParameterClickCommand;

        static FilterControlEditorEx() {
            // ParametersColumn is registered read-only, so only the key can set it. Changes to the
            // service, the selected parameter or the cascade flag rebuild that list. Changes to
            // OperandTypeButtonState go to OnOperandTypeButtonStateChanged.
            DependencyPropertyRegistrator<FilterControlEditorEx>.New()
                .Register(d => d.ParameterService, out ParameterServiceProperty, (IParameterService)null, d => d.UpdateParametersColumn())
                .RegisterReadOnly(d => d.ParametersColumn, out ParametersColumnPropertyKey, out ParametersColumnProperty, null)
                .Register(d => d.ParametersColumnTemplate, out ParametersColumnTemplateProperty, (DataTemplate)null)
                .Register(d => d.OperandTypeButtonState, out OperandTypeButtonStateProperty, null, (d, e) => d.OnOperandTypeButtonStateChanged(e))
                .Register(d => d.SelectedParameter, out SelectedParameterProperty, null, d => d.UpdateParametersColumn())
                .Register(d => d.UseCascadeParameters, out UseCascadeParametersProperty, false, d => d.UpdateParametersColumn())
                .OverrideDefaultStyleKey();
        }

        public FilterControlEditorEx() {
            this.locker = new Locker();
            // Property callbacks fire only on changes, so the list is also built once the control
            // loads.
            this.Loaded += (s, e) => UpdateParametersColumn();
            // Clicking a parameter in the list replaces the operand at Index with a reference to
            // that parameter's name.
            this.reportParameterClickCommand = DelegateCommandFactory.Create<IParameter>(parameter => this.ResetOperator(new OperandParameter(parameter.Name)), false);
        }

        public virtual ICommand ReportParameterClickCommand {
            get { return this.reportParameterClickCommand; }
        }

        public Parameter SelectedParameter {
            get { return (Parameter)this.GetValue(SelectedParameterProperty); }
            set { this.SetValue(SelectedParameterProperty, value); }
        }

        public DataTemplate ParametersColumnTemplate {
            get { return (DataTemplate)this.GetValue(ParametersColumnTemplateProperty); }
            set { this.SetValue(ParametersColumnTemplateProperty, value); }
        }

        public bool UseCascadeParameters {
            get { return (bool)GetValue(UseCascadeParametersProperty); }
            set { SetValue(UseCascadeParametersProperty, value); }
        }

        public ObservableCollection<FilterColumnWithCommand> ParametersColumn {
            get { return (ObservableCollection<FilterColumnWithCommand>)this.GetValue(ParametersColumnProperty); }
            private set { this.SetValue(ParametersColumnPropertyKey, value); }
        }

        public IParameterService ParameterService {
            get { return (IParameterService)this.GetValue(ParameterServiceProperty); }
            set { this.SetValue(ParameterServiceProperty, value); }
        }

        public bool? OperandTypeButtonState {
            get { return (bool?)GetValue(OperandTypeButtonStateProperty); }
            set { SetValue(OperandTypeButtonStateProperty, value); }
        }

        /// <summary>
        /// Left empty, so the base class does no resetting of its own here.
        /// </summary>
        protected override void ResetEditorData(Type columnType, object currentValue) { }

        /// <summary>
        /// Left empty: switching the operand kind goes through OperandTypeButtonState instead.
        /// </summary>
        protected override void ChangeOperandType() { }

        protected override void SetUpEditorData() {
            // Holding the lock makes the state assignments below skip
            // OnOperandTypeButtonStateChanged, so the existing operator is kept.
            locker.DoLockedAction(() => {
                if(!ReferenceEquals(Operator as OperandParameter, null)) {
                    OperandTypeButtonState = true;
                    ResetData(((OperandParameter)Operator).ParameterName, false);
                } else if(!ReferenceEquals(Operator as OperandProperty, null)) {
                    OperandTypeButtonState = false;
                    ResetData(((OperandProperty)Operator).PropertyName, false);
                } else {
                    OperandTypeButtonState = null;
                    // Any operator that is neither a parameter nor a property is cast to
                    // OperandValue, and its Value is shown as raw data.
                    ResetData(((OperandValue)Operator).Value, true);
                }
            });
        }

        protected FilterColumnWithCommand CreateFilterColumnWithCommand(string caption, IParameter parameter, ICommand command) {
            // The caption also serves as FieldName, and ResetParametersOperator reads the
            // parameter name back from FieldName.
            return new FilterColumnWithCommand(new FilterColumn { ColumnCaption = caption, FieldName = caption }, parameter, command);
        }

        protected void ResetOperator(CriteriaOperator newOperator) {
            // A negative Index leaves the node unchanged.
            if(Index < 0) {
                return;
            }
            Node.ResetAdditionalOperand(newOperator, Index);
        }

        protected virtual void ResetParametersOperator(object oldValue) {
            // With parameters P1 and P2 listed, the operand becomes OperandParameter("P1"). With
            // no parameters, the state falls back according to the previous mode: from raw value
            // (old null) it goes to property, and from property it goes to raw value. These
            // assignments run while the lock is held, so they do not re-enter the handler.
            if(ParametersColumn != null && ParametersColumn.Any()) {
                ResetOperator(new OperandParameter(ParametersColumn.First().FilterColumn.FieldName));
            } else {
                if(oldValue == null) {
                    OperandTypeButtonState = false;
                    ResetPropertyOperator();
                } else {
                    OperandTypeButtonState = null;
                    ResetRawValueOperator();
                }
            }
        }

        private void OnOperandTypeButtonStateChanged(DependencyPropertyChangedEventArgs e) {
            // Skipped while SetUpEditorData holds the lock, so reading the operator never writes
            // it back.
            locker.DoLockedActionIfNotLocked(() => {
                switch(OperandTypeButtonState) {
                    case false:
                        ResetPropertyOperator();
                        break;
                    case true:
                        ResetParametersOperator(e.OldValue);
                        break;
                    default:
                        ResetRawValueOperator();
                        break;
                }
            });
        }

        protected void ResetRawValueOperator() {
            // Replaces the operand with a null value, clears the editor data, then refreshes the
            // content.
            ResetOperator(new OperandValue(null));
            ResetData(null, true);
            RefreshContent();
        }

        protected void ResetPropertyOperator() {
            // Uses the owner's first filter column, or an empty field name when there are no
            // columns.
            FilterColumn firstColumn = Node.Owner.FilterColumns.With(x => x.FirstOrDefault());
            ResetOperator(new OperandProperty(firstColumn == null ? String.Empty : firstColumn.FieldName));
        }

        protected virtual void UpdateParametersColumn() {
            if(ParameterService != null) {
                // A new collection is assigned on each rebuild instead of clearing the old one.
                // When there is no service, the previous list is kept.
                SetValue(ParametersColumnPropertyKey, new ObservableCollection<FilterColumnWithCommand>());
                // Cascade example: for parameters A, B and C with B selected, only A is listed.
                // When the selected parameter is not in the list, or is null, every parameter is
                // listed.
                foreach (var parameter in (UseCascadeParameters ? ParameterService.Parameters.TakeWhile(x => x != SelectedParameter) : ParameterService.Parameters))
                    ParametersColumn.Add(CreateFilterColumnWithCommand(parameter.Name, parameter, ReportParameterClickCommand));
            }
        }
    }
}
