/*
 * Loads the first commissioning report page from the current report and writes it back, and keeps
 * a list of installer companies in the application settings. InitializePageData must run first,
 * because it assigns the logger and the three menu items that the other handlers use. Clicking
 * pBSave opens chooseCompanyMenuStrip and rebuilds its select and remove dropdowns from the
 * settings. The Opening handler relabels the top entry as add or update. Companies live in one
 * settings string of tab-separated serialized records, which GetCompaniesFromSettings reads and
 * the upload and remove helpers rewrite and save at once.
 */
using SELTEVIA.Util.Logging;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Resources.strings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Wizard
{
    /// <summary>
    /// First page of commissioning report
    /// </summary>
    public partial class CommisioningReportPage1 : UserControl
    {
        /// <summary>
        /// Assigned only in InitializePageData, so every handler below that logs relies on that
        /// method having run before it.
        /// </summary>
        ILog m_log; //!< Logger Object
        /// <summary>
        /// Top entry of the strip, recreated on every opening as either an add or an update entry;
        /// both forms call AddMenuItem_Click.
        /// </summary>
        ToolStripMenuItem addCompany;
        /// <summary>
        /// Parent entry with no click handler of its own; its dropdown holds one entry per stored
        /// company, whose text is the company name.
        /// </summary>
        ToolStripMenuItem getCompany;
        /// <summary>
        /// Same layout as getCompany, but its dropdown entries call SubMenuRemoveItem_Click.
        /// </summary>
        ToolStripMenuItem removeCompany;

        #region Constructors
        public CommisioningReportPage1()
        {
            // The designer controls must exist before their fonts can be set below.
            InitializeComponent();

            // Laad de fonts
            lblCaption.Font = GDI.FONT_WIZARD_CAPTION;

            // Labels get the bold wizard font and input fields the plain one.
            lblCompanyAddress.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblCompanyEmailAddress.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblCompanyName.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblCompanyPhone.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblCustomerAddress.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblCustomerCity.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblCustomerName.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblCustomerNameAndAddress.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblCustomerPhone.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblDateOfCommisioning.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblIssues.Font = GDI.FONT_WIZARD_BOLD_TEXT;
            lblNameServiceTechnician.Font = GDI.FONT_WIZARD_BOLD_TEXT;

            txtComments.Font = GDI.FONT_WIZARD_TEXT;
            txtCompanyAddress.Font = GDI.FONT_WIZARD_TEXT;
            txtCompanyEmailAddress.Font = GDI.FONT_WIZARD_TEXT;
            txtCompanyName.Font = GDI.FONT_WIZARD_TEXT;
            txtCompanyPhone.Font = GDI.FONT_WIZARD_TEXT;
            txtCustomerAddress.Font = GDI.FONT_WIZARD_TEXT;
            txtCustomerCity.Font = GDI.FONT_WIZARD_TEXT;
            txtCustomerName.Font = GDI.FONT_WIZARD_TEXT;
            txtCustomerPhone.Font = GDI.FONT_WIZARD_TEXT;
            txtNameServiceTechnician.Font = GDI.FONT_WIZARD_TEXT;

            dtCommisioning.Font = GDI.FONT_WIZARD_TEXT;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Rebuilds the company menu and fills the fields from CommissioningReport.Current;
        /// SavePageData writes the same eleven values back.
        /// </summary>
        public void InitializePageData()
        {
            m_log = LogManager.GetLogger(this);
            try
            {
                // Clearing first keeps repeated calls from stacking duplicate entries in the
                // strip.
                chooseCompanyMenuStrip.Items.Clear();
                addCompany = new ToolStripMenuItem(strings.Wizard.CommisioningReportPage1_AddCompany, null, new EventHandler(AddMenuItem_Click));
                // Select and remove get no handler; their per-company entries are filled in by
                // AddContextMenuStripItem.
                getCompany = new ToolStripMenuItem(strings.Wizard.CommisioningReportPage1_SelectCompany);
                removeCompany = new ToolStripMenuItem(strings.Wizard.CommisioningReportPage1_RemoveCompany);

                // With no stored company the select and remove entries are left out, so the strip
                // shows only the add entry until AddMenuItem_Click attaches them after the first
                // save.
                if(GetCompaniesFromSettings()?.Count > 0)
                {
                    #region create menu strip
                    chooseCompanyMenuStrip.Items.Add(getCompany);
                    chooseCompanyMenuStrip.Items.Add(removeCompany);
                    #endregion
                }
                // Added last here; the Opening handler moves it to the top.
                chooseCompanyMenuStrip.Items.Add(addCompany);

                #region Fill in Parameters from PCTool
                txtCompanyName.Text = PCTool.Commissioning.CommissioningReport.Current.CompanyName;
                txtCompanyAddress.Text = PCTool.Commissioning.CommissioningReport.Current.CompanyAddress;
                txtCompanyPhone.Text = PCTool.Commissioning.CommissioningReport.Current.CompanyPhone;
                txtCompanyEmailAddress.Text = PCTool.Commissioning.CommissioningReport.Current.CompanyEmailAddress;
                // The report keeps the date as the picker's text, not as a DateTime.
                dtCommisioning.Text = PCTool.Commissioning.CommissioningReport.Current.DateOfCommisioning;
                txtNameServiceTechnician.Text = PCTool.Commissioning.CommissioningReport.Current.NameServiceTechnician;
                txtCustomerName.Text = PCTool.Commissioning.CommissioningReport.Current.CustomerName;
                txtCustomerAddress.Text = PCTool.Commissioning.CommissioningReport.Current.CustomerAddress;
                txtCustomerCity.Text = PCTool.Commissioning.CommissioningReport.Current.CustomerCity;
                txtCustomerPhone.Text = PCTool.Commissioning.CommissioningReport.Current.CustomerPhone;
                txtComments.Text = PCTool.Commissioning.CommissioningReport.Current.Issues;
                #endregion
            }
            catch (Exception e)
            {
                // A failure is only logged, so the page still opens with whatever fields were
                // filled before it.
                m_log.Error("Exception: ", e);
            }
        }

        #region Context Menu
        #region Events
        // add an new item or update an item
        private void AddMenuItem_Click(object sender, EventArgs e)
        {
            // Matching is on the exact, case-sensitive company name. No match appends a new
            // record; a match replaces the stored record only if address, phone or email differ.
            // An empty name does nothing.
            try
            {
                List<CompanyInformation> ComanyLst = GetCompaniesFromSettings();
                if ((txtCompanyName.Text != null) && (txtCompanyName.Text != string.Empty))
                {
                    // For example, with Acme and Beta stored and Beta typed, one match is found
                    // and the update branch runs.
                    CompanyInformation[] CompanyEqualsLst = ComanyLst.Where(x => x.Name == txtCompanyName.Text).ToArray();
                    if(CompanyEqualsLst.Count() == 0)
                    {
                        #region Add Item
                        CompanyInformation CI = new CompanyInformation()
                        {
                            Name = txtCompanyName.Text??"",
                            Address = txtCompanyAddress.Text ?? "",
                            Phone = txtCompanyPhone.Text ?? "",
                            Email = txtCompanyEmailAddress.Text ?? ""
                        };
                        // Appends to the end of the settings string and saves.
                        // GetCompaniesFromSettings sorts by name on read, so the position in the
                        // string does not affect the menu.
                        UploadCompanyToSettings(CI); 
                        #endregion
                        // get all new companies
                        ComanyLst = GetCompaniesFromSettings();
                        // The dropdowns are rebuilt from the reloaded list so the new name shows
                        // at once.
                        ClearContextMenuStripDD();
                        foreach (CompanyInformation company in ComanyLst)
                        {
                            AddContextMenuStripItem(company.Name);
                        }
                    }
                    else
                    {
                        #region Update Item
                        // Cannot be -1 here, since the name matched in the test above.
                        int index = ComanyLst.FindIndex(x => x.Name == txtCompanyName.Text);
                        // The name always matches after the lookup, so only an address, phone or
                        // email change leads to a rewrite. For example, with Acme stored with
                        // phone 111 and 222 typed, the old Acme record is removed and a new one
                        // appended.
                        if ((ComanyLst[index].Name != txtCompanyName.Text) || (ComanyLst[index].Address != txtCompanyAddress.Text) || (ComanyLst[index].Phone != txtCompanyPhone.Text) || (ComanyLst[index].Email != txtCompanyEmailAddress.Text))
                        {
                            // get old item
                            CompanyInformation oldCI = ComanyLst.ElementAt(index);
                            // create new one
                            CompanyInformation newCI = new CompanyInformation()
                            {
                                Name = txtCompanyName.Text??"",
                                Address = txtCompanyAddress.Text??"",
                                Phone = txtCompanyPhone.Text??"",
                                Email = txtCompanyEmailAddress.Text??""
                            };
                            // Removing before appending leaves one record per name; the removal
                            // also rewrites the remaining records in name order.
                            RemoveCompanyFromSettings(oldCI);
                            UploadCompanyToSettings(newCI);

                            // get all new companies
                            ComanyLst = GetCompaniesFromSettings();
                            ClearContextMenuStripDD();
                            foreach (CompanyInformation company in ComanyLst)
                            {
                                AddContextMenuStripItem(company.Name);
                            }
                        } 
                        #endregion
                    }

                    #region insert remove company button if not present
                    // After the first save the select and remove entries must be attached, since
                    // InitializePageData leaves them out when the list is empty.
                    if (GetCompaniesFromSettings().Count > 0)
                    {
                        chooseCompanyMenuStrip.Items.Add(getCompany);
                        chooseCompanyMenuStrip.Items.Add(removeCompany);
                    }
                    #endregion
                }
            }catch(Exception ex)
            {
                m_log.Error("Exception: ", ex);
            }
        }
        // remove an item
        private void SubMenuRemoveItem_Click(object sender, EventArgs e)
        {
            // The clicked dropdown entry's text is the company name, which ToolStripItem.ToString
            // returns. An unknown name gives index -1, and ElementAt then throws into the catch.
            try
            {
                List<CompanyInformation> ComanyLst = GetCompaniesFromSettings();
                int index = ComanyLst.FindIndex(x => x.Name == sender.ToString());
                CompanyInformation CI = ComanyLst.ElementAt(index);
                // Only the settings change here; the dropdown entries are rebuilt from the
                // settings on the next click of pBSave. ComanyLst still has the count from before
                // the removal, so a count of one means no company is left.
                RemoveCompanyFromSettings(CI);
                
                // remove dropdown if last company is removed
                if(ComanyLst.Count == 1)
                {
                    chooseCompanyMenuStrip.Items.Remove(getCompany);
                    chooseCompanyMenuStrip.Items.Remove(removeCompany);
                }
            }
            catch(Exception ex)
            {
                m_log.Error("Exception: ", ex);
            }
        }
        // fill in all info of the choosen company 
        private void SubMenuGetItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the four stored fields of the clicked company into the text boxes; the
                // report itself changes only when SavePageData runs.
                if(sender != null)
                {
                    List<CompanyInformation> ComanyLst = GetCompaniesFromSettings();
                    int index = ComanyLst.FindIndex(x => x.Name == sender.ToString());
                    CompanyInformation CI = ComanyLst.ElementAt(index);

                    txtCompanyName.Text = CI.Name;
                    txtCompanyAddress.Text = CI.Address;
                    txtCompanyEmailAddress.Text = CI.Email;
                    txtCompanyPhone.Text = CI.Phone;
                }
            }catch(Exception ex)
            {
                m_log.Error("Exception: ", ex);
            }
        }
        #endregion

        /// <summary>
        /// Mirrors InitializePageData: writes the eleven values to the current report, then passes
        /// the company fields and technician on to the installer information and calls TrySave.
        /// </summary>
        public void SavePageData()
        {
            PCTool.Commissioning.CommissioningReport.Current.CompanyName = txtCompanyName.Text;
            PCTool.Commissioning.CommissioningReport.Current.CompanyAddress = txtCompanyAddress.Text;
            PCTool.Commissioning.CommissioningReport.Current.CompanyPhone = txtCompanyPhone.Text;
            PCTool.Commissioning.CommissioningReport.Current.CompanyEmailAddress = txtCompanyEmailAddress.Text;
            PCTool.Commissioning.CommissioningReport.Current.DateOfCommisioning = dtCommisioning.Text;
            PCTool.Commissioning.CommissioningReport.Current.NameServiceTechnician = txtNameServiceTechnician.Text;
            PCTool.Commissioning.CommissioningReport.Current.CustomerName = txtCustomerName.Text;
            PCTool.Commissioning.CommissioningReport.Current.CustomerAddress = txtCustomerAddress.Text;
            PCTool.Commissioning.CommissioningReport.Current.CustomerCity = txtCustomerCity.Text;
            PCTool.Commissioning.CommissioningReport.Current.CustomerPhone = txtCustomerPhone.Text;
            PCTool.Commissioning.CommissioningReport.Current.Issues = txtComments.Text;

            #region Save installer information
            // Only the company fields and the technician go here, with no customer data or
            // remarks.
            PCTool.Commissioning.InstallerInformation.Instance.Company = txtCompanyName.Text;
            PCTool.Commissioning.InstallerInformation.Instance.Address = txtCompanyAddress.Text;
            PCTool.Commissioning.InstallerInformation.Instance.Phone = txtCompanyPhone.Text;
            PCTool.Commissioning.InstallerInformation.Instance.Email = txtCompanyEmailAddress.Text;
            PCTool.Commissioning.InstallerInformation.Instance.TechnicianName = txtNameServiceTechnician.Text;
            PCTool.Commissioning.InstallerInformation.Instance.TrySave();
            #endregion
        }
        #endregion

        #region Event Handlers
        // show contextMenu
        private void pBSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the strip at the top right corner of pBSave. Showing it raises the Opening
                // event, which puts the add or update entry on top.
                chooseCompanyMenuStrip.Show(pBSave, new Point(pBSave.Width, 0));
                // The dropdowns are rebuilt from the settings on every click, so removals made
                // through the menu show up the next time.
                List<CompanyInformation> ComanyLst = GetCompaniesFromSettings();
                ClearContextMenuStripDD();
                foreach (CompanyInformation company in ComanyLst)
                {
                    AddContextMenuStripItem(company.Name);
                }
            }catch (Exception ex)
            {
                m_log.Error("Exception: ", ex);
            }
        }
        #endregion

        #region Settings
        // get all known companies from commissioningwizard settings
        private List<CompanyInformation> GetCompaniesFromSettings()
        {
            // Splits the settings string on tabs and deserializes each non-empty piece. For
            // example, two records each followed by a tab split into three pieces, and the
            // trailing empty one is skipped. Returns null when reading or deserializing throws, so
            // callers that use the result end up in their own catch.
            try
            {
                List<CompanyInformation> retLst = new List<CompanyInformation>();
                string[] ss = Properties.Settings.Default.Companies.Split('\t');
                if ((ss.Count()>0))
                {
                    foreach (string s in ss)
                    {
                        if((s != null) && (s != string.Empty))
                        {
                            retLst.Add(CompanyInformation.Deserialize(s));
                        }
                    }
                    // OrderBy keeps the stored order among equal names.
                    return retLst.OrderBy(i => i.Name).ToList();
                }
                else
                {
                    return null;
                }                
                
            }
            catch(Exception e)
            {
                m_log.Error("Exception: ", e);
                return null;
            }
        }

        // upload a CompanyInformation object to a settings file
        private void UploadCompanyToSettings(CompanyInformation CI)
        {
            try
            {
                // No separator is added here, so the tab split on read can only separate records
                // if each serialized record carries its own tab.
                string currentComp = Properties.Settings.Default.Companies;
                string newComp = currentComp + CompanyInformation.Serialize(CI);
                Properties.Settings.Default.Companies = newComp;
                Properties.Settings.Default.Save(); 
            }
            catch(Exception e)
            {
                m_log.Error("Exception: ", e);
            }
        }

        // remove a CompanyInformation object from the settingsfil
        private void RemoveCompanyFromSettings(CompanyInformation CI)
        {
            // Removes the first record with the same name and replaces the whole settings string
            // with the rest, in name order. An unknown name gives index -1, and RemoveAt then
            // throws before the settings are touched.
            try
            {
                List<CompanyInformation> AllCompaniesToRemoveFrom = GetCompaniesFromSettings();
                StringBuilder strBuild = new StringBuilder();
                int index = AllCompaniesToRemoveFrom.FindIndex(x => x.Name == CI.Name);
                AllCompaniesToRemoveFrom.RemoveAt(index);

                foreach (CompanyInformation company in AllCompaniesToRemoveFrom)
                {
                    strBuild.Append(CompanyInformation.Serialize(company));
                }
                Properties.Settings.Default.Companies = strBuild.ToString();
                Properties.Settings.Default.Save();
            }
            catch(Exception e)
            {
                m_log.Error("Exception: ", e);
            }
        }
        #endregion

        #region ContextMenu
        // clear all dropdown items
        private void ClearContextMenuStripDD()
        {
            try
            {
                // The parents are null until InitializePageData runs, so this does nothing before
                // then.
                if((getCompany != null) && (removeCompany != null))
                {
                    getCompany.DropDown.Items.Clear();
                    removeCompany.DropDown.Items.Clear();
                }
            }
            catch(Exception e)
            {
                m_log.Error("Exception: ", e);
            }
        }
        // manual button creation
        private void AddContextMenuStripItem(string Item)
        {
            try
            {
                // Each name gets one entry in both dropdowns, wired to the get and remove
                // handlers, which read the name back from the entry's text.
                if ((getCompany != null) && (removeCompany != null))
                {
                    getCompany.DropDown.Items.Add(Item, null, new EventHandler(SubMenuGetItem_Click));
                    removeCompany.DropDown.Items.Add(Item, null, new EventHandler(SubMenuRemoveItem_Click));
                }
                else
                {
                    // When the parents do not exist yet, this call only creates them and attaches
                    // them to the strip.
                    getCompany = new ToolStripMenuItem(strings.Wizard.CommisioningReportPage1_SelectCompany);
                    removeCompany = new ToolStripMenuItem(strings.Wizard.CommisioningReportPage1_RemoveCompany);
                    chooseCompanyMenuStrip.Items.Add(getCompany);
                    chooseCompanyMenuStrip.Items.Add(removeCompany);
                }
            }
            catch(Exception e)
            {
                m_log.Error("Exception: ", e);
            }
        }
        #endregion
        #endregion

        #region Event
        private void chooseCompanyMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Runs each time the strip opens. The top entry becomes add when no stored company
                // has exactly the typed name and update when one has; both call AddMenuItem_Click.
                List<CompanyInformation> ComanyLst = GetCompaniesFromSettings();
                CompanyInformation[] CompanyEqualsLst = ComanyLst.Where(x => x.Name == txtCompanyName.Text).ToArray();
                // The old entry is removed and a new one inserted at index 0, so the field always
                // refers to the entry on screen.
                chooseCompanyMenuStrip.Items.Remove(addCompany);
                if(CompanyEqualsLst.Count() == 0)
                {
                    addCompany = new ToolStripMenuItem(strings.Wizard.CommisioningReportPage1_AddCompany, null, new EventHandler(AddMenuItem_Click));
                }
                else
                {
                    addCompany = new ToolStripMenuItem(strings.Wizard.CommisioningReportPage1_UpdateCompany, null, new EventHandler(AddMenuItem_Click));
                }
                chooseCompanyMenuStrip.Items.Insert(0,addCompany);
            }catch(Exception ex)
            {
                m_log.Error("Exception: ", ex);
            }
        }
        #endregion
    }
}
