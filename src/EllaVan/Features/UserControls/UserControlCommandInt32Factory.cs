/*
 * Chooses the editor for an integer command from the user's settings: a track bar when the setting
 * is SLIDER, a numeric up/down control for any other value, the default included.
 */
namespace EllaVan.Features.UserControls
{
    using DorraVia.Drasavan.Features;
    public static class UserControlCommandInt32Factory
    {
        public static UserControlCommandInt32 Get(FeatureContext FeatureContext, CommandInt32 Feature)
        {
            if (FeatureContext.UserSettingsManager.FeatureSettings.UserControlCommandInt32Type == UserControlCommandInt32Type.SLIDER)
            {
                return new UserControlCommandInt32TrackBar(FeatureContext,Feature);
            }
            else
            {
                return new UserControlCommandInt32NumUpDown(FeatureContext, Feature); 
            }

        }


    }
}
