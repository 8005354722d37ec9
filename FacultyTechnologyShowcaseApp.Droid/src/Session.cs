/*
 * Holds one session's title, content, start and end times, and beacon major and minor values, all
 * as strings.
 */
namespace FacultyTechnologyShowcaseApp.Droid
{
    public class Session
    {
        public Session() { }

        public string Title { get; set; }
        public string Content { get; set; }
        public string Start_Time { get; set; }
        public string End_Time { get; set; }

        public string Beacon_Major { get; set; }
        public string Beacon_Minor { get; set; }

    }
}
