/*
 * Pairs a data source model with a start page type, passing each new value to
 * Guard.ArgumentNotNull before storing it.
 */
using DevExpress.DataAccess.Wizard.Model;
using DevExpress.Utils;
using System;
namespace DevExpress.Xpf.DataAccess.DataSourceWizard {
    public class DataSourceWizardCustomizationModel {
        IDataSourceModel model;
        Type startPage;
        public IDataSourceModel Model {
            get {
                return model;
            }
            set {
                Guard.ArgumentNotNull(value, "value");
                model = value;
            }
        }
        public Type StartPage {
            get {
                return startPage;
            }
            set {
                Guard.ArgumentNotNull(value, "value");
                startPage = value;
            }
        }
        /// <summary>
        /// Assigns through the properties instead of the fields, so constructor arguments get the
        /// same null check as later assignments.
        /// </summary>
        public DataSourceWizardCustomizationModel(IDataSourceModel model, Type startPage) {
            Model = model;
            StartPage = startPage;
        }
    }
}
