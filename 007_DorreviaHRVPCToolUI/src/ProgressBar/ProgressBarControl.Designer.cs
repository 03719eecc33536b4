namespace Dorrevia.HRV.PCToolUI.ProgressBar
{
    using System.Drawing;
    using System.Windows.Forms;

    using SELTEVIA.Util.Logging;

    /// <summary>
    /// A progress bar control.
    /// </summary>
    public partial class ProgressBarControl : UserControl
    {
        #region Enumerations

        /// <summary>
        /// Determines number of segments for rectangles.
        /// </summary>
        public enum SEGMENTS { SEGMENTS_1, SEGMENTS_2, SEGMENTS_3 };

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed;
        /// otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "ProgressBarControl";
            this.Size = new Size(382, 151);
            this.Paint += new PaintEventHandler(this.ProgressBarControl_Paint);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
