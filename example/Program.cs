// The start: plays Android's launcher, the beacons and the person holding the phone for the app,
// on the stand-ins in stubs/. Usage: sessions.json [enter MAJOR MINOR | exit MAJOR MINOR | tap |
// back | link URL | dialog | proximity]...
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using EstimoteSdk;
using FacultyTechnologyShowcaseApp;
using FacultyTechnologyShowcaseApp.Droid;
using Stubs;

// The server is disposed when the program returns, whether after the last command or on an unknown
// one.
using var server = new SessionsServer(args[0]);
// HttpClient instances that set no proxy of their own send their requests to the server's address.
HttpClient.DefaultProxy = new WebProxy(server.Address);
var notifications = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
// The notification Show printed last; Show compares by reference, so only a newly posted object
// gets printed.
Notification shown = null;

// MainActivity posts its notifications with id 0.
Notification Newest() => notifications.Posted.GetValueOrDefault(0);

void Show()
{
    var webView = Activity.Top?.FindViewById<WebView>(Resource.Id.webView);
    Console.WriteLine(webView == null ? "  no activity" : "  web view: " + webView.Url);
    if (Newest() != shown)
    {
        shown = Newest();
        Console.WriteLine("  notification: " + shown.Title + " | " + shown.Text + " | opens " + shown.ContentIntent.Intent.Extras.GetString("redirect_link"));
    }
}

Console.WriteLine("> start");
Application.Context.StartActivity(new Intent(Application.Context, typeof(MainActivity)));
Show();
// Index 0 holds the sessions file, so commands start at 1; enter, exit and link read their
// operands by advancing i inside the switch.
for (int i = 1; i < args.Length; i++)
{
    var command = args[i];
    // Math.Min keeps the echo inside args: for a final "link" with no URL, operands is 1 but only
    // one element is left, so only "> link" is printed.
    int operands = command == "enter" || command == "exit" ? 2 : command == "link" ? 1 : 0;
    Console.WriteLine("> " + string.Join(" ", args, i, Math.Min(operands + 1, args.Length - i)));
    switch (command)
    {
        case "enter":
        case "exit":
            int major = int.Parse(args[++i]), minor = int.Parse(args[++i]);
            if (command == "enter")
                BeaconManager.BeaconInRange(AppConstants.BeaconUUID, major, minor);
            else
                BeaconManager.BeaconOutOfRange(AppConstants.BeaconUUID, major, minor);
            // The wait ends once the notification under id 0 differs from the shown one; after
            // five seconds SpinUntil returns false and the loop goes on anyway.
            SpinWait.SpinUntil(() => Newest() != shown, TimeSpan.FromSeconds(5));
            break;
        case "tap":
            // Send starts the intent's activity, so that activity is Activity.Top when Show runs.
            Newest().ContentIntent.Send();
            break;
        case "back":
            Activity.Top.OnKeyDown(Keycode.Back, new KeyEvent(KeyEventActions.Down, Keycode.Back));
            break;
        case "link":
            Activity.Top.FindViewById<WebView>(Resource.Id.webView).TapLink(args[++i]);
            break;
        case "dialog":
            var fragment = new DisplaySessionFragment();
            fragment.OnCreate(null);
            var view = fragment.OnCreateView(LayoutInflater.From(Activity.Top), null, null);
            view.FindViewById<Button>(Resource.Id.go_to_session).PerformClick();
            view.FindViewById<Button>(Resource.Id.go_to_session).PerformClick();
            Console.WriteLine("  dialog title: " + view.FindViewById<TextView>(Resource.Id.session_title).Text);
            view.FindViewById<Button>(Resource.Id.cancel).PerformClick();
            Console.WriteLine(fragment.Dismissed ? "  dialog dismissed" : "  dialog still shown");
            break;
        case "proximity":
            var values = Utils.Proximity.Values();
            Console.WriteLine("  proximity values: " + string.Join(", ", values));
            // Near and the element found in Values are compared by reference, so this prints True
            // only when both lookups give the same wrapper object; Array.Find gives null if no
            // element prints as NEAR.
            Console.WriteLine("  Near is the NEAR element: " + (Utils.Proximity.Near == Array.Find(values, p => p.ToString() == "NEAR")));
            break;
        default:
            Console.Error.WriteLine("unknown command: " + command);
            // An unknown command ends the run with exit code 1, and the arguments after it are not
            // read.
            return 1;
    }
    Show();
}
return 0;
