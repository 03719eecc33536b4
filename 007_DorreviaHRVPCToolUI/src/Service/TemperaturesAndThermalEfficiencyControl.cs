/*
 * Binds each value label to a live data point from the current device's system status once the
 * control loads, so the labels carry the readings from then on. One shared handler listens to the
 * four status points for the pre-heater, geothermal surface, electric after-heater and water
 * after-heater. When any of them changes, it recomputes the enabled state of all twenty-four
 * optional-equipment labels from the current status values. The load handler also calls it once
 * directly, so the initial greying matches the device before any change arrives. Only the Normal
 * and Cooling statuses leave a group enabled.
 */
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Controls;
using System;
using System.Windows.Forms;

namespace Dorrevia.HRV.PCToolUI.Service
{
    /// <summary>
    /// Control that shows temperature and thermal efficiency
    /// </summary>
    public class TemperaturesAndThermalEfficiencyControl : UserControl
    {
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each DataPointLabel pairs with a plain Label caption of the same name without the Value
        /// suffix. Its DataPoint starts as null in InitializeComponent and is assigned in the Load
        /// handler.
        /// </summary>
        private DataPointLabel lblApparentThermalEfficiencyValue;
        private DataPointLabel lblRelatibeHumidityValue;
        private DataPointLabel lblRoomTemperatureValue;
        private DataPointLabel lblExhaustAirTemperatureValue;
        private DataPointLabel lblExtractAirTemperatureValue;
        private DataPointLabel lblSupplyTemperatureValue;
        private DataPointLabel lblOutdoorTemperatureValue;
        private Label lblApparentThermalEfficiency;
        private Label lblRelatibeHumidity;
        private Label lblRoomTemperature;
        private Label lblExhaustAirTemperature;
        private Label lblExtractAirTemperature;
        private Label lblSupplyTemperature;
        private Label lblOutdoorTemperature;
        /// <summary>
        /// Captions for the optional equipment. Unlike the first seven captions, these have their
        /// Enabled state rewritten by Status_ValueChanged.
        /// </summary>
        private Label lblTemperatureBeforeElectricPreHeater;
        private Label lblTemperatureAfterElectricPreHeater;
        private Label lblElectricPreHeaterActive;
        private Label lblTemperatureBeforeGeothermalSurface;
        private Label lblTemperatureAfterGeothermalSurface;
        private Label lblGeothermalSurfaceActive;
        private Label lblTemperatureAfterElectricAfterHeater;
        private Label lblTemperatureBeforeElectricAfterHeater;
        private Label lblAfterHeaterWaterActive;
        private Label lblTemperatureAfterAfterHeaterWater;
        private Label lblTemperatureBeforeAfterHeaterWater;
        private Label lblElectricAfterHeaterActive;
        /// <summary>
        /// Value labels for the optional equipment. Each is both bound to a data point in Load and
        /// enabled or disabled together with its caption.
        /// </summary>
        private DataPointLabel lblTemperatureBeforeElectricPreHeaterValue;
        private DataPointLabel lblTemperatureAfterElectricPreHeaterValue;
        private DataPointLabel lblElectricPreHeaterActiveValue;
        private DataPointLabel lblTemperatureBeforeGeothermalSurfaceValue;
        private DataPointLabel lblTemperatureAfterGeothermalSurfaceValue;
        private DataPointLabel lblGeothermalSurfaceActiveValue;
        private DataPointLabel lblTemperatureBeforeElectricAfterHeaterValue;
        private DataPointLabel lblTemperatureAfterElectricAfterHeaterValue;
        private DataPointLabel lblElectricAfterHeaterActiveValue;
        private DataPointLabel lblTemperatureBeforeAfterHeaterWaterValue;
        private DataPointLabel lblTemperatureAfterAfterHeaterWaterValue;
        private DataPointLabel lblAfterHeaterWaterActiveValue;

        /// <summary>
        /// Only builds the layout. Nothing here touches DeviceMgr, so the control can be
        /// constructed before a device is current.
        /// </summary>
        public TemperaturesAndThermalEfficiencyControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent. DeviceMgr.Current and its SystemStatus must be
        /// non-null by the time the control loads, or the first member access throws a
        /// NullReferenceException.
        /// </summary>
        private void TemperaturesAndThermalEfficiencyControl_Load(object sender, EventArgs e)
        {
            // Only data point references are handed to the labels here; this method reads no
            // values itself.
            lblOutdoorTemperatureValue.DataPoint = DeviceMgr.Current.SystemStatus.OutdoorTemperature;
            lblSupplyTemperatureValue.DataPoint = DeviceMgr.Current.SystemStatus.SupplyTemperature;
            lblExtractAirTemperatureValue.DataPoint = DeviceMgr.Current.SystemStatus.ExtractTemperature;
            lblExhaustAirTemperatureValue.DataPoint = DeviceMgr.Current.SystemStatus.ExhaustTemperature;
            lblRelatibeHumidityValue.DataPoint = DeviceMgr.Current.SystemStatus.RelativeHumidity;
            lblRoomTemperatureValue.DataPoint = DeviceMgr.Current.SystemStatus.RoomTemperature;
            lblApparentThermalEfficiencyValue.DataPoint = DeviceMgr.Current.SystemStatus.ApparentThermalEfficiency;
            // The optional-equipment labels are bound even when that equipment is unconnected;
            // greying them out is handled separately by Status_ValueChanged.
            lblTemperatureBeforeElectricPreHeaterValue.DataPoint = DeviceMgr.Current.SystemStatus.ElectricPreheaterTempBefore;
            lblTemperatureAfterElectricPreHeaterValue.DataPoint = DeviceMgr.Current.SystemStatus.ElectricPreheaterTempAfter;
            lblElectricPreHeaterActiveValue.DataPoint = DeviceMgr.Current.SystemStatus.ElectricPreheaterActive;
            lblTemperatureBeforeGeothermalSurfaceValue.DataPoint = DeviceMgr.Current.SystemStatus.GeothermalSurfaceTempBefore;
            lblTemperatureAfterGeothermalSurfaceValue.DataPoint = DeviceMgr.Current.SystemStatus.GeothermalSurfaceTempAfter;
            lblGeothermalSurfaceActiveValue.DataPoint = DeviceMgr.Current.SystemStatus.GeothermalSurfaceActive;
            lblTemperatureBeforeElectricAfterHeaterValue.DataPoint = DeviceMgr.Current.SystemStatus.ElectricAfterheaterTempBefore;
            lblTemperatureAfterElectricAfterHeaterValue.DataPoint = DeviceMgr.Current.SystemStatus.ElectricAfterheaterTempAfter;
            lblElectricAfterHeaterActiveValue.DataPoint = DeviceMgr.Current.SystemStatus.ElectricAfterheaterActive;
            lblTemperatureBeforeAfterHeaterWaterValue.DataPoint = DeviceMgr.Current.SystemStatus.WaterAfterheaterTempBefore;
            lblTemperatureAfterAfterHeaterWaterValue.DataPoint = DeviceMgr.Current.SystemStatus.WaterAfterheaterTempAfter;
            lblAfterHeaterWaterActiveValue.DataPoint = DeviceMgr.Current.SystemStatus.WaterAfterheaterActive;

            // All four status points share one handler. The handler ignores its arguments and
            // re-evaluates every group, so it does not matter which status fired.
            DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.ValueChanged += new DataPointValueChangedEventHandler(Status_ValueChanged);
            DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.ValueChanged += new DataPointValueChangedEventHandler(Status_ValueChanged);
            DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.ValueChanged += new DataPointValueChangedEventHandler(Status_ValueChanged);
            DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.ValueChanged += new DataPointValueChangedEventHandler(Status_ValueChanged);

            // Safe to call with null and false because the handler never reads its parameters.
            // Without this call, the labels would keep their designer Enabled state until the
            // first status change.
            Status_ValueChanged(null, false);
        }

        /// <summary>
        /// Rewrites the Enabled flag of all twenty-four optional-equipment labels on every call.
        /// For example, with ElectricPreheaterStatus Unconnected and the other three statuses
        /// Normal, the six pre-heater labels are disabled and the other eighteen are enabled.
        /// </summary>
        private void Status_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            // Each block of six assignments covers the before, after and active captions plus
            // their value labels, and all six follow the same status point. A label moved to
            // another group must read that group's status.
            lblTemperatureBeforeElectricPreHeater.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.Value);
            lblTemperatureAfterElectricPreHeater.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.Value);
            lblElectricPreHeaterActive.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.Value);
            lblTemperatureBeforeElectricPreHeaterValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.Value);
            lblTemperatureAfterElectricPreHeaterValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.Value);
            lblElectricPreHeaterActiveValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.Value);
            lblTemperatureBeforeGeothermalSurface.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.Value);
            lblTemperatureAfterGeothermalSurface.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.Value);
            lblGeothermalSurfaceActive.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.Value);
            lblTemperatureBeforeGeothermalSurfaceValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.Value);
            lblTemperatureAfterGeothermalSurfaceValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.Value);
            lblGeothermalSurfaceActiveValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.Value);
            lblTemperatureBeforeElectricAfterHeater.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.Value);
            lblTemperatureAfterElectricAfterHeater.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.Value);
            lblElectricAfterHeaterActive.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.Value);
            lblTemperatureBeforeElectricAfterHeaterValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.Value);
            lblTemperatureAfterElectricAfterHeaterValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.Value);
            lblElectricAfterHeaterActiveValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.Value);
            lblTemperatureBeforeAfterHeaterWater.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.Value);
            lblTemperatureAfterAfterHeaterWater.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.Value);
            lblAfterHeaterWaterActive.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.Value);
            lblTemperatureBeforeAfterHeaterWaterValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.Value);
            lblTemperatureAfterAfterHeaterWaterValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.Value);
            lblAfterHeaterWaterActiveValue.Enabled = StatusEnabled(DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.Value);
        }

        /// <summary>
        /// Maps a status to an enabled flag. MountedActive and MountedNotActive give true. Unknown, NotMounted
        /// and any other enum value fall through to false, so an unlisted status greys its group
        /// out.
        /// </summary>
        private bool StatusEnabled(HeatingSurfaceStatus status)
        {
            switch (status)
            {
                case HeatingSurfaceStatus.MountedActive:
                case HeatingSurfaceStatus.MountedNotActive:
                    return true;
                case HeatingSurfaceStatus.Unknown:
                case HeatingSurfaceStatus.NotMounted:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Disposes the components container when called from Dispose() rather than a finalizer.
        /// The base class then handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.ValueChanged -= new DataPointValueChangedEventHandler(Status_ValueChanged);
                DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.ValueChanged -= new DataPointValueChangedEventHandler(Status_ValueChanged);
                DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.ValueChanged -= new DataPointValueChangedEventHandler(Status_ValueChanged);
                DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.ValueChanged -= new DataPointValueChangedEventHandler(Status_ValueChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every label and applies text, position and size from the resource file by
        /// control name, so the name strings must match the resource keys. It adds the labels to
        /// Controls and wires the Load handler. SuspendLayout and ResumeLayout batch the layout
        /// work until all labels are in place.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemperaturesAndThermalEfficiencyControl));
            this.lblApparentThermalEfficiency = new System.Windows.Forms.Label();
            this.lblRelatibeHumidity = new System.Windows.Forms.Label();
            this.lblRoomTemperature = new System.Windows.Forms.Label();
            this.lblExhaustAirTemperature = new System.Windows.Forms.Label();
            this.lblExtractAirTemperature = new System.Windows.Forms.Label();
            this.lblSupplyTemperature = new System.Windows.Forms.Label();
            this.lblOutdoorTemperature = new System.Windows.Forms.Label();
            this.lblTemperatureBeforeElectricPreHeater = new System.Windows.Forms.Label();
            this.lblTemperatureAfterElectricPreHeater = new System.Windows.Forms.Label();
            this.lblElectricPreHeaterActive = new System.Windows.Forms.Label();
            this.lblTemperatureBeforeGeothermalSurface = new System.Windows.Forms.Label();
            this.lblTemperatureAfterGeothermalSurface = new System.Windows.Forms.Label();
            this.lblGeothermalSurfaceActive = new System.Windows.Forms.Label();
            this.lblTemperatureAfterElectricAfterHeater = new System.Windows.Forms.Label();
            this.lblTemperatureBeforeElectricAfterHeater = new System.Windows.Forms.Label();
            this.lblAfterHeaterWaterActive = new System.Windows.Forms.Label();
            this.lblTemperatureAfterAfterHeaterWater = new System.Windows.Forms.Label();
            this.lblTemperatureBeforeAfterHeaterWater = new System.Windows.Forms.Label();
            this.lblElectricAfterHeaterActive = new System.Windows.Forms.Label();
            this.lblAfterHeaterWaterActiveValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblTemperatureAfterAfterHeaterWaterValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblTemperatureBeforeAfterHeaterWaterValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblElectricAfterHeaterActiveValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblTemperatureAfterElectricAfterHeaterValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblTemperatureBeforeElectricAfterHeaterValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblGeothermalSurfaceActiveValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblTemperatureAfterGeothermalSurfaceValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblTemperatureBeforeGeothermalSurfaceValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblElectricPreHeaterActiveValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblTemperatureAfterElectricPreHeaterValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblTemperatureBeforeElectricPreHeaterValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblApparentThermalEfficiencyValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblRelatibeHumidityValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblRoomTemperatureValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblExhaustAirTemperatureValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblExtractAirTemperatureValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblSupplyTemperatureValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.lblOutdoorTemperatureValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
            this.SuspendLayout();
            // 
            // lblApparentThermalEfficiency
            // 
            this.lblApparentThermalEfficiency.AccessibleDescription = null;
            this.lblApparentThermalEfficiency.AccessibleName = null;
            resources.ApplyResources(this.lblApparentThermalEfficiency, "lblApparentThermalEfficiency");
            this.lblApparentThermalEfficiency.Font = null;
            this.lblApparentThermalEfficiency.Name = "lblApparentThermalEfficiency";
            // 
            // lblRelatibeHumidity
            // 
            this.lblRelatibeHumidity.AccessibleDescription = null;
            this.lblRelatibeHumidity.AccessibleName = null;
            resources.ApplyResources(this.lblRelatibeHumidity, "lblRelatibeHumidity");
            this.lblRelatibeHumidity.Font = null;
            this.lblRelatibeHumidity.Name = "lblRelatibeHumidity";
            // 
            // lblRoomTemperature
            // 
            this.lblRoomTemperature.AccessibleDescription = null;
            this.lblRoomTemperature.AccessibleName = null;
            resources.ApplyResources(this.lblRoomTemperature, "lblRoomTemperature");
            this.lblRoomTemperature.Font = null;
            this.lblRoomTemperature.Name = "lblRoomTemperature";
            // 
            // lblExhaustAirTemperature
            // 
            this.lblExhaustAirTemperature.AccessibleDescription = null;
            this.lblExhaustAirTemperature.AccessibleName = null;
            resources.ApplyResources(this.lblExhaustAirTemperature, "lblExhaustAirTemperature");
            this.lblExhaustAirTemperature.Font = null;
            this.lblExhaustAirTemperature.Name = "lblExhaustAirTemperature";
            // 
            // lblExtractAirTemperature
            // 
            this.lblExtractAirTemperature.AccessibleDescription = null;
            this.lblExtractAirTemperature.AccessibleName = null;
            resources.ApplyResources(this.lblExtractAirTemperature, "lblExtractAirTemperature");
            this.lblExtractAirTemperature.Font = null;
            this.lblExtractAirTemperature.Name = "lblExtractAirTemperature";
            // 
            // lblSupplyTemperature
            // 
            this.lblSupplyTemperature.AccessibleDescription = null;
            this.lblSupplyTemperature.AccessibleName = null;
            resources.ApplyResources(this.lblSupplyTemperature, "lblSupplyTemperature");
            this.lblSupplyTemperature.Font = null;
            this.lblSupplyTemperature.Name = "lblSupplyTemperature";
            // 
            // lblOutdoorTemperature
            // 
            this.lblOutdoorTemperature.AccessibleDescription = null;
            this.lblOutdoorTemperature.AccessibleName = null;
            resources.ApplyResources(this.lblOutdoorTemperature, "lblOutdoorTemperature");
            this.lblOutdoorTemperature.Font = null;
            this.lblOutdoorTemperature.Name = "lblOutdoorTemperature";
            // 
            // lblTemperatureBeforeElectricPreHeater
            // 
            this.lblTemperatureBeforeElectricPreHeater.AccessibleDescription = null;
            this.lblTemperatureBeforeElectricPreHeater.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureBeforeElectricPreHeater, "lblTemperatureBeforeElectricPreHeater");
            this.lblTemperatureBeforeElectricPreHeater.Font = null;
            this.lblTemperatureBeforeElectricPreHeater.Name = "lblTemperatureBeforeElectricPreHeater";
            // 
            // lblTemperatureAfterElectricPreHeater
            // 
            this.lblTemperatureAfterElectricPreHeater.AccessibleDescription = null;
            this.lblTemperatureAfterElectricPreHeater.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureAfterElectricPreHeater, "lblTemperatureAfterElectricPreHeater");
            this.lblTemperatureAfterElectricPreHeater.Font = null;
            this.lblTemperatureAfterElectricPreHeater.Name = "lblTemperatureAfterElectricPreHeater";
            // 
            // lblElectricPreHeaterActive
            // 
            this.lblElectricPreHeaterActive.AccessibleDescription = null;
            this.lblElectricPreHeaterActive.AccessibleName = null;
            resources.ApplyResources(this.lblElectricPreHeaterActive, "lblElectricPreHeaterActive");
            this.lblElectricPreHeaterActive.Font = null;
            this.lblElectricPreHeaterActive.Name = "lblElectricPreHeaterActive";
            // 
            // lblTemperatureBeforeGeothermalSurface
            // 
            this.lblTemperatureBeforeGeothermalSurface.AccessibleDescription = null;
            this.lblTemperatureBeforeGeothermalSurface.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureBeforeGeothermalSurface, "lblTemperatureBeforeGeothermalSurface");
            this.lblTemperatureBeforeGeothermalSurface.Font = null;
            this.lblTemperatureBeforeGeothermalSurface.Name = "lblTemperatureBeforeGeothermalSurface";
            // 
            // lblTemperatureAfterGeothermalSurface
            // 
            this.lblTemperatureAfterGeothermalSurface.AccessibleDescription = null;
            this.lblTemperatureAfterGeothermalSurface.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureAfterGeothermalSurface, "lblTemperatureAfterGeothermalSurface");
            this.lblTemperatureAfterGeothermalSurface.Font = null;
            this.lblTemperatureAfterGeothermalSurface.Name = "lblTemperatureAfterGeothermalSurface";
            // 
            // lblGeothermalSurfaceActive
            // 
            this.lblGeothermalSurfaceActive.AccessibleDescription = null;
            this.lblGeothermalSurfaceActive.AccessibleName = null;
            resources.ApplyResources(this.lblGeothermalSurfaceActive, "lblGeothermalSurfaceActive");
            this.lblGeothermalSurfaceActive.Font = null;
            this.lblGeothermalSurfaceActive.Name = "lblGeothermalSurfaceActive";
            // 
            // lblTemperatureAfterElectricAfterHeater
            // 
            this.lblTemperatureAfterElectricAfterHeater.AccessibleDescription = null;
            this.lblTemperatureAfterElectricAfterHeater.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureAfterElectricAfterHeater, "lblTemperatureAfterElectricAfterHeater");
            this.lblTemperatureAfterElectricAfterHeater.Font = null;
            this.lblTemperatureAfterElectricAfterHeater.Name = "lblTemperatureAfterElectricAfterHeater";
            // 
            // lblTemperatureBeforeElectricAfterHeater
            // 
            this.lblTemperatureBeforeElectricAfterHeater.AccessibleDescription = null;
            this.lblTemperatureBeforeElectricAfterHeater.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureBeforeElectricAfterHeater, "lblTemperatureBeforeElectricAfterHeater");
            this.lblTemperatureBeforeElectricAfterHeater.Font = null;
            this.lblTemperatureBeforeElectricAfterHeater.Name = "lblTemperatureBeforeElectricAfterHeater";
            // 
            // lblAfterHeaterWaterActive
            // 
            this.lblAfterHeaterWaterActive.AccessibleDescription = null;
            this.lblAfterHeaterWaterActive.AccessibleName = null;
            resources.ApplyResources(this.lblAfterHeaterWaterActive, "lblAfterHeaterWaterActive");
            this.lblAfterHeaterWaterActive.Font = null;
            this.lblAfterHeaterWaterActive.Name = "lblAfterHeaterWaterActive";
            // 
            // lblTemperatureAfterAfterHeaterWater
            // 
            this.lblTemperatureAfterAfterHeaterWater.AccessibleDescription = null;
            this.lblTemperatureAfterAfterHeaterWater.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureAfterAfterHeaterWater, "lblTemperatureAfterAfterHeaterWater");
            this.lblTemperatureAfterAfterHeaterWater.Font = null;
            this.lblTemperatureAfterAfterHeaterWater.Name = "lblTemperatureAfterAfterHeaterWater";
            // 
            // lblTemperatureBeforeAfterHeaterWater
            // 
            this.lblTemperatureBeforeAfterHeaterWater.AccessibleDescription = null;
            this.lblTemperatureBeforeAfterHeaterWater.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureBeforeAfterHeaterWater, "lblTemperatureBeforeAfterHeaterWater");
            this.lblTemperatureBeforeAfterHeaterWater.Font = null;
            this.lblTemperatureBeforeAfterHeaterWater.Name = "lblTemperatureBeforeAfterHeaterWater";
            // 
            // lblElectricAfterHeaterActive
            // 
            this.lblElectricAfterHeaterActive.AccessibleDescription = null;
            this.lblElectricAfterHeaterActive.AccessibleName = null;
            resources.ApplyResources(this.lblElectricAfterHeaterActive, "lblElectricAfterHeaterActive");
            this.lblElectricAfterHeaterActive.Font = null;
            this.lblElectricAfterHeaterActive.Name = "lblElectricAfterHeaterActive";
            // 
            // lblAfterHeaterWaterActiveValue
            // 
            this.lblAfterHeaterWaterActiveValue.AccessibleDescription = null;
            this.lblAfterHeaterWaterActiveValue.AccessibleName = null;
            resources.ApplyResources(this.lblAfterHeaterWaterActiveValue, "lblAfterHeaterWaterActiveValue");
            this.lblAfterHeaterWaterActiveValue.DataPoint = null;
            this.lblAfterHeaterWaterActiveValue.Font = null;
            this.lblAfterHeaterWaterActiveValue.Name = "lblAfterHeaterWaterActiveValue";
            // 
            // lblTemperatureAfterAfterHeaterWaterValue
            // 
            this.lblTemperatureAfterAfterHeaterWaterValue.AccessibleDescription = null;
            this.lblTemperatureAfterAfterHeaterWaterValue.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureAfterAfterHeaterWaterValue, "lblTemperatureAfterAfterHeaterWaterValue");
            this.lblTemperatureAfterAfterHeaterWaterValue.DataPoint = null;
            this.lblTemperatureAfterAfterHeaterWaterValue.Font = null;
            this.lblTemperatureAfterAfterHeaterWaterValue.Name = "lblTemperatureAfterAfterHeaterWaterValue";
            // 
            // lblTemperatureBeforeAfterHeaterWaterValue
            // 
            this.lblTemperatureBeforeAfterHeaterWaterValue.AccessibleDescription = null;
            this.lblTemperatureBeforeAfterHeaterWaterValue.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureBeforeAfterHeaterWaterValue, "lblTemperatureBeforeAfterHeaterWaterValue");
            this.lblTemperatureBeforeAfterHeaterWaterValue.DataPoint = null;
            this.lblTemperatureBeforeAfterHeaterWaterValue.Font = null;
            this.lblTemperatureBeforeAfterHeaterWaterValue.Name = "lblTemperatureBeforeAfterHeaterWaterValue";
            // 
            // lblElectricAfterHeaterActiveValue
            // 
            this.lblElectricAfterHeaterActiveValue.AccessibleDescription = null;
            this.lblElectricAfterHeaterActiveValue.AccessibleName = null;
            resources.ApplyResources(this.lblElectricAfterHeaterActiveValue, "lblElectricAfterHeaterActiveValue");
            this.lblElectricAfterHeaterActiveValue.DataPoint = null;
            this.lblElectricAfterHeaterActiveValue.Font = null;
            this.lblElectricAfterHeaterActiveValue.Name = "lblElectricAfterHeaterActiveValue";
            // 
            // lblTemperatureAfterElectricAfterHeaterValue
            // 
            this.lblTemperatureAfterElectricAfterHeaterValue.AccessibleDescription = null;
            this.lblTemperatureAfterElectricAfterHeaterValue.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureAfterElectricAfterHeaterValue, "lblTemperatureAfterElectricAfterHeaterValue");
            this.lblTemperatureAfterElectricAfterHeaterValue.DataPoint = null;
            this.lblTemperatureAfterElectricAfterHeaterValue.Font = null;
            this.lblTemperatureAfterElectricAfterHeaterValue.Name = "lblTemperatureAfterElectricAfterHeaterValue";
            // 
            // lblTemperatureBeforeElectricAfterHeaterValue
            // 
            this.lblTemperatureBeforeElectricAfterHeaterValue.AccessibleDescription = null;
            this.lblTemperatureBeforeElectricAfterHeaterValue.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureBeforeElectricAfterHeaterValue, "lblTemperatureBeforeElectricAfterHeaterValue");
            this.lblTemperatureBeforeElectricAfterHeaterValue.DataPoint = null;
            this.lblTemperatureBeforeElectricAfterHeaterValue.Font = null;
            this.lblTemperatureBeforeElectricAfterHeaterValue.Name = "lblTemperatureBeforeElectricAfterHeaterValue";
            // 
            // lblGeothermalSurfaceActiveValue
            // 
            this.lblGeothermalSurfaceActiveValue.AccessibleDescription = null;
            this.lblGeothermalSurfaceActiveValue.AccessibleName = null;
            resources.ApplyResources(this.lblGeothermalSurfaceActiveValue, "lblGeothermalSurfaceActiveValue");
            this.lblGeothermalSurfaceActiveValue.DataPoint = null;
            this.lblGeothermalSurfaceActiveValue.Font = null;
            this.lblGeothermalSurfaceActiveValue.Name = "lblGeothermalSurfaceActiveValue";
            // 
            // lblTemperatureAfterGeothermalSurfaceValue
            // 
            this.lblTemperatureAfterGeothermalSurfaceValue.AccessibleDescription = null;
            this.lblTemperatureAfterGeothermalSurfaceValue.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureAfterGeothermalSurfaceValue, "lblTemperatureAfterGeothermalSurfaceValue");
            this.lblTemperatureAfterGeothermalSurfaceValue.DataPoint = null;
            this.lblTemperatureAfterGeothermalSurfaceValue.Font = null;
            this.lblTemperatureAfterGeothermalSurfaceValue.Name = "lblTemperatureAfterGeothermalSurfaceValue";
            // 
            // lblTemperatureBeforeGeothermalSurfaceValue
            // 
            this.lblTemperatureBeforeGeothermalSurfaceValue.AccessibleDescription = null;
            this.lblTemperatureBeforeGeothermalSurfaceValue.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureBeforeGeothermalSurfaceValue, "lblTemperatureBeforeGeothermalSurfaceValue");
            this.lblTemperatureBeforeGeothermalSurfaceValue.DataPoint = null;
            this.lblTemperatureBeforeGeothermalSurfaceValue.Font = null;
            this.lblTemperatureBeforeGeothermalSurfaceValue.Name = "lblTemperatureBeforeGeothermalSurfaceValue";
            // 
            // lblElectricPreHeaterActiveValue
            // 
            this.lblElectricPreHeaterActiveValue.AccessibleDescription = null;
            this.lblElectricPreHeaterActiveValue.AccessibleName = null;
            resources.ApplyResources(this.lblElectricPreHeaterActiveValue, "lblElectricPreHeaterActiveValue");
            this.lblElectricPreHeaterActiveValue.DataPoint = null;
            this.lblElectricPreHeaterActiveValue.Font = null;
            this.lblElectricPreHeaterActiveValue.Name = "lblElectricPreHeaterActiveValue";
            // 
            // lblTemperatureAfterElectricPreHeaterValue
            // 
            this.lblTemperatureAfterElectricPreHeaterValue.AccessibleDescription = null;
            this.lblTemperatureAfterElectricPreHeaterValue.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureAfterElectricPreHeaterValue, "lblTemperatureAfterElectricPreHeaterValue");
            this.lblTemperatureAfterElectricPreHeaterValue.DataPoint = null;
            this.lblTemperatureAfterElectricPreHeaterValue.Font = null;
            this.lblTemperatureAfterElectricPreHeaterValue.Name = "lblTemperatureAfterElectricPreHeaterValue";
            // 
            // lblTemperatureBeforeElectricPreHeaterValue
            // 
            this.lblTemperatureBeforeElectricPreHeaterValue.AccessibleDescription = null;
            this.lblTemperatureBeforeElectricPreHeaterValue.AccessibleName = null;
            resources.ApplyResources(this.lblTemperatureBeforeElectricPreHeaterValue, "lblTemperatureBeforeElectricPreHeaterValue");
            this.lblTemperatureBeforeElectricPreHeaterValue.DataPoint = null;
            this.lblTemperatureBeforeElectricPreHeaterValue.Font = null;
            this.lblTemperatureBeforeElectricPreHeaterValue.Name = "lblTemperatureBeforeElectricPreHeaterValue";
            // 
            // lblApparentThermalEfficiencyValue
            // 
            this.lblApparentThermalEfficiencyValue.AccessibleDescription = null;
            this.lblApparentThermalEfficiencyValue.AccessibleName = null;
            resources.ApplyResources(this.lblApparentThermalEfficiencyValue, "lblApparentThermalEfficiencyValue");
            this.lblApparentThermalEfficiencyValue.DataPoint = null;
            this.lblApparentThermalEfficiencyValue.Font = null;
            this.lblApparentThermalEfficiencyValue.Name = "lblApparentThermalEfficiencyValue";
            // 
            // lblRelatibeHumidityValue
            // 
            this.lblRelatibeHumidityValue.AccessibleDescription = null;
            this.lblRelatibeHumidityValue.AccessibleName = null;
            resources.ApplyResources(this.lblRelatibeHumidityValue, "lblRelatibeHumidityValue");
            this.lblRelatibeHumidityValue.DataPoint = null;
            this.lblRelatibeHumidityValue.Font = null;
            this.lblRelatibeHumidityValue.Name = "lblRelatibeHumidityValue";
            // 
            // lblRoomTemperatureValue
            // 
            this.lblRoomTemperatureValue.AccessibleDescription = null;
            this.lblRoomTemperatureValue.AccessibleName = null;
            resources.ApplyResources(this.lblRoomTemperatureValue, "lblRoomTemperatureValue");
            this.lblRoomTemperatureValue.DataPoint = null;
            this.lblRoomTemperatureValue.Font = null;
            this.lblRoomTemperatureValue.Name = "lblRoomTemperatureValue";
            // 
            // lblExhaustAirTemperatureValue
            // 
            this.lblExhaustAirTemperatureValue.AccessibleDescription = null;
            this.lblExhaustAirTemperatureValue.AccessibleName = null;
            resources.ApplyResources(this.lblExhaustAirTemperatureValue, "lblExhaustAirTemperatureValue");
            this.lblExhaustAirTemperatureValue.DataPoint = null;
            this.lblExhaustAirTemperatureValue.Font = null;
            this.lblExhaustAirTemperatureValue.Name = "lblExhaustAirTemperatureValue";
            // 
            // lblExtractAirTemperatureValue
            // 
            this.lblExtractAirTemperatureValue.AccessibleDescription = null;
            this.lblExtractAirTemperatureValue.AccessibleName = null;
            resources.ApplyResources(this.lblExtractAirTemperatureValue, "lblExtractAirTemperatureValue");
            this.lblExtractAirTemperatureValue.DataPoint = null;
            this.lblExtractAirTemperatureValue.Font = null;
            this.lblExtractAirTemperatureValue.Name = "lblExtractAirTemperatureValue";
            // 
            // lblSupplyTemperatureValue
            // 
            this.lblSupplyTemperatureValue.AccessibleDescription = null;
            this.lblSupplyTemperatureValue.AccessibleName = null;
            resources.ApplyResources(this.lblSupplyTemperatureValue, "lblSupplyTemperatureValue");
            this.lblSupplyTemperatureValue.DataPoint = null;
            this.lblSupplyTemperatureValue.Font = null;
            this.lblSupplyTemperatureValue.Name = "lblSupplyTemperatureValue";
            // 
            // lblOutdoorTemperatureValue
            // 
            this.lblOutdoorTemperatureValue.AccessibleDescription = null;
            this.lblOutdoorTemperatureValue.AccessibleName = null;
            resources.ApplyResources(this.lblOutdoorTemperatureValue, "lblOutdoorTemperatureValue");
            this.lblOutdoorTemperatureValue.DataPoint = null;
            this.lblOutdoorTemperatureValue.Font = null;
            this.lblOutdoorTemperatureValue.Name = "lblOutdoorTemperatureValue";
            // 
            // TemperaturesAndThermalEfficiencyControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.lblAfterHeaterWaterActiveValue);
            this.Controls.Add(this.lblTemperatureAfterAfterHeaterWaterValue);
            this.Controls.Add(this.lblTemperatureBeforeAfterHeaterWaterValue);
            this.Controls.Add(this.lblElectricAfterHeaterActiveValue);
            this.Controls.Add(this.lblTemperatureAfterElectricAfterHeaterValue);
            this.Controls.Add(this.lblTemperatureBeforeElectricAfterHeaterValue);
            this.Controls.Add(this.lblGeothermalSurfaceActiveValue);
            this.Controls.Add(this.lblTemperatureAfterGeothermalSurfaceValue);
            this.Controls.Add(this.lblTemperatureBeforeGeothermalSurfaceValue);
            this.Controls.Add(this.lblElectricPreHeaterActiveValue);
            this.Controls.Add(this.lblTemperatureAfterElectricPreHeaterValue);
            this.Controls.Add(this.lblTemperatureBeforeElectricPreHeaterValue);
            this.Controls.Add(this.lblElectricAfterHeaterActive);
            this.Controls.Add(this.lblTemperatureBeforeAfterHeaterWater);
            this.Controls.Add(this.lblTemperatureAfterAfterHeaterWater);
            this.Controls.Add(this.lblAfterHeaterWaterActive);
            this.Controls.Add(this.lblTemperatureBeforeElectricAfterHeater);
            this.Controls.Add(this.lblTemperatureAfterElectricAfterHeater);
            this.Controls.Add(this.lblGeothermalSurfaceActive);
            this.Controls.Add(this.lblTemperatureAfterGeothermalSurface);
            this.Controls.Add(this.lblTemperatureBeforeGeothermalSurface);
            this.Controls.Add(this.lblElectricPreHeaterActive);
            this.Controls.Add(this.lblTemperatureAfterElectricPreHeater);
            this.Controls.Add(this.lblTemperatureBeforeElectricPreHeater);
            this.Controls.Add(this.lblApparentThermalEfficiencyValue);
            this.Controls.Add(this.lblRelatibeHumidityValue);
            this.Controls.Add(this.lblRoomTemperatureValue);
            this.Controls.Add(this.lblExhaustAirTemperatureValue);
            this.Controls.Add(this.lblExtractAirTemperatureValue);
            this.Controls.Add(this.lblSupplyTemperatureValue);
            this.Controls.Add(this.lblOutdoorTemperatureValue);
            this.Controls.Add(this.lblApparentThermalEfficiency);
            this.Controls.Add(this.lblRelatibeHumidity);
            this.Controls.Add(this.lblRoomTemperature);
            this.Controls.Add(this.lblExhaustAirTemperature);
            this.Controls.Add(this.lblExtractAirTemperature);
            this.Controls.Add(this.lblSupplyTemperature);
            this.Controls.Add(this.lblOutdoorTemperature);
            this.Font = null;
            this.Name = "TemperaturesAndThermalEfficiencyControl";
            this.Load += new System.EventHandler(this.TemperaturesAndThermalEfficiencyControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
