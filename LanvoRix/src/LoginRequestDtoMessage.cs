/*
 * Holds the login request fields, with every string defaulting to empty rather than null.
 */
namespace LanvoRix
{
    public class LoginRequestDtoMessage
    {
        public string LoginId { get; set; } = "";
        public string LoginPassword { get; set; } = "";
        public string LoginToken { get; set; } = "";
    }
}
