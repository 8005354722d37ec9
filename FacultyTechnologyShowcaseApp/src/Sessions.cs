/*
 * Holds one session record that SessionService fills by deserializing the JSON session list, then
 * picks by current time and beacon major.
 */
namespace FacultyTechnologyShowcaseApp
{
    public class Sessions
    {
        public Sessions()
        {

        }
        public string Title
        {
            get;
            set;
        }

        public string Content
        {
            get;
            set;
        }

        /// <summary>
        /// Must hold digits only, read as HHmm against the clock: "0930" parses to 930 and matches
        /// 09:30, while "09:30" makes Int32.Parse throw.
        /// </summary>
        public string Start_Time
        {
            get;
            set;
        }

        public string End_Time
        {
            get;
            set;
        }

        /// <summary>
        /// Parsed as an integer and compared with the major value passed to getCurrentSession.
        /// </summary>
        public string Beacon_Major
        {
            get;
            set;
        }

        public string Beacon_Minor
        {
            get;
            set;
        }

        public string Room
        {
            get;
            set;
        }

        public string Unique_Tag
        {
            get;
            set;
        }

        public string Survey_Id
        {
            get;
            set;
        }

    }
}
