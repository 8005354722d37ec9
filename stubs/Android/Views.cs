// Stand-in for Android's views (Android.Views, Android.Widget, Android.Webkit): layouts are read
// from the app's Resources/layout files in the build output, and nothing is rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)Find(id);
        }

        internal virtual View Find(int id)
        {
            return Id == id ? this : null;
        }
    }

    public class ViewGroup : View
    {
        public List<View> Children { get; } = new List<View>();

        internal override View Find(int id)
        {
            return base.Find(id) ?? Children.Select(child => child.Find(id)).FirstOrDefault(found => found != null);
        }
    }

    public class LayoutInflater
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly Assembly app;

        LayoutInflater(Context context)
        {
            app = context.GetType().Assembly;
        }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        // The layout's name and its views' ids come from the app's Resource class.
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = ResourceName("Layout", resource);
            var view = Create(XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "layout", name + ".axml")).Root);
            if (attachToRoot && root != null)
                root.Children.Add(view);
            return view;
        }

        View Create(XElement element)
        {
            var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t));
            // An element that names no view class of this assembly becomes a plain ViewGroup;
            // Android's inflater throws for a class it cannot find.
            var view = (View)Activator.CreateInstance(type ?? typeof(ViewGroup));
            var id = (string)element.Attribute(android + "id");
            if (id != null)
                view.Id = (int)ResourceType("Id").GetField(id.Substring(id.IndexOf('/') + 1)).GetRawConstantValue();
            foreach (var child in element.Elements())
                ((ViewGroup)view).Children.Add(Create(child));
            return view;
        }

        Type ResourceType(string kind)
        {
            return app.GetTypes().First(t => t.Name == "Resource" && !t.IsNested).GetNestedType(kind);
        }

        string ResourceName(string kind, int id)
        {
            return ResourceType(kind).GetFields().First(f => f.GetRawConstantValue() is int value && value == id).Name;
        }
    }

    public enum Keycode
    {
        Back = 4,
        VolumeUp = 24,
    }

    public enum KeyEventActions
    {
        Down,
        Up,
    }

    public class KeyEvent
    {
        /// <summary>
        /// The action is not kept, only the key code, unlike Android's KeyEvent, which stores both.
        /// </summary>
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            KeyCode = code;
        }

        public Keycode KeyCode { get; }
    }
}

namespace Android.Widget
{
    public class TextView : Android.Views.View
    {
        public string Text { get; set; }
    }

    public class Button : TextView
    {
        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }
    }
}

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        readonly List<string> history = new List<string>();

        public WebSettings Settings { get; } = new WebSettings();

        public WebViewClient WebViewClient { get; private set; } = new WebViewClient();

        public string Url
        {
            get { return history.LastOrDefault(); }
        }

        public void LoadUrl(string url)
        {
            history.Add(url);
        }

        public void SetWebViewClient(WebViewClient client)
        {
            WebViewClient = client;
        }

        public bool CanGoBack()
        {
            return history.Count > 1;
        }

        public void GoBack()
        {
            if (history.Count > 1)
                history.RemoveAt(history.Count - 1);
        }

        // A person taps a link in the page.
        public void TapLink(string url)
        {
            if (!WebViewClient.ShouldOverrideUrlLoading(this, url))
                LoadUrl(url);
        }
    }

    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }
    }
}
