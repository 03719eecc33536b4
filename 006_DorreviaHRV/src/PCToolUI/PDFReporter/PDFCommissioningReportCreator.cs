/*
 * Lays out and saves a PDF from a CommissioningReport. Create works down the page in boxed
 * sections: customer, installer, exhaust and supply totals side by side, a room airflow table,
 * comments with product and serial number, power and SEL figures, and a vent-test checkbox. It
 * then sets the header and saves. Each box is built by writing its text first, noting how far
 * pdf.Top moved, resetting Top to the section start and drawing a rectangle of that height. Some
 * values are read from DeviceMgr.Current and CommissioningReport.Current rather than from the
 * report argument, so the connected device's data is used at creation time.
 */
using System.Data;
using System.Drawing;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCTool.Commissioning;
using Dorrevia.HRV.Resources;
using Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.PDFReporter
{
    using Wizard = Dorrevia.HRV.Resources.strings.Wizard;

    public static class PDFCommissioningReportCreator
    {

        /// <summary>
        /// Writes body text at the current position in the file's body font, left aligned.
        /// </summary>
        private static void AddBreadText(PDFFile pdf, string text)
        {
            pdf.AddText(text, pdf.BREAD_TEXT_FONT, PDFFile.Alignment.Left);
        }

        /// <summary>
        /// Same as the plain overload, but the text starts at horizontal offset x.
        /// </summary>
        private static void AddBreadText(PDFFile pdf, string text, float x)
        {
            pdf.AddText(text, pdf.BREAD_TEXT_FONT, x, PDFFile.Alignment.Left, 2f);
        }

        /// <summary>
        /// Also limits the text to width, which keeps long text inside the box margins in the
        /// comment and power sections.
        /// </summary>
        private static void AddBreadText(PDFFile pdf, string text, float x, float width)
        {
            pdf.AddText(text, pdf.BREAD_TEXT_FONT, x, PDFFile.Alignment.Left, 2f,width);
        }

        /// <summary>
        /// Captions use the table font's family at size 10 rather than the body font.
        /// </summary>
        private static void AddCaptionText(PDFFile pdf, string text)
        {
            pdf.AddText(text, new Font(pdf.TABLE_TEXT_FONT.FontFamily, 10), PDFFile.Alignment.Left);
        }

        private static void AddCaptionText(PDFFile pdf, string text, float x)
        {
            pdf.AddText(text, new Font(pdf.TABLE_TEXT_FONT.FontFamily, 10), x, PDFFile.Alignment.Left, 2f);
        }

        #region Public Properties
        /// <summary>
        /// Builds the whole document and writes it to fileName, reading the report fields as they
        /// are at call time.
        /// </summary>
        public static void Create(CommissioningReport report,  string fileName)
        {

            Image imgHeader = ImageMgr.GetInstance().GetHRVImage(HRVImages.PDFLogo);
            Image imgFooter = null;
            Image imgCheck = null;

            float textXOffset = 10;


            // We allow the operator to create a new document
            PDFFile pdf = new PDFFile();
            pdf.ShowTableGrid = false;
            pdf.ShowTableHeaders = false;

            // left marks the top of the box being built, and each section sets it again from
            // pdf.Top.
            float left = pdf.Top;
            // Divides labels from values at 30% of the page width; with a width of 500, values
            // start at 150 + 10 = 160.
            float rightCenter = (float)(pdf.GetWidth() * 0.3);

            pdf.AddSpacing(10);

            #region Customer

            AddCaptionText(pdf, Wizard.CommisioningReportFinal_lblCustomerCap, textXOffset);
            pdf.Top += 5;
            // Labels are written from here first; Top is then reset to this point so the values
            // line up row for row in the right column.
            float topBorderCustDesc = pdf.Top;  

            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblCustomerName, textXOffset);
            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblCustomerAddress, textXOffset);
            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblCustomerCity, textXOffset);
            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblCustomerPhone, textXOffset);

            // The label column ends here, and this position, not the value column's, sets the box
            // height.
            float bottemBorderCustDesc = pdf.Top;

            pdf.Top = topBorderCustDesc;

            AddBreadText(pdf, report.CustomerName, rightCenter + textXOffset);
            AddBreadText(pdf, report.CustomerAddress, rightCenter + textXOffset);
            AddBreadText(pdf, report.CustomerCity, rightCenter + textXOffset);
            AddBreadText(pdf, report.CustomerPhone, rightCenter + textXOffset);

            // Goes back to the box top so the rectangle spans from above the caption down to the
            // last label plus a 10-unit margin.
            pdf.Top = left;
            bottemBorderCustDesc += textXOffset;

            pdf.DrawRectangle(0, pdf.GetWidth(), (bottemBorderCustDesc - left));
            // Draws the vertical divider at rightCenter, inset 4 units from the box's top and
            // bottom edges.
            pdf.DrawLine(rightCenter, left + 4, rightCenter, bottemBorderCustDesc - 4);

            #endregion

            pdf.AddSpacing(10);
            left = pdf.Top;

            #region Installer

            pdf.AddSpacing(10);
            AddCaptionText(pdf, Wizard.CommisioningReportFinal_lblInstallerCap, textXOffset);
            pdf.Top += 5;
            topBorderCustDesc = pdf.Top;

            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblCompanyName, textXOffset);
            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblCompanyAddress, textXOffset);
            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblCompanyPhone, textXOffset);
            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblCompanyEmailAddress, textXOffset);
            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblDateOfCommisioning, textXOffset);
            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblNameServiceTechnician, textXOffset);

            bottemBorderCustDesc = pdf.Top;

            pdf.Top = topBorderCustDesc;
         
            AddBreadText(pdf, report.CompanyName, rightCenter + textXOffset);
            AddBreadText(pdf, report.CompanyAddress, rightCenter + textXOffset);
            AddBreadText(pdf, report.CompanyPhone, rightCenter + textXOffset);
            AddBreadText(pdf, report.CompanyEmailAddress, rightCenter + textXOffset);
            AddBreadText(pdf, report.DateOfCommisioning, rightCenter + textXOffset);
            AddBreadText(pdf, report.NameServiceTechnician, rightCenter + textXOffset);

            pdf.Top = left;
            bottemBorderCustDesc += textXOffset;

            pdf.DrawRectangle(0, pdf.GetWidth(), (bottemBorderCustDesc - left));
            pdf.DrawLine(rightCenter, left + 4, rightCenter, bottemBorderCustDesc - 4);

            #endregion

            #region Commissioning
            // Two half-width boxes with a 10-unit gap: with a width of 500, mWidth is 245, the
            // exhaust box covers 0–245 and the supply box starts at mPos 255.
            float mWidth = pdf.GetWidth() / 2 - textXOffset / 2;
            
            pdf.AddSpacing(10);
            left = pdf.Top;
            pdf.AddSpacing(10);

            AddCaptionText(pdf, Wizard.CommisioningReportFinal_lblTotalExhaust, textXOffset);
            pdf.Top += 5;
            topBorderCustDesc = pdf.Top;

            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblAirFlowExhaust + " " + report.DesiredExhaustAirFlow.ToString(), textXOffset);
            // The step value comes from the connected device's system configuration, not from the
            // report.
            AddBreadText(pdf, string.Format("{0} {1}", Wizard.CommisioningReportFinal_lblAtStepExhaust, DeviceMgr.Current.SystemConfiguration.BasicExtractStep.Value),textXOffset);
            bottemBorderCustDesc = pdf.Top;

            pdf.Top = left;
            bottemBorderCustDesc += textXOffset;

            pdf.DrawRectangle(0, mWidth, (bottemBorderCustDesc - left));
            // Returning to left lets the supply box be written on the same rows as the exhaust
            // box.
            pdf.Top = left;


            #endregion

            #region Supply
            float mPos = pdf.GetWidth() / 2 + textXOffset / 2;
            pdf.AddSpacing(10);

            AddCaptionText(pdf, Wizard.CommisioningReportFinal_lblTotalSupply, mPos+textXOffset);
            pdf.Top += 5;
            topBorderCustDesc = pdf.Top;

            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblAirFlowSupply + " " + report.DesiredSupplyAirFlow.ToString(), mPos + textXOffset);
            AddBreadText(pdf, string.Format("{0} {1}", Wizard.CommisioningReportFinal_lblAtStepSupply, DeviceMgr.Current.SystemConfiguration.BasicSupplyStep.Value), mPos + textXOffset);

            pdf.Top = left;                        
            // Reuses the bottom measured for the exhaust box, so both half boxes get the same
            // height.
            pdf.DrawRectangle(mPos, mWidth, (bottemBorderCustDesc - left));
            pdf.AddSpacing(10);
            #endregion

            #region Room Supply/Extract

            left = pdf.Top;

            // The table has three unnamed columns. Heading texts go in as ordinary rows, and rows
            // of single spaces act as blank separators. Each side gets a heading, a spacer and one
            // row per room, so empty room lists still print both headings.
            DataTable tblTotal = new DataTable();
            tblTotal.Columns.Add();
            tblTotal.Columns.Add();
            tblTotal.Columns.Add();

            tblTotal.Rows.Add(new object[] { Wizard.CommisioningReportPage2_RoomExhaust,
                                             Wizard.CommisioningReportPage2_MeasuredExhaustAirFlow,
                                             Wizard.CommisioningReportPage2_ProjectedExhaustAirFlow});
            tblTotal.Rows.Add(new object[] { " ", " ", " " });

            foreach(CommissioningRoomItem ri in report.LstRoomExhaust)
            {
                // Cells follow the heading order: room, measured airflow, projected airflow, with
                // each airflow followed by " m³/h".
                tblTotal.Rows.Add(new object[] { ri.Room + " ", ri.MessuredAirflow.ToString() + " m³/h" , ri.ProjectedAirflow + " m³/h"});
            }

            tblTotal.Rows.Add(new object[] { " ", " ", " " });

            tblTotal.Rows.Add(new object[] { Wizard.CommisioningReportPage2_RoomSupply,
                                             Wizard.CommisioningReportPage2_MeasuredSupplyAirFlow,
                                             Wizard.CommisioningReportPage2_ProjectedSupplyAirFlow});
            tblTotal.Rows.Add(new object[] { " ", " ", " " });

            foreach (CommissioningRoomItem ri in report.LstRoomSupply)
            {
                tblTotal.Rows.Add(new object[] { ri.Room + " ", ri.MessuredAirflow.ToString() + " m³/h", ri.ProjectedAirflow + " m³/h" });
            }

            pdf.AddTable(tblTotal, 0, textXOffset);

            
            // Takes the table height from how far AddTable moved Top and uses it as the box
            // height.
            float hgh = pdf.Top - left;
            
            pdf.Top = left;    
            pdf.DrawRectangle(0, pdf.GetWidth(), hgh);
            pdf.AddSpacing(10);
                    
            #endregion 

            #region memo

            left = pdf.Top;
            pdf.AddSpacing(10);
            AddCaptionText(pdf, Wizard.CommisioningReportFinal_lblCommentsCap, textXOffset);
            pdf.Top += 5;
            topBorderCustDesc = pdf.Top;

            string sIssues = report.Issues;
            // A line break is added only when there is issue text, so an empty Issues starts
            // directly with the product line.
            if (sIssues !="")
                sIssues+="\r\n";

            // With empty Issues the result is two lines: the Product label with the formatted
            // UnitID, then the SerialNo label with the serial number.
            sIssues += Wizard.Product + " " + Formatter.ToString(DeviceMgr.Current.DeviceInfo.UnitID);
            sIssues  += "\r\n";
            sIssues += Wizard.SerialNo + " " + DeviceMgr.Current.DeviceInfo.UnitSerialNumber;



            AddBreadText(pdf, sIssues, textXOffset, pdf.GetWidth()-textXOffset*2);
            bottemBorderCustDesc = pdf.Top;
            pdf.Top = topBorderCustDesc;            

            pdf.Top = left;
            bottemBorderCustDesc += textXOffset;

            pdf.DrawRectangle(0, pdf.GetWidth(), (bottemBorderCustDesc - left));
            pdf.AddSpacing(10);
            #endregion

            #region Specific e

            left = pdf.Top;
            pdf.AddSpacing(10);
            AddCaptionText(pdf, Wizard.CommisioningReportFinal_lblSpecEConsAT, textXOffset);
            pdf.Top += 5;
            topBorderCustDesc = pdf.Top;

            // Reads the measured power from CommissioningReport.Current, the report of the
            // connected unit, rather than from the report argument.
            AddBreadText(pdf, Wizard.CommisioningReportPage2_measuredWatt  + " " +  CommissioningReport.Current.MeasuredWatt , textXOffset, pdf.GetWidth() - textXOffset * 2);

            string CalculatedSEL = string.Empty;
            if (CommissioningReport.Current.CalculatedSEL.ToString() != null)
            {
                CalculatedSEL = CommissioningReport.Current.CalculatedSEL.ToString();
            }
            else
            {
                CalculatedSEL = "0";
            }

            // The decimal is formatted by ToString with the current culture, so the decimal
            // separator follows the machine's settings.
            AddBreadText(pdf, Wizard.CommisioningReportFinal_lblSpecEConsAT + " [J/m³]: " + CalculatedSEL,textXOffset, pdf.GetWidth() - textXOffset * 2);           

            bottemBorderCustDesc = pdf.Top;
            pdf.Top = topBorderCustDesc;

            pdf.Top = left;
            bottemBorderCustDesc += textXOffset;

            pdf.DrawRectangle(0, pdf.GetWidth(), (bottemBorderCustDesc - left));
            pdf.AddSpacing(10);
            #endregion

            #region Vent test
            left = pdf.Top;
            pdf.AddSpacing(10);
            AddCaptionText(pdf, Wizard.CommisioningReportPage2_chkVentTested, textXOffset);
            pdf.Top += 5;
            topBorderCustDesc = pdf.Top;

            // Picks the checked or unchecked box image. If ImageMgr returns null, no image is
            // added, but the surrounding rectangle is still drawn.
            if (CommissioningReport.Current.VentChecked)
            {
                imgCheck = ImageMgr.GetInstance().GetHRVImage(HRVImages.ReportCheckedBox);
            }
            else
            {
                imgCheck = ImageMgr.GetInstance().GetHRVImage(HRVImages.ReportUnCheckedBox);
            }
            if (imgCheck != null)
                pdf.AddImage(imgCheck, PDFFile.Alignment.CheckBox,0.2f);
            
            bottemBorderCustDesc = pdf.Top;
            pdf.Top = topBorderCustDesc;
            pdf.Top = left;
            bottemBorderCustDesc += textXOffset;

            pdf.DrawRectangle(0, pdf.GetWidth(), (bottemBorderCustDesc - left));
            #endregion
                               
            // Check if we have an optional image to show
            if (imgHeader != null)
                pdf.SetHeaderImage(imgHeader, PDFFile.Alignment.Right);
            if (imgFooter != null)
                pdf.SetFooterImage(imgFooter, PDFFile.Alignment.Left);

            // The header text joins the two caption resources with a space, in black, at size 12
            // in the table font's family.
            pdf.SetHeaderText(Wizard.CommisioningReportFinal_PDFHeaderCap1 + " " + Wizard.CommisioningReportFinal_PDFHeaderCap2,
                              new Font(pdf.TABLE_TEXT_FONT.FontFamily, 12), PDFFile.Alignment.Left, Brushes.Black);

            // Saved last, after the body, header image and header text are all in place.
            pdf.Save(fileName);

        }
        #endregion
    }
}
