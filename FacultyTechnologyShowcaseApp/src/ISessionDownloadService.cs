using System.Threading.Tasks;

namespace FacultyTechnologyShowcaseApp
{
    public interface ISessionDownloadService
    {
        /// <summary>
        /// Returns the raw JSON text of the session list, or null when it could not be
        /// downloaded; SessionService does the parsing.
        /// </summary>
        Task<string> GetSessionsJson();
    }
}
