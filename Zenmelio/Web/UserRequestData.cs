/*
 * Payload for logging a user request. The caller sets every field except Version, which is read
 * from the global helper.
 */
using Zenmelio.Helpers;

namespace Zenmelio.Web
{
    public class UserRequestData
    {
        public string UserName { get; set; }
        public string DeviceId { get; set; }
        public string Data { get; set; }
        public string Location { get; set; }
        public string Version { get { return GlobalsHelper.Current.Version; } }
    }
}
