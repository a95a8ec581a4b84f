/*
 * Android service that receives Firebase instance-ID token refresh events and hands the current
 * registration token to a push-notification helper.
 */
using Android.App;
using CylaVo.Helpers;
using Firebase.Iid;

namespace CylaVo.Droid
{
    [Android.Runtime.Preserve(AllMembers = true)]
    [Service(Exported = true)]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]

    public class FcmInstanceService : FirebaseInstanceIdService
    {
        public PushNotificationHelper _notification;

        public FcmInstanceService()
        {
            _notification = new PushNotificationHelper();
        }

        public override void OnTokenRefresh()
        {
            var token = FirebaseInstanceId.Instance.Token;

            // The helper is built in the constructor, so it exists before the system calls
            // OnTokenRefresh.
            _notification.OnTokenGeneration(token);
        }
    }
}
