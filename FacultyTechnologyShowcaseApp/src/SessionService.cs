using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FacultyTechnologyShowcaseApp
{
    public class MyClass
    {
        public MyClass()
        {
        }
    }

    public class SessionService
    {

        private ISessionDownloadService downloadService;

        public SessionService(ISessionDownloadService downloadService)
        {
            this.downloadService = downloadService;
        }

        public string JsonSessionResponse { get; set; }

        //returns a session
        public Sessions getCurrentSession(int major_value)
        {
            Sessions lastSession = new Sessions();

            //get current time
            string time = DateTime.Now.ToString("HH:mm");
            // Digits only, so 14:05 becomes 1405, comparable with session times written in the
            // same HHmm form.
            string numOnly = string.Join(string.Empty, time.ToCharArray().Where(Char.IsDigit));
            int currentTime = Int32.Parse(numOnly);
            // The schedule is parsed again on every call, so JsonSessionResponse must be set
            // beforehand; an empty list returns a Sessions with all fields null.
            List<Sessions> list = JsonConvert.DeserializeObject<List<Sessions>>(JsonSessionResponse);

            //parse list to find current session
            foreach (Sessions session in list) {
                //check if current time is within the session
                int startTime = Int32.Parse(session.Start_Time);
                int endTime = Int32.Parse(session.End_Time);
                // The start minute belongs to the session and the end minute to the next one.
                if (startTime <= currentTime && currentTime < endTime)
                {
                    //check if beacon major is equivalent to the beacon major section passed into the function
                    if(major_value == Int32.Parse(session.Beacon_Major))
                    {
                        lastSession = session;
                        //return session and exit
                        return session;
                    }
                }
                // Tracks the last session seen so that, with no match, the final list entry is
                // returned.
                lastSession = session;


            }
            //return the last session if none found
            return lastSession;
        }

        public async Task<string> GetSessionsJson()
        {
            return await downloadService.GetSessionsJson();
        }
    }
}
