/*
 * Saves a newly generated push token to settings for later logins.
 */
namespace CylaVo.Helpers
{
    public class PushNotificationHelper
    {
        public void OnTokenGeneration(string token)
        {
            SettingsKeys.TokenPush = token;
        }
    }
}
