namespace Dorrevia.HRV.PCToolUI.Properties {
    
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsLoaded event is raised after the setting values are loaded.
    internal sealed partial class Settings {
        
        protected override void OnSettingsLoaded(object sender, global::System.Configuration.SettingsLoadedEventArgs e) {
            base.OnSettingsLoaded(sender, e);
            // Each stored company record ends with a tab, but Mono trims the loaded value, which
            // would glue the next record onto the last one; the tab is put back.
            if ((Companies.Length > 0) && !Companies.EndsWith("\t")) {
                Companies += "\t";
            }
        }
    }
}
