/*
 * Abstract base view model that exposes common Excel source options as properties reading and
 * writing straight through to a wrapped options object.
 */
namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    using DevExpress.DataAccess.Excel;
    public abstract class ExcelSourceOptionsBaseViewModel {
        /// <summary>
        /// No separate copy is kept, so every property change lands on this object at once.
        /// </summary>
        internal readonly ExcelSourceOptionsBase options;
        protected ExcelSourceOptionsBaseViewModel(ExcelSourceOptionsBase options) {
            this.options = options;
        }
        public virtual bool SkipEmptyRows {
            get { return options.SkipEmptyRows; }
            set { options.SkipEmptyRows = value; }
        }
        public virtual bool UseFirstRowAsHeader {
            get { return options.UseFirstRowAsHeader; }
            set { options.UseFirstRowAsHeader = value; }
        }
    }
}
