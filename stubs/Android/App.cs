// Stand-in for Android's application framework (Android.App, Android.Content, Android.OS,
// Android.Preferences): the host that starts and finishes activities, keeps the app's
// preferences and the posted notifications. Nothing is shown on a screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : Context
    {
        static readonly List<Activity> running = new List<Activity>();
        View content;

        // The activity on top of the host's stack: the one a person sees.
        public static Activity Top
        {
            get { return running.Count == 0 ? null : running[running.Count - 1]; }
        }

        public Intent Intent { get; private set; }

        public bool IsFinishing { get; private set; }

        public Context BaseContext
        {
            get { return Application.Context; }
        }

        /// <summary>
        /// Creates the activity and runs OnCreate at once, on the caller's thread; Android starts
        /// an activity later, on its main thread, and also calls OnStart and OnResume, which this
        /// stub never does.
        /// </summary>
        internal static void Start(Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            running.Add(activity);
            activity.OnCreate(null);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public void SetContentView(int layoutResID)
        {
            content = LayoutInflater.From(this).Inflate(layoutResID, null, false);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return content?.FindViewById<T>(id);
        }

        /// <summary>
        /// Back runs OnBackPressed on key down here; Android's Activity only starts tracking the
        /// key on down and calls OnBackPressed on key up.
        /// </summary>
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back)
                return false;
            OnBackPressed();
            return true;
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>
        /// The activity leaves the stack and OnDestroy runs at once; Android's finish only requests
        /// this and destroys the activity later.
        /// </summary>
        public void Finish()
        {
            IsFinishing = true;
            running.Remove(this);
            OnDestroy();
        }

        protected virtual void OnDestroy()
        {
        }
    }

    public class DialogFragment
    {
        public bool Dismissed { get; private set; }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public void Dismiss()
        {
            Dismissed = true;
        }
    }

    public class Notification
    {
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public NotificationDefaults Defaults { get; internal set; }
        public int Icon { get; internal set; }

        public class Builder
        {
            readonly Notification notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                notification.AutoCancel = autoCancel;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetDefaults(NotificationDefaults defaults)
            {
                notification.Defaults = defaults;
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                notification.Icon = icon;
                return this;
            }

            public Notification Build()
            {
                return notification;
            }
        }
    }

    [Flags]
    public enum NotificationDefaults
    {
        Sound = 1,
        Vibrate = 2,
    }

    public class NotificationManager
    {
        // The posted notifications by id, as the status bar shows them.
        public ConcurrentDictionary<int, Notification> Posted { get; } = new ConcurrentDictionary<int, Notification>();

        public void Notify(int id, Notification notification)
        {
            Posted[id] = notification;
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
    }

    public class PendingIntent
    {
        readonly Context context;

        PendingIntent(Context context, Intent intent)
        {
            this.context = context;
            Intent = intent;
        }

        public Intent Intent { get; }

        /// <summary>
        /// The request code and flags are ignored, so a OneShot intent can be sent any number of
        /// times here, unlike Android, which cancels it after its first use.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(context, intent);
        }

        public void Send()
        {
            context.StartActivity(Intent);
        }
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public const string NotificationService = "notification";

        static readonly Android.App.NotificationManager notificationManager = new Android.App.NotificationManager();

        public object GetSystemService(string name)
        {
            return name == NotificationService ? notificationManager : null;
        }

        public void StartActivity(Intent intent)
        {
            Android.App.Activity.Start(intent);
        }
    }

    public class Intent
    {
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Type Component { get; }

        public Bundle Extras { get; private set; }

        public Intent PutExtra(string name, string value)
        {
            Extras = Extras ?? new Bundle();
            Extras.PutString(name, value);
            return this;
        }
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void PutString(string key, string value)
        {
            values[key] = value;
        }

        public string GetString(string key)
        {
            return values.TryGetValue(key, out var value) ? value : null;
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        static readonly SharedPreferences appPreferences = new SharedPreferences();

        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            return appPreferences;
        }

        sealed class SharedPreferences : ISharedPreferences
        {
            readonly ConcurrentDictionary<string, string> values = new ConcurrentDictionary<string, string>();

            public ISharedPreferencesEditor Edit()
            {
                return new Editor(values);
            }

            public string GetString(string key, string defValue)
            {
                return values.TryGetValue(key, out var value) ? value : defValue;
            }
        }

        // Changes reach the preferences when they are applied.
        sealed class Editor : ISharedPreferencesEditor
        {
            readonly ConcurrentDictionary<string, string> target;
            readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            public Editor(ConcurrentDictionary<string, string> target)
            {
                this.target = target;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            /// <summary>
            /// Changes live only in memory for this run; Android's apply also writes them to the
            /// preferences file.
            /// </summary>
            public void Apply()
            {
                foreach (var change in changes)
                    target[change.Key] = change.Value;
            }
        }
    }
}
