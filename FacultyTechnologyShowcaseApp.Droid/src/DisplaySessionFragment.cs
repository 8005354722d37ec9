/*
 * Shows a dialog with a session title and two buttons: one rewrites the title with how many times
 * it has been clicked, and the other dismisses the dialog. The click count lives in a field that
 * is reset to zero in OnCreate.
 */
using Android.App;
using Android.Runtime;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace FacultyTechnologyShowcaseApp.Droid
{
    public class DisplaySessionFragment : DialogFragment
    {
        int _clickCount;

        public DisplaySessionFragment() { }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _clickCount = 0;
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.session_fragment_dialog, container, false);

            var sessionTitle = view.FindViewById<TextView>(Resource.Id.session_title);

            var button = view.FindViewById <Button>(Resource.Id.go_to_session);

            // The pre-increment runs before the text is built, so the first click shows 1 and the
            // tenth shows 10.
            button.Click += (sender, args) => sessionTitle.Text = "You clicked the button " + ++_clickCount + " times.";

            var cancelButton = view.FindViewById<Button>(Resource.Id.cancel);
            cancelButton.Click += (sender, args) => Dismiss();

            return view;
        }


    }

}
