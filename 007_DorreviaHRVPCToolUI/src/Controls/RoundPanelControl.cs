/*
 * Sets up the rounded panel with no auto scaling, a transparent background and a default size of
 * 204 by 148, and hooks Paint to the handler that draws the border. Dispose releases the designer
 * component container before the base control.
 */
namespace Dorrevia.HRV.PCToolUI.Controls
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// This is a regular panel that has round corners.
	/// </summary>
	partial class RoundPanelControl
	{
        #region Windows Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaching the Paint handler here is what makes the border appear at all; the constructor
        /// calls this before it creates the pen.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Name = "RoundPanelControl";
            this.Size = new Size(204, 148);
            this.Paint += new PaintEventHandler(this.RoundPanelControl_Paint);
            this.ResumeLayout(false);
        }

        #endregion

        #region "Constructors"

        #endregion

        #region "Events handling of base class"

        #endregion

        #region "Draw"

        #endregion
	}
}
