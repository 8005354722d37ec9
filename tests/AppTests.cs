/*
 * Drives the app end to end in the emulated host: each test launches MainActivity, feeds it beacon
 * events through BeaconManager, and checks the notification, web view or preferences that result.
 * The constructor writes a one-session JSON file and serves it from a loopback SessionsServer set
 * as HttpClient's default proxy, so the app's download of the sessions reaches that file. Dispose
 * finishes every activity, stops the server and deletes the file. Notifications are read from the
 * NotificationManager's Posted map under id 0, which the constructor clears so that one test's
 * notification cannot reach the next.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Preferences;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using EstimoteSdk;
using FacultyTechnologyShowcaseApp;
using FacultyTechnologyShowcaseApp.Droid;
using Stubs;
using Xunit;

// The stand-ins hold the host's state for the whole process, as a phone does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AppTests : IDisposable
{
    /// <summary>
    /// Temp file that the server serves; tests that delete it make the download fail.
    /// </summary>
    readonly string json = Path.GetTempFileName();
    readonly SessionsServer server;
    readonly NotificationManager notifications = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);

    public AppTests()
    {
        // Start_Time -1 and End_Time 2400 cover every minute, so the session is current at any
        // time of day; Beacon_Major equals the default region major that Beacon reports, and
        // Unique_Tag and Survey_Id become the links the notifications carry.
        File.WriteAllText(json, "[{\"Title\":\"Robotics\",\"Content\":\"Meet the robots\",\"Start_Time\":\"-1\",\"End_Time\":\"2400\","
            + "\"Beacon_Major\":\"" + AppConstants.Region_Major1 + "\",\"Unique_Tag\":\"robotics\",\"Survey_Id\":\"robo\"}]");
        server = new SessionsServer(json);
        // HttpClients on the default proxy now send every request to the loopback server, which
        // answers only the sessions URL.
        HttpClient.DefaultProxy = new System.Net.WebProxy(server.Address);
        // Earlier tests may leave activities open; clearing them lets Launch find its own activity
        // on top.
        FinishAll();
        notifications.Posted.Clear();
    }

    public void Dispose()
    {
        FinishAll();
        server.Dispose();
        File.Delete(json);
    }

    static void FinishAll()
    {
        // Loops until no activity is on top, so each Finish has to take the top activity off the
        // stack.
        while (Activity.Top != null)
            Activity.Top.Finish();
    }

    static MainActivity Launch()
    {
        Application.Context.StartActivity(new Intent(Application.Context, typeof(MainActivity)));
        // Relies on the start having put MainActivity on top before it returns; the cast throws if
        // another activity is there.
        return (MainActivity)Activity.Top;
    }

    static WebView WebViewOf(Activity activity)
    {
        return activity.FindViewById<WebView>(Resource.Id.webView);
    }

    static void Beacon(bool inRange, int major = 0)
    {
        // In range sends the UUID lowercased, which still matches because Region.Matches compares
        // UUIDs ignoring case; major 0 means the default region major. Out of range always reports
        // the default region.
        if (inRange)
            BeaconManager.BeaconInRange(AppConstants.BeaconUUID.ToLowerInvariant(), major == 0 ? AppConstants.Region_Major1 : major, AppConstants.Region_Minor1);
        else
            BeaconManager.BeaconOutOfRange(AppConstants.BeaconUUID, AppConstants.Region_Major1, AppConstants.Region_Minor1);
    }

    // Takes the notification that the app posts, waiting for its download of the sessions.
    Notification Posted(int waitMilliseconds = 5000)
    {
        // SpinUntil returns false on timeout without throwing, so TryRemove finds nothing and null
        // comes back; removing the entry makes a later call wait for a new notification.
        SpinWait.SpinUntil(() => notifications.Posted.ContainsKey(0), waitMilliseconds);
        notifications.Posted.TryRemove(0, out var notification);
        return notification;
    }

    [Fact]
    public void StartShowsTheShowcaseSiteWithJavaScript()
    {
        var webView = WebViewOf(Launch());

        Assert.Equal(AppConstants.URL, webView.Url);
        Assert.True(webView.Settings.JavaScriptEnabled);
    }

    [Fact]
    public void EnteringARoomWelcomesToItsSession()
    {
        Launch();
        Beacon(true);
        var notification = Posted();

        // The link is URL + "MobileApp/" + Unique_Tag + ".html": the tag robotics gives
        // MobileApp/robotics.html.
        var link = AppConstants.URL + "MobileApp/robotics.html";
        Assert.Equal("Welcome to Robotics", notification.Title);
        Assert.Equal("Meet the robots", notification.Text);
        Assert.Equal(link, notification.ContentIntent.Intent.Extras.GetString("redirect_link"));
        // The same link is also kept in the default shared preferences under redirect_url.
        Assert.Equal(link, PreferenceManager.GetDefaultSharedPreferences(Application.Context).GetString("redirect_url", null));
    }

    [Fact]
    public void LeavingARoomAsksForFeedback()
    {
        Launch();
        Beacon(true);
        // Takes the welcome, so the next Posted waits for the leaving notification instead of
        // returning the first.
        Posted();
        Beacon(false);
        var notification = Posted();

        Assert.Equal("Thank you for attending Robotics", notification.Title);
        Assert.Equal("Tap to leave feedback", notification.Text);
        // The feedback link is SurveyURL followed by the session's Survey_Id, here robo.
        Assert.Equal(AppConstants.SurveyURL + "robo", notification.ContentIntent.Intent.Extras.GetString("redirect_link"));
    }

    [Fact]
    public void BeaconsOfNoRegionPostNothing()
    {
        Launch();
        // A major one above the region's matches no region; the shorter wait keeps the expected
        // null quick.
        Beacon(true, AppConstants.Region_Major1 + 1);

        Assert.Null(Posted(1000));
    }

    [Fact]
    public void TappingTheNotificationOpensItsLinkAndBackCloses()
    {
        var launcherActivity = Launch();
        Beacon(true);
        // Sending the notification's intent opens the link in a new activity on top of the
        // launcher.
        Posted().ContentIntent.Send();
        var opened = Activity.Top;

        Assert.Equal(AppConstants.URL + "MobileApp/robotics.html", WebViewOf(opened).Url);
        // With the link activity on top, a repeated beacon must post nothing.
        Beacon(true);
        Assert.Null(Posted(1000));
        opened.OnKeyDown(Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back));
        Assert.True(opened.IsFinishing);
        Assert.Same(launcherActivity, Activity.Top);
    }

    [Fact]
    public void FailedDownloadPostsNothing()
    {
        Launch();
        // With the file gone the server answers 404, so the download fails and the beacon leads to
        // no notification.
        File.Delete(json);
        Beacon(true);

        Assert.Null(Posted(1000));
    }

    [Fact]
    public void FinishedActivityHearsNoBeacons()
    {
        Launch().Finish();
        Beacon(true);

        Assert.Null(Posted(1000));
    }

    [Fact]
    public void LinksLoadThroughWebClientAndBackReturnsThenCloses()
    {
        var activity = Launch();
        var webView = WebViewOf(activity);
        webView.TapLink(AppConstants.URL + "map.html");

        Assert.IsType<WebClient>(webView.WebViewClient);
        Assert.Equal(AppConstants.URL + "map.html", webView.Url);
        // The first Back steps back in the web view's history to the start URL without finishing;
        // only when no history is left does Back finish the activity. Keys other than Back return
        // false.
        activity.OnKeyDown(Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back));
        Assert.Equal(AppConstants.URL, webView.Url);
        Assert.False(activity.IsFinishing);
        Assert.False(activity.OnKeyDown(Keycode.VolumeUp, new KeyEvent(KeyEventActions.Down, Keycode.VolumeUp)));
        activity.OnKeyDown(Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back));
        Assert.True(activity.IsFinishing);
    }

    [Fact]
    public void SessionDialogCountsClicksAndCancelDismissesIt()
    {
        var fragment = new DisplaySessionFragment();
        fragment.OnCreate(null);
        // OnCreate and OnCreateView are called by hand on a fragment that is never shown; the
        // launched activity supplies the inflater's context.
        var view = fragment.OnCreateView(LayoutInflater.From(Launch()), null, null);
        view.FindViewById<Button>(Resource.Id.go_to_session).PerformClick();
        view.FindViewById<Button>(Resource.Id.go_to_session).PerformClick();

        // Each click raises a count written into session_title: two clicks give "2 times".
        Assert.Equal("You clicked the button 2 times.", view.FindViewById<TextView>(Resource.Id.session_title).Text);
        Assert.False(fragment.Dismissed);
        view.FindViewById<Button>(Resource.Id.cancel).PerformClick();
        Assert.True(fragment.Dismissed);
    }

    [Fact]
    public async Task SessionDownloadGivesTheServedTextOrNothing()
    {
        // Three cases in turn: a served file gives its exact text, a 404 gives null, and a stopped
        // listener gives null too.
        Assert.Equal(File.ReadAllText(json), await new SessionDownloadService().GetSessionsJson());
        File.Delete(json);
        Assert.Null(await new SessionDownloadService().GetSessionsJson());
        server.Dispose();
        Assert.Null(await new SessionDownloadService().GetSessionsJson());
    }
}
