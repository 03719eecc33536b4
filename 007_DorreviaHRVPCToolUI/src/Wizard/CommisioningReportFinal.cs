/*
 * Builds the last commissioning wizard page, which shows the current commissioning report and
 * saves it as a PDF. InitializePageData copies the customer and installer fields, the SEL figure
 * and the desired air flows from CommissioningReport.Current into the labels. It takes the basic
 * supply and extract steps, the unit ID and the serial number from DeviceMgr.Current, fills the
 * two room grids, and subscribes the print button's handler. SavePageData removes that
 * subscription, so the wizard must call the two methods in pairs. When the print button fires, the
 * handler asks for a file path, writes the PDF, records success in CommisioningPrinted, and tries
 * to open the file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using SELTEVIA.Util;
using SELTEVIA.UtilUI.Message;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCTool.Commissioning;
using Dorrevia.HRV.PCToolUI.PDFReporter;
using Dorrevia.HRV.PCToolUI.Properties;
using Dorrevia.HRV.Resources;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Wizard
{
  /// <summary>
  /// Wizard page control. Its labels are filled only through InitializePageData, and before that
  /// call they hold only what the designer resources give them.
  /// </summary>
  public class CommisioningReportFinal : UserControl
  {
    #region Fields (46) 

    /// <summary>
    /// Designer component container, disposed in Dispose when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private Label lblAirFlowExhaust;
    private Label lblAirFlowSupply;
    private Label lblAtStepExhaust;
    private Label lblAtStepSupply;
    private Label lblCaption;
    private Label lblCommentsCap;
    private Label lblCompanyAddress;
    private Label lblCompanyAddressValue;
    private Label lblCompanyEmailAddress;
    private Label lblCompanyEmailValue;
    private Label lblCompanyName;
    private Label lblCompanyNameValue;
    private Label lblCompanyPhone;
    private Label lblCompanyPhoneValue;
    private Label lblCustomerAddress;
    private Label lblCustomerAddressValue;
    private Label lblCustomerCap;
    private Label lblCustomerCity;
    private Label lblCustomerCityValue;
    private Label lblCustomerName;
    private Label lblCustomerNameValue;
    private Label lblCustomerPhone;
    private Label lblCustomerPhoneValue;
    private Label lblDateOfCommisioning;
    private Label lblDateOfCommisioningValue;
    private Label lblInstallerCap;
    private Label lblNameServiceTechnician;
    private Label lblNameServiceTechnicianValue;
    private Label lblTotalExhaust;
    private Label lblTotalSupply;
    private PictureBox pictureBox1;
    private PictureBox pictureBox2;
    private PictureBox pictureBox3;
    private PictureBox pictureBox4;
    private PictureBox pictureBox5;
    private PictureBox pictureBox6;
    private PictureBox pictureBox7;
    private PrintButton printButton1;
    private SELTEVIAMiniGridControl gridSupply;
    private SELTEVIAMiniGridControl gridExhaust;
    private RichTextBox txtCommentsValue;
    private Label lblSEL;
    private Label lblSELValue;
    private Label lblSELUnit;
    private PictureBox pictureBox8;
    #endregion Fields 

    #region Constructors (1) 

    /// <summary>
    /// Fonts are assigned after InitializeComponent because the controls do not exist before it
    /// runs, and because these values override whatever the resource file applied.
    /// </summary>
    public CommisioningReportFinal()
    {
      InitializeComponent();

      //set fonts
      lblCaption.Font = GDI.FONT_WIZARD_CAPTION;
      lblAirFlowExhaust.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblAirFlowSupply.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblAtStepExhaust.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblAtStepSupply.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCommentsCap.Font = GDI.FONT_WIZARD_BOLD_TEXT;
      lblCompanyAddress.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCompanyAddressValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCompanyEmailAddress.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCompanyEmailValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCompanyName.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCompanyNameValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCompanyPhone.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCompanyPhoneValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCustomerAddress.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCustomerAddressValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCustomerCap.Font = GDI.FONT_WIZARD_BOLD_TEXT;
      lblCustomerCity.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCustomerCityValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCustomerName.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCustomerNameValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCustomerPhone.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblCustomerPhoneValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblDateOfCommisioning.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblDateOfCommisioning.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblDateOfCommisioningValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblInstallerCap.Font = GDI.FONT_WIZARD_BOLD_TEXT;
      lblNameServiceTechnician.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblNameServiceTechnicianValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
      lblTotalExhaust.Font = GDI.FONT_WIZARD_SMALL_BOLD_TEXT;
      lblTotalSupply.Font = GDI.FONT_WIZARD_SMALL_BOLD_TEXT;
      txtCommentsValue.Font = GDI.FONT_WIZARD_SMALL_TEXT;
    }

    #endregion Constructors 

    #region Properties (1) 

    /// <summary>
    /// True only after PDFCommissioningReportCreator.Create has returned without throwing. It stays
    /// true even if opening the file afterwards fails, and nothing in this class resets it.
    /// </summary>
    public bool CommisioningPrinted { get; private set; }
    #endregion Properties 

    #region Methods (5) 

    // Private Methods (3) 

    private void printButton1_selectionMade()
    {
      // Handler for printButton1.selectionMade. It suggests a default file name made from the
      // localized caption and the unit serial number, and it starts in the user's documents
      // folder.
      SaveFileDialog dialog = new SaveFileDialog();
      dialog.DefaultExt = ".pdf";
      dialog.FileName = String.Format("{0} {1}.pdf", strings.Wizard.CommisioningReportFinal_lblCaption, DeviceMgr.Current.DeviceInfo.UnitSerialNumber);
      dialog.Filter = "Adobe Portable Document Format (*.pdf)|*.pdf";
      dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      dialog.OverwritePrompt = true;

      // Any result other than OK, such as a cancel, leaves the page and CommisioningPrinted
      // unchanged.
      if (dialog.ShowDialog(this) == DialogResult.OK)
      {
        try
        {
          // If Create throws, the flag assignment is skipped and control passes to the outer catch
          // blocks.
          PDFCommissioningReportCreator.Create(CommissioningReport.Current, dialog.FileName);
          CommisioningPrinted = true;
          // Opening the saved file has its own try, so a missing PDF viewer is reported as an open
          // error, not a save error, and the success flag stays set.
          try
          {
            System.Diagnostics.Process.Start(dialog.FileName);
          }
          catch (Exception fileOpenException)
          {
            MsgBox.Error(this, strings.Common.Error_OpenPDFError + "\n" + dialog.FileName, fileOpenException);
          }
        }
        catch (IOException ioException)
        {
          // IOException gets its own message. Every other exception from Create falls through to
          // the generic save error below.
          MsgBox.Error(this, strings.Common.Error_SavePDFIOError, ioException);
        }
        catch (Exception error)
        {
          MsgBox.Error(this, strings.Common.Error_SavePDFUnknownError, error);
        }
      }
    }

    /// <summary>
    /// Call this each time the page is shown, and balance each call with SavePageData. Each call
    /// adds another handler, so a second call without SavePageData would open the save dialog twice
    /// per click.
    /// </summary>
    public void InitializePageData()
    {
      CommissioningReport report = CommissioningReport.Current;
      lblCustomerNameValue.Text = report.CustomerName;
      lblCustomerAddressValue.Text = report.CustomerAddress;
      lblCustomerCityValue.Text = report.CustomerCity;
      lblCustomerPhoneValue.Text = report.CustomerPhone;
      lblCompanyNameValue.Text = report.CompanyName;
      lblCompanyAddressValue.Text = report.CompanyAddress;
      lblCompanyPhoneValue.Text = report.CompanyPhone;
      lblCompanyEmailValue.Text = report.CompanyEmailAddress;
      lblDateOfCommisioningValue.Text = report.DateOfCommisioning;
      lblNameServiceTechnicianValue.Text = report.NameServiceTechnician;
      lblSEL.Text = strings.Wizard.CommisioningReportFinal_lblSpecEConsAT;
      lblSELValue.Text = CommissioningReport.Current.CalculatedSEL.ToString();
      lblAirFlowExhaust.Text = strings.Wizard.CommisioningReportFinal_lblAirFlowExhaust + " " + report.DesiredExhaustAirFlow;
      // The step values come from the device's current system configuration, not from the report,
      // so they show the unit's live settings.
      lblAtStepExhaust.Text = strings.Wizard.CommisioningReportFinal_lblAtStepExhaust + " " + DeviceMgr.Current.SystemConfiguration.BasicExtractStep.Value;
      lblAirFlowSupply.Text = strings.Wizard.CommisioningReportFinal_lblAirFlowSupply + " " + report.DesiredSupplyAirFlow;
      lblAtStepSupply.Text = strings.Wizard.CommisioningReportFinal_lblAtStepSupply + " " + DeviceMgr.Current.SystemConfiguration.BasicSupplyStep.Value;
      gridExhaust.SetObjects(report.LstRoomExhaust);
      gridSupply.SetObjects(report.LstRoomSupply);
      txtCommentsValue.Text = report.Issues;
      // The line break is added only when Issues produced text. With Issues "Filter replaced", the
      // box reads "Filter replaced", a new line, then the product and serial line. With empty
      // Issues, the box starts directly with the product line.
      if (txtCommentsValue.Text != "")
      {
        txtCommentsValue.Text += "\r\n";
      }
      txtCommentsValue.Text += strings.Wizard.Product + " " + Formatter.ToString(DeviceMgr.Current.DeviceInfo.UnitID) +  " ";
      txtCommentsValue.Text += strings.Wizard.SerialNo + " " + DeviceMgr.Current.DeviceInfo.UnitSerialNumber;
      printButton1.selectionMade += printButton1_selectionMade;

      gridExhaust.SetHeaderText(strings.Wizard.CommisioningReportPage2_RoomExhaust,
        strings.Wizard.CommisioningReportPage2_ProjectedExhaustAirFlow,
        strings.Wizard.CommisioningReportPage2_MeasuredExhaustAirFlow);

      gridSupply.SetHeaderText(strings.Wizard.CommisioningReportPage2_RoomSupply,
        strings.Wizard.CommisioningReportPage2_ProjectedSupplyAirFlow,
        strings.Wizard.CommisioningReportPage2_MeasuredSupplyAirFlow);
    }

    public void SavePageData()
    {
      // Removes the handler added in InitializePageData, so the print button does nothing after
      // the page is left.
      printButton1.selectionMade -= printButton1_selectionMade;
    }

    // Protected Methods (1) 

    /// <summary>
    /// Cleans up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes designer components only on explicit disposal. Finalizer calls skip them and go
      // straight to the base class.
      if (disposing && (components != null))
      {
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. resources.ApplyResources sets localized text, positions and sizes. Suspend
    /// and resume layout, and BeginInit and EndInit on the picture boxes, defer layout until every
    /// control is configured.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommisioningReportFinal));
      this.lblCaption = new System.Windows.Forms.Label();
      this.lblNameServiceTechnician = new System.Windows.Forms.Label();
      this.lblDateOfCommisioning = new System.Windows.Forms.Label();
      this.lblCompanyEmailAddress = new System.Windows.Forms.Label();
      this.lblCompanyPhone = new System.Windows.Forms.Label();
      this.lblCompanyAddress = new System.Windows.Forms.Label();
      this.lblCompanyName = new System.Windows.Forms.Label();
      this.lblCustomerPhone = new System.Windows.Forms.Label();
      this.lblCustomerCity = new System.Windows.Forms.Label();
      this.lblCustomerAddress = new System.Windows.Forms.Label();
      this.lblCustomerName = new System.Windows.Forms.Label();
      this.lblCustomerCap = new System.Windows.Forms.Label();
      this.lblInstallerCap = new System.Windows.Forms.Label();
      this.lblCommentsCap = new System.Windows.Forms.Label();
      this.lblCustomerPhoneValue = new System.Windows.Forms.Label();
      this.lblCustomerCityValue = new System.Windows.Forms.Label();
      this.lblCustomerAddressValue = new System.Windows.Forms.Label();
      this.lblCustomerNameValue = new System.Windows.Forms.Label();
      this.lblNameServiceTechnicianValue = new System.Windows.Forms.Label();
      this.lblDateOfCommisioningValue = new System.Windows.Forms.Label();
      this.lblCompanyEmailValue = new System.Windows.Forms.Label();
      this.lblCompanyPhoneValue = new System.Windows.Forms.Label();
      this.lblCompanyAddressValue = new System.Windows.Forms.Label();
      this.lblCompanyNameValue = new System.Windows.Forms.Label();
      this.lblTotalSupply = new System.Windows.Forms.Label();
      this.lblAirFlowSupply = new System.Windows.Forms.Label();
      this.lblAtStepSupply = new System.Windows.Forms.Label();
      this.lblAtStepExhaust = new System.Windows.Forms.Label();
      this.lblAirFlowExhaust = new System.Windows.Forms.Label();
      this.lblTotalExhaust = new System.Windows.Forms.Label();
      this.txtCommentsValue = new System.Windows.Forms.RichTextBox();
      this.pictureBox7 = new System.Windows.Forms.PictureBox();
      this.pictureBox6 = new System.Windows.Forms.PictureBox();
      this.pictureBox5 = new System.Windows.Forms.PictureBox();
      this.pictureBox4 = new System.Windows.Forms.PictureBox();
      this.pictureBox3 = new System.Windows.Forms.PictureBox();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.lblSEL = new System.Windows.Forms.Label();
      this.lblSELValue = new System.Windows.Forms.Label();
      this.lblSELUnit = new System.Windows.Forms.Label();
      this.pictureBox8 = new System.Windows.Forms.PictureBox();
      this.gridExhaust = new Dorrevia.HRV.PCToolUI.Wizard.SELTEVIAMiniGridControl();
      this.gridSupply = new Dorrevia.HRV.PCToolUI.Wizard.SELTEVIAMiniGridControl();
      this.printButton1 = new Dorrevia.HRV.PCToolUI.Wizard.PrintButton();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
      this.SuspendLayout();
      // 
      // lblCaption
      // 
      resources.ApplyResources(this.lblCaption, "lblCaption");
      this.lblCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
      this.lblCaption.Name = "lblCaption";
      // 
      // lblNameServiceTechnician
      // 
      resources.ApplyResources(this.lblNameServiceTechnician, "lblNameServiceTechnician");
      this.lblNameServiceTechnician.Name = "lblNameServiceTechnician";
      // 
      // lblDateOfCommisioning
      // 
      resources.ApplyResources(this.lblDateOfCommisioning, "lblDateOfCommisioning");
      this.lblDateOfCommisioning.Name = "lblDateOfCommisioning";
      // 
      // lblCompanyEmailAddress
      // 
      resources.ApplyResources(this.lblCompanyEmailAddress, "lblCompanyEmailAddress");
      this.lblCompanyEmailAddress.Name = "lblCompanyEmailAddress";
      // 
      // lblCompanyPhone
      // 
      resources.ApplyResources(this.lblCompanyPhone, "lblCompanyPhone");
      this.lblCompanyPhone.Name = "lblCompanyPhone";
      // 
      // lblCompanyAddress
      // 
      resources.ApplyResources(this.lblCompanyAddress, "lblCompanyAddress");
      this.lblCompanyAddress.Name = "lblCompanyAddress";
      // 
      // lblCompanyName
      // 
      resources.ApplyResources(this.lblCompanyName, "lblCompanyName");
      this.lblCompanyName.Name = "lblCompanyName";
      // 
      // lblCustomerPhone
      // 
      resources.ApplyResources(this.lblCustomerPhone, "lblCustomerPhone");
      this.lblCustomerPhone.Name = "lblCustomerPhone";
      // 
      // lblCustomerCity
      // 
      resources.ApplyResources(this.lblCustomerCity, "lblCustomerCity");
      this.lblCustomerCity.Name = "lblCustomerCity";
      // 
      // lblCustomerAddress
      // 
      resources.ApplyResources(this.lblCustomerAddress, "lblCustomerAddress");
      this.lblCustomerAddress.Name = "lblCustomerAddress";
      // 
      // lblCustomerName
      // 
      resources.ApplyResources(this.lblCustomerName, "lblCustomerName");
      this.lblCustomerName.Name = "lblCustomerName";
      // 
      // lblCustomerCap
      // 
      resources.ApplyResources(this.lblCustomerCap, "lblCustomerCap");
      this.lblCustomerCap.Name = "lblCustomerCap";
      // 
      // lblInstallerCap
      // 
      resources.ApplyResources(this.lblInstallerCap, "lblInstallerCap");
      this.lblInstallerCap.Name = "lblInstallerCap";
      // 
      // lblCommentsCap
      // 
      resources.ApplyResources(this.lblCommentsCap, "lblCommentsCap");
      this.lblCommentsCap.Name = "lblCommentsCap";
      // 
      // lblCustomerPhoneValue
      // 
      resources.ApplyResources(this.lblCustomerPhoneValue, "lblCustomerPhoneValue");
      this.lblCustomerPhoneValue.Name = "lblCustomerPhoneValue";
      // 
      // lblCustomerCityValue
      // 
      resources.ApplyResources(this.lblCustomerCityValue, "lblCustomerCityValue");
      this.lblCustomerCityValue.Name = "lblCustomerCityValue";
      // 
      // lblCustomerAddressValue
      // 
      resources.ApplyResources(this.lblCustomerAddressValue, "lblCustomerAddressValue");
      this.lblCustomerAddressValue.Name = "lblCustomerAddressValue";
      // 
      // lblCustomerNameValue
      // 
      resources.ApplyResources(this.lblCustomerNameValue, "lblCustomerNameValue");
      this.lblCustomerNameValue.Name = "lblCustomerNameValue";
      // 
      // lblNameServiceTechnicianValue
      // 
      resources.ApplyResources(this.lblNameServiceTechnicianValue, "lblNameServiceTechnicianValue");
      this.lblNameServiceTechnicianValue.Name = "lblNameServiceTechnicianValue";
      // 
      // lblDateOfCommisioningValue
      // 
      resources.ApplyResources(this.lblDateOfCommisioningValue, "lblDateOfCommisioningValue");
      this.lblDateOfCommisioningValue.Name = "lblDateOfCommisioningValue";
      // 
      // lblCompanyEmailValue
      // 
      resources.ApplyResources(this.lblCompanyEmailValue, "lblCompanyEmailValue");
      this.lblCompanyEmailValue.Name = "lblCompanyEmailValue";
      // 
      // lblCompanyPhoneValue
      // 
      resources.ApplyResources(this.lblCompanyPhoneValue, "lblCompanyPhoneValue");
      this.lblCompanyPhoneValue.Name = "lblCompanyPhoneValue";
      // 
      // lblCompanyAddressValue
      // 
      resources.ApplyResources(this.lblCompanyAddressValue, "lblCompanyAddressValue");
      this.lblCompanyAddressValue.Name = "lblCompanyAddressValue";
      // 
      // lblCompanyNameValue
      // 
      resources.ApplyResources(this.lblCompanyNameValue, "lblCompanyNameValue");
      this.lblCompanyNameValue.Name = "lblCompanyNameValue";
      // 
      // lblTotalSupply
      // 
      resources.ApplyResources(this.lblTotalSupply, "lblTotalSupply");
      this.lblTotalSupply.Name = "lblTotalSupply";
      // 
      // lblAirFlowSupply
      // 
      resources.ApplyResources(this.lblAirFlowSupply, "lblAirFlowSupply");
      this.lblAirFlowSupply.Name = "lblAirFlowSupply";
      // 
      // lblAtStepSupply
      // 
      resources.ApplyResources(this.lblAtStepSupply, "lblAtStepSupply");
      this.lblAtStepSupply.Name = "lblAtStepSupply";
      // 
      // lblAtStepExhaust
      // 
      resources.ApplyResources(this.lblAtStepExhaust, "lblAtStepExhaust");
      this.lblAtStepExhaust.Name = "lblAtStepExhaust";
      // 
      // lblAirFlowExhaust
      // 
      resources.ApplyResources(this.lblAirFlowExhaust, "lblAirFlowExhaust");
      this.lblAirFlowExhaust.Name = "lblAirFlowExhaust";
      // 
      // lblTotalExhaust
      // 
      resources.ApplyResources(this.lblTotalExhaust, "lblTotalExhaust");
      this.lblTotalExhaust.Name = "lblTotalExhaust";
      // 
      // txtCommentsValue
      // 
      this.txtCommentsValue.BackColor = System.Drawing.Color.White;
      this.txtCommentsValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.txtCommentsValue, "txtCommentsValue");
      this.txtCommentsValue.Name = "txtCommentsValue";
      this.txtCommentsValue.ReadOnly = true;
      // 
      // pictureBox7
      // 
      this.pictureBox7.Image = global::Dorrevia.HRV.PCToolUI.Properties.Resources.frameSupply;
      resources.ApplyResources(this.pictureBox7, "pictureBox7");
      this.pictureBox7.Name = "pictureBox7";
      this.pictureBox7.TabStop = false;
      // 
      // pictureBox6
      // 
      this.pictureBox6.Image = global::Dorrevia.HRV.PCToolUI.Properties.Resources.frameSupply;
      resources.ApplyResources(this.pictureBox6, "pictureBox6");
      this.pictureBox6.Name = "pictureBox6";
      this.pictureBox6.TabStop = false;
      // 
      // pictureBox5
      // 
      this.pictureBox5.Image = global::Dorrevia.HRV.PCToolUI.Properties.Resources.frame_total;
      resources.ApplyResources(this.pictureBox5, "pictureBox5");
      this.pictureBox5.Name = "pictureBox5";
      this.pictureBox5.TabStop = false;
      // 
      // pictureBox4
      // 
      this.pictureBox4.Image = global::Dorrevia.HRV.PCToolUI.Properties.Resources.frame_total;
      resources.ApplyResources(this.pictureBox4, "pictureBox4");
      this.pictureBox4.Name = "pictureBox4";
      this.pictureBox4.TabStop = false;
      // 
      // pictureBox3
      // 
      this.pictureBox3.Image = global::Dorrevia.HRV.PCToolUI.Properties.Resources.frame_comments;
      resources.ApplyResources(this.pictureBox3, "pictureBox3");
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.TabStop = false;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = global::Dorrevia.HRV.PCToolUI.Properties.Resources.frame_installer;
      resources.ApplyResources(this.pictureBox2, "pictureBox2");
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.TabStop = false;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = global::Dorrevia.HRV.PCToolUI.Properties.Resources.frame_customer;
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // lblSEL
      // 
      resources.ApplyResources(this.lblSEL, "lblSEL");
      this.lblSEL.Name = "lblSEL";
      // 
      // lblSELValue
      // 
      resources.ApplyResources(this.lblSELValue, "lblSELValue");
      this.lblSELValue.Name = "lblSELValue";
      // 
      // lblSELUnit
      // 
      resources.ApplyResources(this.lblSELUnit, "lblSELUnit");
      this.lblSELUnit.Name = "lblSELUnit";
      // 
      // pictureBox8
      // 
      this.pictureBox8.Image = global::Dorrevia.HRV.PCToolUI.Properties.Resources.frame_comments;
      resources.ApplyResources(this.pictureBox8, "pictureBox8");
      this.pictureBox8.Name = "pictureBox8";
      this.pictureBox8.TabStop = false;
      // 
      // gridExhaust
      // 
      this.gridExhaust.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.gridExhaust, "gridExhaust");
      this.gridExhaust.Name = "gridExhaust";
      // 
      // gridSupply
      // 
      this.gridSupply.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.gridSupply, "gridSupply");
      this.gridSupply.Name = "gridSupply";
      // 
      // printButton1
      // 
      this.printButton1.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.printButton1, "printButton1");
      this.printButton1.Name = "printButton1";
      // 
      // CommisioningReportFinal
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.lblSELUnit);
      this.Controls.Add(this.lblSELValue);
      this.Controls.Add(this.lblSEL);
      this.Controls.Add(this.txtCommentsValue);
      this.Controls.Add(this.gridExhaust);
      this.Controls.Add(this.gridSupply);
      this.Controls.Add(this.pictureBox7);
      this.Controls.Add(this.lblAtStepExhaust);
      this.Controls.Add(this.lblAirFlowExhaust);
      this.Controls.Add(this.lblTotalExhaust);
      this.Controls.Add(this.lblAtStepSupply);
      this.Controls.Add(this.lblAirFlowSupply);
      this.Controls.Add(this.lblTotalSupply);
      this.Controls.Add(this.lblCustomerPhoneValue);
      this.Controls.Add(this.lblCustomerCityValue);
      this.Controls.Add(this.lblCustomerAddressValue);
      this.Controls.Add(this.lblCustomerNameValue);
      this.Controls.Add(this.lblNameServiceTechnicianValue);
      this.Controls.Add(this.lblDateOfCommisioningValue);
      this.Controls.Add(this.lblCompanyEmailValue);
      this.Controls.Add(this.lblCompanyPhoneValue);
      this.Controls.Add(this.lblCompanyAddressValue);
      this.Controls.Add(this.lblCompanyNameValue);
      this.Controls.Add(this.lblCommentsCap);
      this.Controls.Add(this.lblInstallerCap);
      this.Controls.Add(this.lblCustomerCap);
      this.Controls.Add(this.lblCustomerPhone);
      this.Controls.Add(this.lblCustomerCity);
      this.Controls.Add(this.lblCustomerAddress);
      this.Controls.Add(this.lblCustomerName);
      this.Controls.Add(this.lblNameServiceTechnician);
      this.Controls.Add(this.lblDateOfCommisioning);
      this.Controls.Add(this.lblCompanyEmailAddress);
      this.Controls.Add(this.lblCompanyPhone);
      this.Controls.Add(this.lblCompanyAddress);
      this.Controls.Add(this.lblCompanyName);
      this.Controls.Add(this.lblCaption);
      this.Controls.Add(this.pictureBox6);
      this.Controls.Add(this.pictureBox5);
      this.Controls.Add(this.pictureBox4);
      this.Controls.Add(this.pictureBox3);
      this.Controls.Add(this.pictureBox2);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.pictureBox8);
      this.Controls.Add(this.printButton1);
      resources.ApplyResources(this, "$this");
      this.Name = "CommisioningReportFinal";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion Methods 
  }
}
