/*
 * Builds the status strip from a fixed set of StatusIconControl entries in a flow panel and keeps
 * their visibility in step with live data points of the current device. On Load each handler is
 * subscribed to its data point's ValueChanged event and then called once by hand, so the strip
 * matches the present values before any change arrives. Every handler ignores its arguments,
 * re-reads the value from DeviceMgr.Current and sets one Show property, which only toggles Visible
 * on the matching icons. Tooltips are assigned once during Load.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.Driver.Data;

using Dorrevia.HRV.Resources;
using Dorrevia.HRV.Resources.strings;

using Dorrevia.HRV.PCTool;

namespace Dorrevia.HRV.PCToolUI.Status {
    using Status = Dorrevia.HRV.Resources.strings.Status;

    public class StatusIconsControl : UserControl {
        private IContainer        components;
        private FlowLayoutPanel   flowLayoutPanel1;
        /// <summary>
        /// Shown whenever the alarm icon is hidden; see ShowAlarm.
        /// </summary>
        private StatusIconControl iconStatusOK;
        private StatusIconControl iconModeDemand;
        private StatusIconControl iconModeProgram;
        private StatusIconControl iconModeManual;
        private StatusIconControl iconAfterheater;
        private StatusIconControl iconGeothermalSurface;
        private StatusIconControl iconBoost;
        private StatusIconControl iconBypass;
        private StatusIconControl iconDefrost;
        private StatusIconControl iconAlarm;
        private StatusIconControl iconElectricPreHeater;
        private StatusIconControl iconAway;
        private StatusIconControl iconCookingHood;
        private StatusIconControl iconHumidityAlarm;

        public StatusIconsControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Reads DeviceMgr.Current throughout, so a device must be current when the control loads.
        /// </summary>
        private void StatusIconsControl_Load(object sender, EventArgs e) {
            this.Font = GDI.FONT_SMALL_TEXT;
            // Suspending the flow panel lets the many visibility changes below be arranged
            // together at ResumeLayout instead of after each one.
            flowLayoutPanel1.SuspendLayout();
            DeviceMgr.Current.SystemStatus.AlarmActive.ValueChanged       += AlarmActive_ValueChanged;
            // The manual call with validChanged false applies the current value; without it the
            // icon keeps its designer state until the device next reports a change.
            AlarmActive_ValueChanged(DeviceMgr.Current.SystemStatus.AlarmActive, false);

            DeviceMgr.Current.SystemStatus.RunMode.ValueChanged       += RunMode_ValueChanged;
            RunMode_ValueChanged(DeviceMgr.Current.SystemStatus.RunMode, false);

            DeviceMgr.Current.SystemStatus.DefrostActive.ValueChanged     += DefrostActive_ValueChanged;
            DefrostActive_ValueChanged(DeviceMgr.Current.SystemStatus.DefrostActive, false);

            DeviceMgr.Current.SystemStatus.CookingHoodActive.ValueChanged     += CookingHoodActive_ValueChanged;
            CookingHoodActive_ValueChanged(DeviceMgr.Current.SystemStatus.CookingHoodActive, false);

            DeviceMgr.Current.SystemStatus.AwayPeriodActive.ValueChanged  += AwayPeriodActive_ValueChanged;
            AwayPeriodActive_ValueChanged(DeviceMgr.Current.SystemStatus.AwayPeriodActive, false);

            DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.ValueChanged += GeothermalSurface_ValueChanged;
            GeothermalSurface_ValueChanged(DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus, false);

            DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.ValueChanged += ElectricPreheater_ValueChanged;
            ElectricPreheater_ValueChanged(DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus, false);

            DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.ValueChanged += Afterheater_ValueChanged;
            // Both afterheater data points share one handler that reads both values, so the single
            // manual call below covers the two sources.
            DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.ValueChanged    += Afterheater_ValueChanged;
            Afterheater_ValueChanged(DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus, false);

            DeviceMgr.Current.SystemSettings.BoostStatus.ValueChanged             += BoostStatus_ValueChanged;
            BoostStatus_ValueChanged(DeviceMgr.Current.SystemSettings.BoostStatus, false);

            DeviceMgr.Current.SystemSettings.BypassStatus.ValueChanged            += BypassStatus_ValueChanged;
            BypassStatus_ValueChanged(DeviceMgr.Current.SystemSettings.BypassStatus, false);

            // The alarm tooltip is chosen once, here, from the product-version flag and the
            // CcConnected value; no handler is subscribed to CcConnected.
            if (DeviceMgr.Current.DeviceInfo.IsProductVersion514 && DeviceMgr.Current.SystemStatus.CcConnected.Value == YesNoStatus.Yes) {
                iconAlarm.SetToolTip(Status.Status_AlarmIconCCToolTip);
            } else {
                iconAlarm.SetToolTip(Status.Status_AlarmIconToolTip);
            }

            DeviceMgr.Current.SystemStatus.HumidityAlarm.ValueChanged += HumidityAlarm_ValueChanged;
            HumidityAlarm_ValueChanged(DeviceMgr.Current.SystemStatus.HumidityAlarm, false);

            // The remaining tooltips are fixed; the three run-mode icons share one text.
            iconStatusOK.SetToolTip(Status.Status_RunningIconToolTip);
            iconModeDemand.SetToolTip(Status.Status_RunModeToolTip);
            iconModeManual.SetToolTip(Status.Status_RunModeToolTip);
            iconModeProgram.SetToolTip(Status.Status_RunModeToolTip);
            iconBoost.SetToolTip(Status.Status_BoostIconToolTip);
            iconBypass.SetToolTip(Status.Status_BypassIconToolTip);
            iconDefrost.SetToolTip(Status.Status_DefrostIconToolTip);
            iconAway.SetToolTip(Status.Status_AwayIconToolTip);
            iconGeothermalSurface.SetToolTip(Status.Status_PreheatingIconToolTip);
            iconElectricPreHeater.SetToolTip(Status.Status_ElectricPreHeaterToolTip);
            iconAfterheater.SetToolTip(Status.Status_AfterHeaterToolTip);
            iconCookingHood.SetToolTip(Status.Status_CookingHoodIconToolTip);
            iconHumidityAlarm.SetToolTip(Status.Status_HumidityAlarmToolTip);    

            // Ends the suspension without forcing an immediate layout pass.
            flowLayoutPanel1.ResumeLayout(false);

      }

      /// <summary>
      /// Only Yes shows the icon; any other value hides it.
      /// </summary>
      void HumidityAlarm_ValueChanged(IDataPoint dataPoint, bool validChanged) {
         ShowHumidityAlarm = DeviceMgr.Current.SystemStatus.HumidityAlarm.Value == YesNoStatus.Yes;
      }

      /// <summary>
      /// True only when the control is sited in a designer whose DesignMode is set.
      /// </summary>
      private bool InDesignMode {
         get { return this.Site != null && this.Site.DesignMode; }
      }

      void Afterheater_ValueChanged(IDataPoint dataPoint, bool validChanged) {
            // Either afterheater heating is enough: electric Heating with water in any state shows
            // the icon, and both not Heating hides it.
            if ((DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.Value == HeatingSurfaceStatus.MountedActive) ||
                 (DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.Value == HeatingSurfaceStatus.MountedActive)) {
                ShowAfterheater = true;
            } else {
                ShowAfterheater = false;
            }
        }

        void ElectricPreheater_ValueChanged(IDataPoint dataPoint, bool validChanged) {
            ShowElectricPreHeater = (DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.Value == HeatingSurfaceStatus.MountedActive);
        }

        void GeothermalSurface_ValueChanged(Driver.DataPoint.IDataPoint dataPoint, bool validChanged) {
            ShowGeoPreheat = (DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.Value == HeatingSurfaceStatus.MountedActive);
        }

        void AwayPeriodActive_ValueChanged(IDataPoint dataPoint, bool validChanged) {
            ShowAway = (DeviceMgr.Current.SystemStatus.AwayPeriodActive.Value == YesNoStatus.Yes);
            // With the version flag set and a CC connected, the away icon stays hidden whatever
            // the away value, so ShowAway may be set true and then false in one call.
            if (DeviceMgr.Current.DeviceInfo.IsProductVersion514 && DeviceMgr.Current.SystemStatus.CcConnected.Value == YesNoStatus.Yes) {
                ShowAway = false;
            }
        }

        void DefrostActive_ValueChanged(IDataPoint dataPoint, bool validChanged) {
            ShowDefrost = (DeviceMgr.Current.SystemStatus.DefrostActive.Value == YesNoStatus.Yes);
        }

        void CookingHoodActive_ValueChanged(IDataPoint dataPoint, bool validChanged) {
            ShowCookingHood = (DeviceMgr.Current.SystemStatus.CookingHoodActive.Value == YesNoStatus.Yes);
        }

        /// <summary>
        /// Bypass and boost are read from SystemSettings rather than SystemStatus and compare
        /// against On, not Yes.
        /// </summary>
        void BypassStatus_ValueChanged(IDataPoint dataPoint, bool validChanged) {
            ShowBypass = (DeviceMgr.Current.SystemSettings.BypassStatus.Value == OnOffStatus.On);
        }

        void BoostStatus_ValueChanged(IDataPoint dataPoint, bool validChanged) {
            ShowBoost = (DeviceMgr.Current.SystemSettings.BoostStatus.Value == OnOffStatus.On);
            // Same override as for the away icon: with the version flag and a connected CC, the
            // boost icon stays hidden even when boost is On.
            if (DeviceMgr.Current.DeviceInfo.IsProductVersion514 && DeviceMgr.Current.SystemStatus.CcConnected.Value == YesNoStatus.Yes ) {
                ShowBoost = false;
            }
        }

        /// <summary>
        /// Passes the enum straight through; the ShowRunMode setter turns any value other than
        /// Demand, Manual or Program into all three mode icons hidden.
        /// </summary>
        void RunMode_ValueChanged(IDataPoint dataPoint, bool validChanged) {
           ShowRunMode = DeviceMgr.Current.SystemStatus.RunMode.Value;
        }

        void AlarmActive_ValueChanged(IDataPoint dataPoint, bool validChanged) {
            ShowAlarm = DeviceMgr.Current.SystemStatus.AlarmActive.Value == YesNoStatus.Yes;
        }

        /// <summary>
        /// Keeps the OK and alarm icons opposite each other: true shows the alarm and hides OK,
        /// false does the reverse, so exactly one of the two is requested visible.
        /// </summary>
        public bool ShowAlarm {
            get { return iconAlarm.Visible; }
            set {
                iconAlarm.Visible = value;
                iconStatusOK.Visible = !value;
            }
        }

        /// <summary>
        /// Like the other Show getters, returns Control.Visible, which reads false while the strip
        /// itself is not shown, so it tells what is on screen rather than the last value set.
        /// </summary>
        public bool ShowAway {
            get { return iconAway.Visible; }
            set { iconAway.Visible = value; }
        }

        public bool ShowBoost {
            get { return iconBoost.Visible; }
            set { iconBoost.Visible = value; }
        }

        public bool ShowDefrost {
            get { return iconDefrost.Visible; }
            set { iconDefrost.Visible = value; }
        }

        public bool ShowCookingHood {
            get { return iconCookingHood.Visible; }
            set { iconCookingHood.Visible = value; }
        }

        public bool ShowBypass {
            get { return iconBypass.Visible; }
            set { iconBypass.Visible = value; }
        }

        public bool ShowGeoPreheat {
            get { return iconGeothermalSurface.Visible; }
            set { iconGeothermalSurface.Visible = value; }
        }

        public bool ShowElectricPreHeater {
            get { return iconElectricPreHeater.Visible; }
            set { iconElectricPreHeater.Visible = value; }
        }

        public bool ShowAfterheater {
            get { return iconAfterheater.Visible; }
            set { iconAfterheater.Visible = value; }
        }

        /// <summary>
        /// After the setter at most one mode icon is visible. The getter checks Demand, Manual and
        /// Program in that order and returns Unknown when none is shown. For example, setting
        /// Manual shows only iconModeManual and reads back as Manual, while setting Unknown hides
        /// all three and reads back as Unknown.
        /// </summary>
        public RunMode ShowRunMode {
            get {
                if      (iconModeDemand.Visible)  return RunMode.Demand;
                else if (iconModeManual.Visible)  return RunMode.Manual;
                else if (iconModeProgram.Visible) return RunMode.Program;
                else                              return RunMode.Unknown;
            }
            set {
                switch (value) {
                    case RunMode.Demand:
                        iconModeDemand.Visible  = true;
                        iconModeManual.Visible  = false;
                        iconModeProgram.Visible = false;
                        break;
                    case RunMode.Manual:
                        iconModeDemand.Visible  = false;
                        iconModeManual.Visible  = true;
                        iconModeProgram.Visible = false;
                        break;
                    case RunMode.Program:
                        iconModeDemand.Visible  = false;
                        iconModeManual.Visible  = false;
                        iconModeProgram.Visible = true;
                        break;
                    default:
                        iconModeDemand.Visible  = false;
                        iconModeManual.Visible  = false;
                        iconModeProgram.Visible = false;
                        break;
                }
            }
        }

        public bool ShowHumidityAlarm {
            get { return iconHumidityAlarm.Visible; }
            set { iconHumidityAlarm.Visible = value; }
        }

        /// <summary>
        /// base.Dispose also disposes the child controls held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) {
                DeviceMgr.Current.SystemStatus.AlarmActive.ValueChanged -= AlarmActive_ValueChanged;
                DeviceMgr.Current.SystemStatus.RunMode.ValueChanged -= RunMode_ValueChanged;
                DeviceMgr.Current.SystemStatus.DefrostActive.ValueChanged -= DefrostActive_ValueChanged;
                DeviceMgr.Current.SystemStatus.CookingHoodActive.ValueChanged -= CookingHoodActive_ValueChanged;
                DeviceMgr.Current.SystemStatus.AwayPeriodActive.ValueChanged -= AwayPeriodActive_ValueChanged;
                DeviceMgr.Current.SystemStatus.GeothermalSurfaceStatus.ValueChanged -= GeothermalSurface_ValueChanged;
                DeviceMgr.Current.SystemStatus.ElectricPreheaterStatus.ValueChanged -= ElectricPreheater_ValueChanged;
                DeviceMgr.Current.SystemStatus.ElectricAfterheaterStatus.ValueChanged -= Afterheater_ValueChanged;
                DeviceMgr.Current.SystemStatus.WaterAfterheaterStatus.ValueChanged -= Afterheater_ValueChanged;
                DeviceMgr.Current.SystemSettings.BoostStatus.ValueChanged -= BoostStatus_ValueChanged;
                DeviceMgr.Current.SystemSettings.BypassStatus.ValueChanged -= BypassStatus_ValueChanged;
                DeviceMgr.Current.SystemStatus.HumidityAlarm.ValueChanged -= HumidityAlarm_ValueChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of Controls.Add fixes the order of the icons in the flow panel, and hidden
        /// icons take no space, so the visible ones close up. Position, size and text of each icon
        /// come from the resource file through ApplyResources.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StatusIconsControl));
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.iconStatusOK = new StatusIconControl();
            this.iconAlarm = new StatusIconControl();
            this.iconModeManual = new StatusIconControl();
            this.iconModeDemand = new StatusIconControl();
            this.iconModeProgram = new StatusIconControl();
            this.iconBoost = new StatusIconControl();
            this.iconBypass = new StatusIconControl();
            this.iconDefrost = new StatusIconControl();
            this.iconAway = new StatusIconControl();
            this.iconGeothermalSurface = new StatusIconControl();
            this.iconElectricPreHeater = new StatusIconControl();
            this.iconAfterheater = new StatusIconControl();
            this.iconCookingHood = new StatusIconControl();
            this.iconHumidityAlarm = new StatusIconControl();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.iconStatusOK);
            this.flowLayoutPanel1.Controls.Add(this.iconAlarm);
            this.flowLayoutPanel1.Controls.Add(this.iconModeManual);
            this.flowLayoutPanel1.Controls.Add(this.iconModeDemand);
            this.flowLayoutPanel1.Controls.Add(this.iconModeProgram);
            this.flowLayoutPanel1.Controls.Add(this.iconBoost);
            this.flowLayoutPanel1.Controls.Add(this.iconBypass);
            this.flowLayoutPanel1.Controls.Add(this.iconDefrost);
            this.flowLayoutPanel1.Controls.Add(this.iconAway);
            this.flowLayoutPanel1.Controls.Add(this.iconGeothermalSurface);
            this.flowLayoutPanel1.Controls.Add(this.iconElectricPreHeater);
            this.flowLayoutPanel1.Controls.Add(this.iconAfterheater);
            this.flowLayoutPanel1.Controls.Add(this.iconCookingHood);
            this.flowLayoutPanel1.Controls.Add(this.iconHumidityAlarm);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // iconStatusOK
            // 
            this.iconStatusOK.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconStatusOK, "iconStatusOK");
            this.iconStatusOK.IconImage = HRVImages.SystemOK;
            this.iconStatusOK.Name = "iconStatusOK";
            this.iconStatusOK.TabStop = false;
            // 
            // iconAlarm
            // 
            this.iconAlarm.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconAlarm, "iconAlarm");
            this.iconAlarm.IconImage = HRVImages.StatusAlarm;
            this.iconAlarm.Name = "iconAlarm";
            this.iconAlarm.TabStop = false;
            // 
            // iconModeManual
            // 
            this.iconModeManual.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconModeManual, "iconModeManual");
            this.iconModeManual.IconImage = HRVImages.RunModeManual;
            this.iconModeManual.Name = "iconModeManual";
            this.iconModeManual.TabStop = false;
            // 
            // iconModeDemand
            // 
            this.iconModeDemand.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconModeDemand, "iconModeDemand");
            this.iconModeDemand.IconImage = HRVImages.RunModeDemand;
            this.iconModeDemand.Name = "iconModeDemand";
            this.iconModeDemand.TabStop = false;
            // 
            // iconModeProgram
            // 
            this.iconModeProgram.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconModeProgram, "iconModeProgram");
            this.iconModeProgram.IconImage = HRVImages.RunModeProgram;
            this.iconModeProgram.Name = "iconModeProgram";
            this.iconModeProgram.TabStop = false;
            // 
            // iconBoost
            // 
            this.iconBoost.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconBoost, "iconBoost");
            this.iconBoost.IconImage = HRVImages.StatusBoost;
            this.iconBoost.Name = "iconBoost";
            this.iconBoost.TabStop = false;
            // 
            // iconBypass
            // 
            this.iconBypass.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconBypass, "iconBypass");
            this.iconBypass.IconImage = HRVImages.StatusBypass;
            this.iconBypass.Name = "iconBypass";
            this.iconBypass.TabStop = false;
            // 
            // iconDefrost
            // 
            this.iconDefrost.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconDefrost, "iconDefrost");
            this.iconDefrost.IconImage = HRVImages.StatusDefrost;
            this.iconDefrost.Name = "iconDefrost";
            this.iconDefrost.TabStop = false;
            // 
            // iconAway
            // 
            this.iconAway.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconAway, "iconAway");
            this.iconAway.IconImage = HRVImages.StatusAway;
            this.iconAway.Name = "iconAway";
            this.iconAway.TabStop = false;
            // 
            // iconGeothermalSurface
            // 
            this.iconGeothermalSurface.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconGeothermalSurface, "iconGeothermalSurface");
            this.iconGeothermalSurface.IconImage = HRVImages.StatusGeoPreheat;
            this.iconGeothermalSurface.Name = "iconGeothermalSurface";
            this.iconGeothermalSurface.TabStop = false;
            // 
            // iconElectricPreHeater
            // 
            this.iconElectricPreHeater.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconElectricPreHeater, "iconElectricPreHeater");
            this.iconElectricPreHeater.IconImage = HRVImages.StatusElectricPreHeater;
            this.iconElectricPreHeater.Name = "iconElectricPreHeater";
            this.iconElectricPreHeater.TabStop = false;
            // 
            // iconAfterheater
            // 
            this.iconAfterheater.BackColor = Color.Transparent;
            resources.ApplyResources(this.iconAfterheater, "iconAfterheater");
            this.iconAfterheater.IconImage = HRVImages.StatusAfterHeater;
            this.iconAfterheater.Name = "iconAfterheater";
            this.iconAfterheater.TabStop = false;
            // 
            // iconCookingHood
            // 
            this.iconCookingHood.BackColor = Color.Transparent;
            this.iconCookingHood.IconImage = HRVImages.StatusCookingHood;
            resources.ApplyResources(this.iconCookingHood, "iconCookingHood");
            this.iconCookingHood.Name = "iconCookingHood";
            // 
            // iconHumidityAlarm
            // 
            this.iconHumidityAlarm.BackColor = Color.Transparent;
            this.iconHumidityAlarm.IconImage = HRVImages.StatusHumudityAlarm;
            resources.ApplyResources(this.iconHumidityAlarm, "iconHumidityAlarm");
            this.iconHumidityAlarm.Name = "iconHumidityAlarm";
            // 
            // StatusIconsControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "StatusIconsControl";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.StatusIconsControl_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
