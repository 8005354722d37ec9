using System;

namespace FacultyTechnologyShowcaseApp
{
    public class AppConstants
    {

        public AppConstants()
        {
           
        }

		public static String URL
		{
			get
			{
				// Local device time is checked on every read, so the address switches without a
				// restart.
				DateTime now = DateTime.Now;
				DateTime transition = new DateTime(2015, 9, 20, 0, 0, 0);

				if (now >= transition)
				{
					// From the transition moment onward the live server is used; before it, the
					// test server.
					return "http://www.showcase.example/ftsc/";
				}
				else
				{
					return "http://test.showcase.example/ftsc/";
				}
			}
		}

        //set the UUID for all beacons
        public static string BeaconUUID = "7308351F-3EBD-4D15-9EA2-6DDDE352E0F3";

        //set the url for surveys
        public static string SurveyURL = "https://www.surveymonkey.com/r/";

        //defines major and minor values for all iBeacons, set these values to match 
        //the iBeacons that you want your app to work with
        public static int Region_Major1 = 28814;
        /// <summary>
        /// Each major/minor pair identifies one beacon under BeaconUUID.
        /// </summary>
        public static int Region_Minor1 = 47142;
        public static int Region_Major2 = 23141;
        public static int Region_Minor2 = 989;
        public static int Region_Major3 = 52014;
        public static int Region_Minor3 = 55103;
        

    }
}
