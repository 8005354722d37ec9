using System.Threading.Tasks;

namespace FacultyTechnologyShowcaseApp
{
    public interface ISessionDownloadService
    {
        /// <summary>
        /// Returns the raw JSON text of the session list; SessionService does the parsing.
        /// </summary>
        Task<string> GetSessionsJson();
    }
}
