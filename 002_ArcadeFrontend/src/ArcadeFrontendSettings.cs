using System.Configuration;

namespace ArcadeFrontend
{
    /// <summary>
    /// The frontend's user settings: the background image, relative to the exe's folder.
    /// </summary>
    public class ArcadeFrontendSettings : ApplicationSettingsBase
    {
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string BackgroundImage
        {
            get { return (string)this["BackgroundImage"]; }
            set { this["BackgroundImage"] = value; }
        }
    }
}
