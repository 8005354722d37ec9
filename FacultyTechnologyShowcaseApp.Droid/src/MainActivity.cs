/*
 * Hosts a JavaScript-enabled WebView and uses beacon monitoring to send notifications about
 * sessions. Entering one of three monitored beacon regions downloads the session JSON, finds the
 * session for the region's major value, and sends a welcome notification linking to that session's
 * page. Leaving a region sends a notification linking to the session's survey. Each notification
 * saves its link under the "redirect_url" preference and reopens this activity with an extra. On
 * that launch the activity loads the saved link, sends no further notifications, and exits on Back
 * instead of going back through web history.
 */
using System;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using EstimoteSdk;
using Java.Lang;
using Java.Util.Concurrent;
using FacultyTechnologyShowcaseApp;
using System.Net;
using Android.Preferences;
using System.Net.Http;
using Android.Webkit;

namespace FacultyTechnologyShowcaseApp.Droid
{
    [Activity(Label = "FTS", MainLauncher = true, Icon = "@drawable/icon", Theme = "@android:style/Theme.Black.NoTitleBar")]

    public class MainActivity : Activity, BeaconManager.IServiceReadyCallback
    {
        private const string regionId = "myEstimoteBeacon";

        private BeaconManager _beaconManager;
        private Region _region1, _region2, _region3;
        private NotificationManager _notificationManager;

        private WebView mWebView; 

        /// <summary>
        /// Holds "no" or "yes" and is compared as a string in OnKeyDown; "yes" is set only in
        /// OnCreate when the launch intent carries extras.
        /// </summary>
        private string ShouldAppClose = "no";


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            //Set out main screen to the app
            SetContentView(Resource.Layout.Main);

            mWebView = FindViewById<WebView>(Resource.Id.webView);
            mWebView.Settings.JavaScriptEnabled = true;

            // SendNotification puts a "redirect_link" extra on its intent, so a launch from a
            // tapped notification takes this branch; a plain launcher start has no extras and
            // loads the home URL.
            if (Intent.Extras != null) //DO NOT FUCKING DELETE THIS LIKE I DID!!!!!
            {
                this.ShouldAppClose = "yes";

                // The URL comes from shared preferences, not from the intent's extra; if the key
                // was never saved, GetFromSharedPrefs falls back to AppConstants.URL.
                var notLink = GetFromSharedPrefs("redirect_url");

                System.Console.WriteLine("The notification link is : " + notLink);

                mWebView.LoadUrl(notLink);
            }
            else
            {
                mWebView.LoadUrl(AppConstants.URL);
            }


            // Without a custom client, link taps could leave the app for an external browser;
            // WebClient keeps every navigation in this WebView.
            WebViewClient webClient = new WebClient();

            mWebView.SetWebViewClient(webClient);


            // Configure beacon manager
            _beaconManager = new BeaconManager(this);

            // As soon as beacon manager is ready, start monitoring
            _beaconManager.Connect(this);

            // TimeUnit turns one second into 1000 ms for the background scan period, with 0 passed
            // as the second argument.
            _beaconManager.SetBackgroundScanPeriod(TimeUnit.Seconds.ToMillis(1), 0);

            _notificationManager = GetSystemService(NotificationService) as NotificationManager;

            // Downloads a fresh session list on every entry and matches the session on the
            // region's major value. If the download gives null, no notification is sent. For a
            // session whose Unique_Tag is "abc", the link is AppConstants.URL +
            // "MobileApp/abc.html".
            _beaconManager.EnteredRegion += async (sender, e) =>
            {
                int beaconMajor = e.Region.Major.IntValue();

                SessionService su = new SessionService(new SessionDownloadService());

                string sessionAsString = await su.GetSessionsJson();
                if (sessionAsString == null)
                    return;

                su.JsonSessionResponse = sessionAsString;

                Sessions currentSession = su.getCurrentSession(beaconMajor);

                string redirectLink = AppConstants.URL + "MobileApp/" + currentSession.Unique_Tag + ".html";

                if(CheckNotification())
                    SendNotification("Welcome to " + currentSession.Title, currentSession.Content, redirectLink);
            };

            // Mirrors the entry handler, but the link is AppConstants.SurveyURL followed by the
            // session's Survey_Id, so a Survey_Id of 7 appends "7".
            _beaconManager.ExitedRegion += async(sender, e) =>
            {
                int beaconMajor = e.Region.Major.IntValue();

                SessionService su = new SessionService(new SessionDownloadService());

                string sessionAsString = await su.GetSessionsJson();
                if (sessionAsString == null)
                    return;

                su.JsonSessionResponse = sessionAsString;

                Sessions currentSession = su.getCurrentSession(beaconMajor);

                string redirectLink = AppConstants.SurveyURL + currentSession.Survey_Id;

                if(CheckNotification())
                    SendNotification("Thank you for attending " + currentSession.Title, "Tap to leave feedback", redirectLink);

            };
        }

        /// <summary>
        /// Apply writes the value in the background; GetFromSharedPrefs reads from the same default
        /// preferences file.
        /// </summary>
        public void SaveToSharedPrefs(string tag_name, string message)
        {
            ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(this.BaseContext);
            ISharedPreferencesEditor sharedEditor = sharedPreferences.Edit();
            sharedEditor.PutString(tag_name, message);
            sharedEditor.Apply();
        }

        public string GetFromSharedPrefs(string value) {
            ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(this.BaseContext);
            return sharedPreferences.GetString(value, AppConstants.URL);
        }


        /// <summary>
        /// Saves the link before building the intent so that the relaunched activity can read it
        /// back. Every notification uses id 0, so a new one replaces the previous one rather than
        /// stacking. The OneShot pending intent can be used only once.
        /// </summary>
        public void SendNotification(string title, string text, string tag)
        {
            var intent = new Intent(this, typeof(MainActivity));
            intent.PutExtra("redirect_link", tag);

            SaveToSharedPrefs("redirect_url", tag);

            PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);

            Notification.Builder builder = new Notification.Builder(this)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent)
                .SetContentTitle(title)
                .SetContentText(text)
                .SetDefaults(NotificationDefaults.Sound | NotificationDefaults.Vibrate)
                .SetSmallIcon(FacultyTechnologyShowcaseApp.Droid.Resource.Drawable.icon);

            Notification notification = builder.Build();

            _notificationManager.Notify(0, notification);


        }


        /// <summary>
        /// Called once the beacon manager connects. All three regions share regionId and the beacon
        /// UUID and differ only in their major and minor constants. Each int is cast through
        /// Java.Lang.Object to get the Java Integer that the Region constructor takes.
        /// </summary>
        public void OnServiceReady()
        {
            _region1 = new Region(regionId, AppConstants.BeaconUUID, (Java.Lang.Integer)(Java.Lang.Object)AppConstants.Region_Major1, (Java.Lang.Integer)(Java.Lang.Object)AppConstants.Region_Minor1);
            _region2 = new Region(regionId, AppConstants.BeaconUUID, (Java.Lang.Integer)(Java.Lang.Object)AppConstants.Region_Major2, (Java.Lang.Integer)(Java.Lang.Object)AppConstants.Region_Minor2);
            _region3 = new Region(regionId, AppConstants.BeaconUUID, (Java.Lang.Integer)(Java.Lang.Object)AppConstants.Region_Major3, (Java.Lang.Integer)(Java.Lang.Object)AppConstants.Region_Minor3);

            _beaconManager.StartMonitoring(_region1);
            _beaconManager.StartMonitoring(_region2);
            _beaconManager.StartMonitoring(_region3);
        }

        
        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Ends the beacon manager connection made in OnCreate, so no region events reach this
            // activity after it is destroyed.
            _beaconManager.Disconnect();
        }


        /// <summary>
        /// Back goes one page back in the WebView when the activity was not opened from a
        /// notification and there is web history; otherwise it closes as a normal back press.
        /// Returning true stops the default Back handling from running a second time, and other
        /// keys go to the base class.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {

           System.Console.WriteLine("Should the app close ? " + ShouldAppClose);

            if (e.KeyCode == Keycode.Back)
            {
                if (ShouldAppClose.Equals("no") && mWebView.CanGoBack()) { 
                    mWebView.GoBack();
                }
                else
                {
                   base.OnBackPressed();
                }

                return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// Returns true only when the current intent has no extras, so a notification-launched
        /// instance sends no further notifications.
        /// </summary>
        public bool CheckNotification() {
            if (Intent.Extras == null)
            {
                return true;
            }
            return false;
        }

    }

    public class WebClient : WebViewClient
    {
        public WebClient() { }

        /// <summary>
        /// Loading the URL in the same view and returning true tells the WebView the host has
        /// handled the navigation itself.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            view.LoadUrl(url);
            return true;
        }
    }
}
