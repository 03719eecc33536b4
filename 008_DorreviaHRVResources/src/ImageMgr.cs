/*
 * Loads every embedded icon once into a dictionary keyed by HRVImages and hands them out through
 * one lazily created shared instance. The first GetInstance call runs the private constructor,
 * which gets a logger, creates the dictionary and calls LoadButtonImages. That method calls
 * LoadHRVImage once per image id with the name of its embedded resource, and LoadHRVImage reads
 * that resource stream into a Bitmap and stores it. After construction GetHRVImage only reads the
 * dictionary, so every caller gets the same Bitmap object for a given id, and disposing it would
 * affect all later callers.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using SELTEVIA.Util.Logging;

namespace Dorrevia.HRV.Resources
{
    /// <summary>
    /// Image manager for loading resources
    /// </summary>
    public sealed class ImageMgr
    {
        #region Fields

        /// <summary>
        /// The shared instance, null until GetInstance first builds it.
        /// </summary>
        private static ImageMgr m_instance;
        /// <summary>
        /// Logger for this instance, obtained in the constructor.
        /// </summary>
        private ILog m_log;

        /// <summary>
        /// Maps each image id to its loaded bitmap. It is filled only during construction, so it
        /// holds exactly the ids LoadButtonImages registers, each at most once.
        /// </summary>
        private readonly Dictionary<HRVImages, Bitmap> m_dicImages;
        #endregion

        #region Constructors

        /// <summary>
        /// Static constructor
        /// </summary>
        static ImageMgr()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private ImageMgr()
        {
            // Order matters: the dictionary must exist before LoadButtonImages runs, because every
            // LoadHRVImage call adds to it.
            m_log = LogManager.GetLogger(this);
            m_dicImages = new Dictionary<HRVImages, Bitmap>();
            // If any single image fails to load, the constructor throws and m_instance stays null,
            // so the next GetInstance call starts the whole load again.
            LoadButtonImages();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Return instance
        /// </summary>
        /// <returns></returns>
        public static ImageMgr GetInstance()
        {
            // The instance is built on the first call, and every later call returns that same
            // object.
            if (m_instance == null)
            {
                m_instance = new ImageMgr();
            }
            return m_instance;
        }

        /// <summary>
        /// Return HRV image specified by Image ID
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public Bitmap GetHRVImage(HRVImages image)
        {
            // The ContainsKey check makes an id with no registered image return null instead of
            // throwing KeyNotFoundException, so callers must handle null.
            if (m_dicImages.ContainsKey(image))
            {
                return m_dicImages[image];
            }

            return null;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Loads HRV image and store it in the dictionary
        /// </summary>
        /// <param name="image">Image Id</param>
        /// <param name="fileName">Image filename</param>
        private void LoadHRVImage(HRVImages image, string fileName)
        {
            // The file name is appended to the fixed icons resource prefix, so "save.png" is
            // looked up as that prefix plus "save.png". Manifest resource names are case-sensitive
            // and must match exactly. The stream is left open because GDI+ needs the source stream
            // for as long as the bitmap lives.
            Bitmap img = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("Dorrevia.HRV.Resources.icons.{0}", fileName)));
            // Dictionary.Add throws ArgumentException on a duplicate key, so each id may appear in
            // only one LoadHRVImage call.
            m_dicImages.Add(image, img);
        }

        /// <summary>
        /// Loads button images 
        /// </summary>
        private void LoadButtonImages()
        {
            //Week overview
            LoadHRVImage(HRVImages.WeekBoost, "Skema-Boost.png");
            // Each call pairs one enum id with one resource name. The enum name and the file name
            // need not match: WeekCook, for example, loads "skema-Gryde.png".
            LoadHRVImage(HRVImages.WeekCook, "skema-Gryde.png");
            LoadHRVImage(HRVImages.WeekHeating, "skema-Heating.png");
            LoadHRVImage(HRVImages.WeekHome, "skema-Personer.png");
            LoadHRVImage(HRVImages.WeekShower, "skema-Bruser.png");
            LoadHRVImage(HRVImages.WeekCancel, "cancel.png");
            LoadHRVImage(HRVImages.WeekSave, "save.png");
            LoadHRVImage(HRVImages.WeekSelectEdit, "View-profile.png");
            LoadHRVImage(HRVImages.WeekSelectCreate, "Create-profile.png");


            //Communicationpanel
            LoadHRVImage(HRVImages.WorkProgressImage1, "LoadingIcon1.png");
            // The work progress ids map one to one onto LoadingIcon1 to LoadingIcon8. Each number
            // is its own dictionary entry, so a caller picks a frame by id.
            LoadHRVImage(HRVImages.WorkProgressImage2, "LoadingIcon2.png");
            LoadHRVImage(HRVImages.WorkProgressImage3, "LoadingIcon3.png");
            LoadHRVImage(HRVImages.WorkProgressImage4, "LoadingIcon4.png");
            LoadHRVImage(HRVImages.WorkProgressImage5, "LoadingIcon5.png");
            LoadHRVImage(HRVImages.WorkProgressImage6, "LoadingIcon6.png");
            LoadHRVImage(HRVImages.WorkProgressImage7, "LoadingIcon7.png");
            LoadHRVImage(HRVImages.WorkProgressImage8, "LoadingIcon8.png");

            //Settings
            LoadHRVImage(HRVImages.SettingsAway, "SettingsAway.png");
            LoadHRVImage(HRVImages.SettingsBoost, "SettingsBoost.png");
            LoadHRVImage(HRVImages.SettingsBypass, "SettingsBypass.png");
            LoadHRVImage(HRVImages.SettingsRunMode, "SettingsMode.png");
            LoadHRVImage(HRVImages.SettingsTemperature, "SettingsTemperatur.png");

            //Advanced
            LoadHRVImage(HRVImages.AdvancedAlarmLog, "AdvancedAlarm.png");
            LoadHRVImage(HRVImages.AdvancedAutoBypass, "AdvancedAuto-bypass-settings.png");
            LoadHRVImage(HRVImages.AdvancedBoost, "AdvancedBoost-settings.png");
            LoadHRVImage(HRVImages.AdvancedDiagnostics, "AdvancedDiagnostic.png");
            LoadHRVImage(HRVImages.AdvancedForcedBypass, "AdvancedForced-bypass-settings.png");
            LoadHRVImage(HRVImages.AdvancedCooling, "AdvancedNight-cooling.png");
            LoadHRVImage(HRVImages.AdvancedZWave, "AdvancedZ-wave.png");

            //Graph Panel
            LoadHRVImage(HRVImages.GraphArrow, "GraphArrow.PNG");
            // GraphArrow above uses an upper-case ".PNG" extension. Because the lookup is
            // case-sensitive, that string must stay spelled exactly as the embedded resource.
            LoadHRVImage(HRVImages.GraphLegendSupplyCheck, "CheckBoxSupplyAirChecked.png");
            LoadHRVImage(HRVImages.GraphLegendSupplyUncheck, "CheckBoxSupplyAir.png");
            LoadHRVImage(HRVImages.GraphLegendDischargeCheck, "CheckBoxDischargeAirChecked.png");
            LoadHRVImage(HRVImages.GraphLegendDischargeUncheck, "CheckBoxDischargeAir.png");
            LoadHRVImage(HRVImages.GraphLegendExhaustCheck, "CheckBoxExhaustAirChecked.png");
            LoadHRVImage(HRVImages.GraphLegendExhaustUncheck, "CheckBoxExhaustAir.png");
            // The two report check box images sit among the graph legend entries but are separate
            // ids with their own resources.
            LoadHRVImage(HRVImages.ReportUnCheckedBox, "CheckBoxRepUnChecked.png");
            LoadHRVImage(HRVImages.ReportCheckedBox, "CheckBoxRepCheck.png");
            LoadHRVImage(HRVImages.GraphLegendRoomCheck, "CheckBoxRoomAirChecked.png");
            LoadHRVImage(HRVImages.GraphLegendRoomUncheck, "CheckBoxRoomAir.png");
            LoadHRVImage(HRVImages.GraphLegendHumidityCheck, "CheckBoxHumidityChecked.png");
            LoadHRVImage(HRVImages.GraphLegendHumidityUncheck, "CheckBoxHumidity.png");
            LoadHRVImage(HRVImages.GraphLegendOutdoorCheck, "CheckBoxOutdoorAirChecked.png");
            LoadHRVImage(HRVImages.GraphLegendOutdoorUncheck, "CheckBoxOutdoorAir.png");

            //ZWave
            LoadHRVImage(HRVImages.WizardNavNext, "wizardNavNext.png");
            LoadHRVImage(HRVImages.WizardNavPrev, "wizardNavPrev.png");

            //System
            LoadHRVImage(HRVImages.SystemEthernet, "Ethernet.png");
            LoadHRVImage(HRVImages.SystemUSB, "USB.png");
            LoadHRVImage(HRVImages.SystemEthernetWithAlarm, "EthernetAlarm.png");
            LoadHRVImage(HRVImages.SystemUSBWithAlarm, "USBAlarm.png");
            LoadHRVImage(HRVImages.SystemPrinter, "Printer.png");
            LoadHRVImage(HRVImages.SystemOK, "SystemOK.png");

            //RunMode
            LoadHRVImage(HRVImages.RunModeDemand, "RunModeDemand.png");
            LoadHRVImage(HRVImages.RunModeProgram, "RunModeProgram.png");
            // RunModeManual loads "RunModeManuel.png". Renaming the resource means changing only
            // this string, not the enum value.
            LoadHRVImage(HRVImages.RunModeManual, "RunModeManuel.png");

            //Status
            LoadHRVImage(HRVImages.StatusAlarm, "StatusAlarm.png");
            LoadHRVImage(HRVImages.StatusAway, "StatusAway.png");
            LoadHRVImage(HRVImages.StatusBoost, "StatusBoost.png");
            LoadHRVImage(HRVImages.StatusBypass, "StatusBypass.png");
            LoadHRVImage(HRVImages.StatusDefrost, "StatusDefrost.png");
            // StatusGeoPreheat is backed by "StatusEarthHeat.png"; the id and the resource name
            // differ here.
            LoadHRVImage(HRVImages.StatusGeoPreheat, "StatusEarthHeat.png");
            LoadHRVImage(HRVImages.StatusRunning, "Running.png");
            LoadHRVImage(HRVImages.StatusElectricPreHeater, "StatusPreHeater.png");
            LoadHRVImage(HRVImages.StatusAfterHeater, "StatusAfterHeater.png");
            LoadHRVImage(HRVImages.StatusCookingHood, "StatusCookingHood.png");
            LoadHRVImage(HRVImages.StatusHumudityAlarm, "StatusHumidityAlarm.png");

            //Step control
            LoadHRVImage(HRVImages.StepControlFrame, "StepControlFrame.png");
            LoadHRVImage(HRVImages.StepControlArrowUp, "StepControlArrowUp.png");
            LoadHRVImage(HRVImages.StepControlArrowDown, "StepControlArrowDown.png");

            //Connection points
            LoadHRVImage(HRVImages.PointWallExhaustH1, "PointWallExhaustH1.png");
            // Connection points come in six groups, H1, V1, H2, V2, H3 and V3. Each group has wall
            // and attic variants of exhaust and supply, which makes 24 images, one resource per
            // id.
            LoadHRVImage(HRVImages.PointWallSupplyH1, "PointWallSupplyH1.png");
            LoadHRVImage(HRVImages.PointAtticExhaustH1, "PointAtticExhaustH1.png");
            LoadHRVImage(HRVImages.PointAtticSupplyH1, "PointAtticSupplyH1.png");

            LoadHRVImage(HRVImages.PointWallExhaustV1, "PointWallExhaustV1.png");
            LoadHRVImage(HRVImages.PointWallSupplyV1, "PointWallSupplyV1.png");
            LoadHRVImage(HRVImages.PointAtticExhaustV1, "PointAtticExhaustV1.png");
            LoadHRVImage(HRVImages.PointAtticSupplyV1, "PointAtticSupplyV1.png");

            LoadHRVImage(HRVImages.PointWallExhaustH2, "PointWallExhaustH2.png");
            LoadHRVImage(HRVImages.PointWallSupplyH2, "PointWallSupplyH2.png");
            LoadHRVImage(HRVImages.PointAtticExhaustH2, "PointAtticExhaustH2.png");
            LoadHRVImage(HRVImages.PointAtticSupplyH2, "PointAtticSupplyH2.png");

            LoadHRVImage(HRVImages.PointWallExhaustV2, "PointWallExhaustV2.png");
            LoadHRVImage(HRVImages.PointWallSupplyV2, "PointWallSupplyV2.png");
            LoadHRVImage(HRVImages.PointAtticExhaustV2, "PointAtticExhaustV2.png");
            LoadHRVImage(HRVImages.PointAtticSupplyV2, "PointAtticSupplyV2.png");

            LoadHRVImage(HRVImages.PointWallExhaustH3, "PointWallExhaustH3.png");
            LoadHRVImage(HRVImages.PointWallSupplyH3, "PointWallSupplyH3.png");
            LoadHRVImage(HRVImages.PointAtticExhaustH3, "PointAtticExhaustH3.png");
            LoadHRVImage(HRVImages.PointAtticSupplyH3, "PointAtticSupplyH3.png");

            LoadHRVImage(HRVImages.PointWallExhaustV3, "PointWallExhaustV3.png");
            LoadHRVImage(HRVImages.PointWallSupplyV3, "PointWallSupplyV3.png");
            LoadHRVImage(HRVImages.PointAtticExhaustV3, "PointAtticExhaustV3.png");
            LoadHRVImage(HRVImages.PointAtticSupplyV3, "PointAtticSupplyV3.png");


            // The logo, house and flag images share the same dictionary and are fetched through
            // GetHRVImage like every other icon.
            LoadHRVImage(HRVImages.PDFLogo, "Dorrevia-logo.png");
            LoadHRVImage(HRVImages.PDFHomeCleaverHome, "Home-clever-home.png");
            LoadHRVImage(HRVImages.House, "Forside_hus.png");

            LoadHRVImage(HRVImages.FlagDE, "flag_de.png");
            LoadHRVImage(HRVImages.FlagDK, "flag_dk.png");
            LoadHRVImage(HRVImages.FlagUK, "flag_uk.png");
            LoadHRVImage(HRVImages.FlagPL, "flag_pl.png");


            // To add an image, add an enum value and one more LoadHRVImage line in this method.
            // Any enum value with no line here makes GetHRVImage return null.
            LoadHRVImage(HRVImages.ZWaveIconAdd, "ZWaveIconAdd.png");
            LoadHRVImage(HRVImages.ZWaveIconDelete, "ZWaveIconDelete.png");
            LoadHRVImage(HRVImages.ZWaveIconSendNode, "ZWaveIconSendNode.png");
            LoadHRVImage(HRVImages.ZWaveIconShiftController, "ZWaveIconShiftController.png");

        }
        #endregion

    }
}
