/*
 * Tests SessionService's choice of the current session and its hand-off of the download. Sessions
 * are built as JSON text and set straight into JsonSessionResponse, so getCurrentSession runs
 * without any download and the service can take null for its download service.
 */
using System.Threading.Tasks;
using FacultyTechnologyShowcaseApp;
using Xunit;

public class SessionServiceTests
{
    // Times are HHmm numbers: -1 to 2400 holds every minute of the day, 2400 to 2500 none.
    static string Session(string title, string start, string end, int major)
    {
        return "{\"Title\":\"" + title + "\",\"Start_Time\":\"" + start + "\",\"End_Time\":\"" + end + "\",\"Beacon_Major\":\"" + major + "\"}";
    }

    static Sessions Current(int major, params string[] sessions)
    {
        var service = new SessionService(null) { JsonSessionResponse = "[" + string.Join(",", sessions) + "]" };
        return service.getCurrentSession(major);
    }

    [Fact]
    public void GetCurrentSessionFindsTheSessionOfTheMajorRunningNow()
    {
        var otherMajorNow = Session("other major", "-1", "2400", 1);
        var sameMajorLater = Session("later", "2400", "2500", 2);
        var fit = Session("fit", "-1", "2400", 2);
        var last = Session("last", "2400", "2500", 3);

        // The second case expects "last", a major-3 session that is not running, when no session
        // of major 2 fits now; an empty list gives a Sessions whose Title is null.
        Assert.Equal("fit", Current(2, otherMajorNow, sameMajorLater, fit, last).Title);
        Assert.Equal("last", Current(2, otherMajorNow, sameMajorLater, last).Title);
        Assert.Null(Current(2).Title);
    }

    sealed class FixedDownload : ISessionDownloadService
    {
        public Task<string> GetSessionsJson()
        {
            return Task.FromResult("[{\"Title\":\"served\"}]");
        }
    }

    [Fact]
    public async Task GetSessionsJsonHandsOnTheDownload()
    {
        // The service returns the download's text unchanged.
        Assert.Equal("[{\"Title\":\"served\"}]", await new SessionService(new FixedDownload()).GetSessionsJson());
    }

    [Fact]
    public void UrlIsTheLiveServerToday()
    {
        Assert.Equal("http://www.showcase.example/ftsc/", AppConstants.URL);
    }
}
