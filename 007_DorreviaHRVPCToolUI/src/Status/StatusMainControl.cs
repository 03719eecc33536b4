/*
 * Builds the status page as a fixed 740 by 407 pixel, transparent, double-buffered panel. It holds
 * a heading image strip, the house diagram below it and the frame of information panels to the
 * right. The page framework sees it through IPageControl. The lifecycle members ResetPage,
 * StopPage and PageSelected have empty bodies, so selecting, resetting or stopping the page leaves
 * the child controls untouched.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.PCToolUI.Properties;

namespace Dorrevia.HRV.PCToolUI.Status {
    public class StatusMainControl : UserControl, IPageControl {
        #region Fields (2)
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private StatusFrameControl statusFrameControl1;

        // Status Control Units
        private HouseControl houseControl1;
        #endregion Fields


        #region Constructors (1)
        public StatusMainControl() {
            InitializeComponent();
        }
        #endregion Constructors


        #region Properties (3)

        /// <summary>
        /// The caption is read from the shared string resources on every call and is not cached
        /// here.
        /// </summary>
        public string PageCaption {
            get {
                return Dorrevia.HRV.Resources.strings.Status.Status_Caption;
            }
        }

        /// <summary>
        /// The page is hosted by handing the framework this control itself.
        /// </summary>
        public Control PageControl {
            get {
                return this;
            }
        }

        public bool PageSelected {
            set {
            }
        } 
        #endregion Properties


        #region Methods (6)

        // Public Methods (4) 

        public void ResetPage() {

        }

        public void StopPage() {

        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.houseControl1 = new Dorrevia.HRV.PCToolUI.Status.HouseControl();
            this.statusFrameControl1 = new Dorrevia.HRV.PCToolUI.Status.StatusFrameControl();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Dorrevia.HRV.PCToolUI.Properties.Resources.Forside_overskrift;
            this.panel1.BackgroundImageLayout = ImageLayout.Center;
            this.panel1.Location = new System.Drawing.Point(0, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(307, 43);
            this.panel1.TabIndex = 6;
            // 
            // houseControl1
            // 
            this.houseControl1.BackColor = System.Drawing.Color.Transparent;
            this.houseControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.houseControl1.Location = new System.Drawing.Point(7, 54);
            this.houseControl1.Name = "houseControl1";
            this.houseControl1.Size = new System.Drawing.Size(294, 346);
            this.houseControl1.TabIndex = 8;
            // 
            // statusFrameControl1
            // 
            this.statusFrameControl1.BackColor = System.Drawing.Color.Transparent;
            this.statusFrameControl1.BackgroundImage = global::Dorrevia.HRV.PCToolUI.Properties.Resources.Vinduer_samlet;
            this.statusFrameControl1.BackgroundImageLayout = ImageLayout.None;
            this.statusFrameControl1.Location = new System.Drawing.Point(316, 13);
            this.statusFrameControl1.Name = "statusFrameControl1";
            this.statusFrameControl1.Size = new System.Drawing.Size(437, 400);
            this.statusFrameControl1.TabIndex = 7;
            // 
            // StatusMainControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.houseControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusFrameControl1);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(740, 407);
            this.MinimumSize = new System.Drawing.Size(740, 407);
            this.Name = "StatusMainControl";
            this.Size = new System.Drawing.Size(740, 407);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion Methods
    }
}
