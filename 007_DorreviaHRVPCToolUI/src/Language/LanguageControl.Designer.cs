using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Language
{
    using System;
    using System.Windows.Forms;

    using Dorrevia.HRV.PCTool;
    using Dorrevia.HRV.PCToolUI.Controls;
    using Dorrevia.HRV.Resources;

    /// <summary>
    /// Control that is used for setting culture language.
    /// </summary>
    public class LanguageControl : DialogControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblLanguageHeader;
        private ImageButton btnDanish;
        private ImageButton btnDeutch;
        private ImageButton btnEnglish;
        private ImageButton btnPolish;

        #region "Constructors"

        /// <summary>
        /// Create an instance.
        /// </summary>
        public LanguageControl()
        {
            InitializeComponent();

            lblLanguageHeader.Font = GDI.FONT_LABEL_TEXT;
            btnDanish.Font = GDI.FONT_TAB_MENU_TEXT;
            btnDeutch.Font = GDI.FONT_TAB_MENU_TEXT;
            btnEnglish.Font = GDI.FONT_TAB_MENU_TEXT;
            btnPolish.Font = GDI.FONT_TAB_MENU_TEXT;
        }

        #endregion

        #region "Set language"
            private void btnDanish_Click(object sender, EventArgs e)
            {
                SetLanguage("da-DK");
            }

            private void btnGerman_Click(object sender, EventArgs e)
            {
                SetLanguage("de-DE");
            }

            private void btnEnglish_Click(object sender, EventArgs e)
            {
                SetLanguage("en-US");
            }

            private void btnPolish_Click(object sender, EventArgs e)
            {
                SetLanguage("pl-PL");
            }

            private void SetLanguage(string newCultureInfoName)
            {
                if (newCultureInfoName.Equals(ProgramSettings.Instance.CultureInfoName))
                {
                    //Don't save anything.
                    ParentForm.DialogResult = DialogResult.Cancel;

                    return;
                }

                try
                {
                    ProgramSettings.Instance.CultureInfoName = newCultureInfoName;
                    ProgramSettings.Instance.Save();
                    ParentForm.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    SELTEVIA.UtilUI.Message.MsgBox.Error(this, strings.Common.Error_SaveProgramSettings, ex);
                    ParentForm.DialogResult = DialogResult.Cancel;
                }
            }
        #endregion

        #region Component Designer generated code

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageControl));
            this.lblLanguageHeader = new Label();
            this.btnDanish = new ImageButton();
            this.btnDeutch = new ImageButton();
            this.btnEnglish = new ImageButton();
            this.btnPolish = new ImageButton();
            this.SuspendLayout();
            // 
            // lblLanguageHeader
            // 
            resources.ApplyResources(this.lblLanguageHeader, "lblLanguageHeader");
            this.lblLanguageHeader.Name = "lblLanguageHeader";
            // 
            // btnDanish
            // 
            this.btnDanish.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.btnDanish, "btnDanish");
            this.btnDanish.Image = HRVImages.FlagDK;
            this.btnDanish.Name = "btnDanish";
            this.btnDanish.UseVisualStyleBackColor = true;
            this.btnDanish.Click += new EventHandler(this.btnDanish_Click);
            // 
            // btnDeutch
            // 
            this.btnDeutch.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.btnDeutch, "btnDeutch");
            this.btnDeutch.Image = HRVImages.FlagDE;
            this.btnDeutch.Name = "btnDeutch";
            this.btnDeutch.UseVisualStyleBackColor = true;
            this.btnDeutch.Click += new EventHandler(this.btnGerman_Click);
            // 
            // btnEnglish
            // 
            this.btnEnglish.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.btnEnglish, "btnEnglish");
            this.btnEnglish.Image = HRVImages.FlagUK;
            this.btnEnglish.Name = "btnEnglish";
            this.btnEnglish.UseVisualStyleBackColor = true;
            this.btnEnglish.Click += new EventHandler(this.btnEnglish_Click);
            // 
            // btnPolish
            // 
            this.btnPolish.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.btnPolish, "btnPolish");
            this.btnPolish.Image = HRVImages.FlagPL;
            this.btnPolish.Name = "btnPolish";
            this.btnPolish.UseVisualStyleBackColor = true;
            this.btnPolish.Click += new EventHandler(this.btnPolish_Click);
            // 
            // LanguageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnPolish);
            this.Controls.Add(this.btnEnglish);
            this.Controls.Add(this.btnDeutch);
            this.Controls.Add(this.btnDanish);
            this.Controls.Add(this.lblLanguageHeader);
            this.Name = "LanguageControl";
            this.Controls.SetChildIndex(this.lblLanguageHeader, 0);
            this.Controls.SetChildIndex(this.btnDanish, 0);
            this.Controls.SetChildIndex(this.btnDeutch, 0);
            this.Controls.SetChildIndex(this.btnEnglish, 0);
            this.Controls.SetChildIndex(this.btnPolish, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
