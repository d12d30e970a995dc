/*
 * Picks the control that edits an enum command from the user's feature settings: the menu control
 * when the setting is MENU, the button control for any other value.
 */
namespace EllaVan.Features.UserControls
{
    using DorraVia.Drasavan.Features;

    public static class UserControlCommandEnumFactory
    {
        public static UserControlCommandEnum Get(FeatureContext FeatureContext,CommandEnum Feature)
        {
            if (FeatureContext.UserSettingsManager.FeatureSettings.UserControlCommandEnumType == UserControlCommandEnumType.MENU)
            {
                return new UserControlCommandEnumMenu(FeatureContext,Feature);
            }
            else
            {
                return new UserControlCommandEnumButtons(FeatureContext, Feature);
            }
        }


    }
}
