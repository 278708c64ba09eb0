namespace AzureExplorer.Properties {
    
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// Mono writes a setting that was never read, or that still holds its default, as empty
        /// text, which reads back as "" or DateTime.MinValue. Assigning every value first makes
        /// each one serialize with its real value.
        /// </summary>
        public override void Save() {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
