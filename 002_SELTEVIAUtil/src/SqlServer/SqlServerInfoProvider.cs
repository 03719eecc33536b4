/*
 * A component with no data of its own that manages an inner Container and, when given an outer
 * container, registers itself there.
 */
using System.ComponentModel;
using System.Data.SqlClient;
using SELTEVIA.Util.Logging;

namespace SELTEVIA.Util.SqlServer {
    public class SqlServerInfoProvider : Component {
        #region Fields

        private IContainer components;

        #endregion Fields

        #region Constructors

        public SqlServerInfoProvider()
                : this(null) {
            InitializeComponent();
        }

        public SqlServerInfoProvider(IContainer container) {
            if (container != null) {
                // Adding to the container ties this component's lifetime to it, so disposing the
                // container disposes this component.
                container.Add(this);
            }

            InitializeComponent();
        }

        #endregion Constructors

        #region Protected Methods

        protected override void Dispose(bool disposing) {
            // The inner container is disposed only on an explicit Dispose, not on the finalizer
            // path.
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        private void InitializeComponent() {
            components = new Container();
        }

        #endregion Private Methods
    }
}
