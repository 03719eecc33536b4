/*
 * Lists every parameter of a device in a sortable grid, one row per parameter: endpoint, number,
 * name, type, the formatted value, when it was last updated, and the read and write statistics.
 * SetDevice fills the grid from the device's parameter list and follows each parameter's Updated
 * event and its statistics' Updated event, refreshing only that parameter's row. Clicking a column
 * header sorts by that column. Dispose stops following the parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.CCM;
using SELTEVIA.Util.Collections;
using SELTEVIA.UtilUI.Controls.Extensions;

namespace Dorrevia.HRV.PCToolUI.Service
{
    public class ParameterListTable : UserControl
    {
        #region Fields

        private DataGridView dgvParameters;
        private Device m_device;
        private readonly SortableBindingList<ParameterRow> m_rows;
        /// <summary>
        /// Finds a row by the parameter or by the parameter's statistics that raised Updated.
        /// </summary>
        private readonly Dictionary<object, ParameterRow> m_rowsBySource;

        #endregion Fields

        #region Constructors

        public ParameterListTable()
        {
            m_rows = new SortableBindingList<ParameterRow>();
            m_rowsBySource = new Dictionary<object, ParameterRow>();

            InitializeComponent();

            DataGridViewExtensions.SetDoubleBuffered(dgvParameters, true);
            DataGridViewExtensions.ApplySelteviaStyle(dgvParameters);
        }

        #endregion Constructors

        #region Methods

        public void SetDevice(Device device)
        {
            m_device = device;
            foreach (IParameter parameter in device.ParameterList)
            {
                ParameterRow row = new ParameterRow(parameter);
                m_rows.Add(row);
                m_rowsBySource.Add(parameter, row);
                m_rowsBySource.Add(parameter.Statistics, row);
                parameter.Updated += new ParameterUpdatedEventHandler(parameter_Updated);
                parameter.Statistics.Updated += new EventHandler(statistics_Updated);
            }
            dgvParameters.DataSource = m_rows;
        }

        private void parameter_Updated(IParameter parameter)
        {
            RefreshRow(parameter);
        }

        private void statistics_Updated(object sender, EventArgs e)
        {
            RefreshRow(sender);
        }

        /// <summary>
        /// Sorting moves rows, so the row's current index is looked up each time.
        /// </summary>
        private void RefreshRow(object source)
        {
            m_rows.ResetItem(m_rows.IndexOf(m_rowsBySource[source]));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_device != null)
            {
                foreach (IParameter parameter in m_device.ParameterList)
                {
                    parameter.Updated -= new ParameterUpdatedEventHandler(parameter_Updated);
                    parameter.Statistics.Updated -= new EventHandler(statistics_Updated);
                }
                m_device = null;
            }
            base.Dispose(disposing);
        }

        #endregion Methods

        private void InitializeComponent()
        {
            this.dgvParameters = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvParameters
            // 
            this.dgvParameters.AllowUserToAddRows = false;
            this.dgvParameters.AllowUserToDeleteRows = false;
            this.dgvParameters.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvParameters.Dock = DockStyle.Fill;
            this.dgvParameters.Name = "dgvParameters";
            this.dgvParameters.ReadOnly = true;
            this.dgvParameters.RowHeadersVisible = false;
            this.dgvParameters.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // ParameterListTable
            // 
            this.Controls.Add(this.dgvParameters);
            this.Name = "ParameterListTable";
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One grid row; each property is a column and reads the parameter live, so a refreshed row
        /// shows the current value and statistics.
        /// </summary>
        private sealed class ParameterRow
        {
            private readonly IParameter m_parameter;

            public ParameterRow(IParameter parameter)
            {
                m_parameter = parameter;
            }

            public byte Endpoint { get { return m_parameter.Endpoint; } }
            public ushort Number { get { return m_parameter.Number; } }
            public string Name { get { return m_parameter.Name; } }
            public ParameterType Type { get { return m_parameter.Type; } }
            public string Value { get { return m_parameter.GetFormattedValue(); } }
            public DateTime LastUpdated { get { return m_parameter.LastUpdated; } }
            public int ReadOk { get { return m_parameter.Statistics.ReadOkCount; } }
            public int ReadFailed { get { return m_parameter.Statistics.ReadFailedCount; } }
            public int ReadAvgMs { get { return m_parameter.Statistics.ReadResponseTimeAvg; } }
            public int ReadMaxMs { get { return m_parameter.Statistics.ReadResponseTimeMax; } }
            public int WriteOk { get { return m_parameter.Statistics.WriteOkCount; } }
            public int WriteFailed { get { return m_parameter.Statistics.WriteFailedCount; } }
            public int WriteAvgMs { get { return m_parameter.Statistics.WriteResponseTimeAvg; } }
            public int WriteMaxMs { get { return m_parameter.Statistics.WriteResponseTimeMax; } }
        }
    }
}
