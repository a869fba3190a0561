using System.Configuration;

namespace EvvaVia.Properties
{
    /// <summary>
    /// The user's saved settings: the automatic options of the material dialog, both on by
    /// default.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The average stress is calculated from the concrete strength.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsAutoAveStress
        {
            get { return (bool)this["IsAutoAveStress"]; }
            set { this["IsAutoAveStress"] = value; }
        }

        /// <summary>
        /// Beta1 is calculated from the concrete strength.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsAutoBeta1
        {
            get { return (bool)this["IsAutoBeta1"]; }
            set { this["IsAutoBeta1"] = value; }
        }
    }
}
