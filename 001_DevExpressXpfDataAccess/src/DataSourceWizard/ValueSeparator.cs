/*
 * Pairs a separator character with a display label. Equality and hashing use only the character,
 * so ',' labelled "Comma" equals ',' labelled ",". ToString returns the label for display.
 */
namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    public class ValueSeparator {
        /// <summary>
        /// Leaves Value as '\0' and DisplayName null, so ToString returns null until DisplayName is
        /// set.
        /// </summary>
        public ValueSeparator() {
        }
        /// <summary>
        /// Uses the character itself as the label, so ';' is shown as ";".
        /// </summary>
        public ValueSeparator(char value)
            : this(value, value.ToString()) {
        }
        public ValueSeparator(char value, string displayName) {
            Value = value;
            DisplayName = displayName;
        }
        public char Value { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Assumes other is non-null; the public overload filters out null and non-separator
        /// objects first.
        /// </summary>
        protected bool Equals(ValueSeparator other) {
            return Value == other.Value;
        }
        public override bool Equals(object obj) {
            var another = obj as ValueSeparator;
            return another != null && Equals(another);
        }
        public override int GetHashCode() {
            return Value.GetHashCode();
        }
        public override string ToString() {
            return DisplayName;
        }
    }
}
