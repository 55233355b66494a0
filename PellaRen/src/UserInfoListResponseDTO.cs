/*
 * List response whose items are UserInfoExtension, adding no members to the base.
 */
namespace PellaRen
{
    public class UserInfoListResponseDTO : EldaVio.GetResponseBaseDTO<UserInfoExtension>
    {
        public UserInfoListResponseDTO()
        {
        }
    }
}
