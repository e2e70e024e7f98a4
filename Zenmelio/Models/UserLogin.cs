/*
 * Login record with its tokens and a timestamp kept as Unix epoch time, converted to and from
 * DateTime through the Time helpers; Date is computed and not stored.
 */
using Talrira.Common.Helpers;


using Newtonsoft.Json;

using SQLite;
using System;

namespace Zenmelio.Models
{
    public class UserLogin : BaseModel
    {
        #region Persistent Properties

        private long _unixTime = 0;

        [Indexed]
        public long UserId { get; set; }
        [Ignore]
        public DateTime Date
        {
            // A zero timestamp counts as unset and reads as the current moment.
            get => _unixTime == 0 ? DateTime.Now : Time.UnixEpochTimeToDate(_unixTime);
        }
        public long UnixTime
        {
            get
            {
                // The first read of an unset timestamp stamps the current time and keeps it, so
                // later reads of UnixTime and Date stay fixed; setting 0 rearms this.
                if (_unixTime == 0)
                    _unixTime = Time.DateToUnixEpochTime(Date);
                return _unixTime;
            }
            set
            {
                _unixTime = value;
            }
        }
        public bool IsLogged { get; set; } = true;
        public bool HideBookingMessage { get; set; }
        public string Token { get; set; }
        public long Expiration { get; set; }
        public string RefreshToken { get; set; }
        public long RefreshTokenExpiryTime { get; set; }
        #endregion
    }
}
