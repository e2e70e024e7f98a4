/*
 * Shape of the login reply: the signed-in user and gym, a flag for a required password change, and
 * access and refresh tokens with their expiry values.
 */
using Zenmelio.Models;

namespace Zenmelio.Web
{
    public class UserLoginResponseData
    {
        public User User { get; set; }
        public Gym Gym { get; set; }
        public string uid { get; set; }
        public bool mustChangePassword { get; set; }
        public string Token { get; set; }
        public long Expiration { get; set; }
        public string RefreshToken { get; set; }
        public long RefreshTokenExpiryTime { get; set; }
    }
}
