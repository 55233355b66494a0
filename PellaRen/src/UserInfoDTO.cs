/*
 * DTOs for setting one UserInfo. The request adds alarm-receive info and an item list that starts
 * empty rather than null.
 */
using EldaVio;

namespace PellaRen
{
    public class UserInfoSetRequestDTO : SetRequestSingleBaseDto<UserInfo>
    {

        public UserAlarmRcvInfo UserAlarmRcvInfo { get; set; }

        public List<UserAlarmRcvItem> UserAlarmRcvItemList { get; set; } = new List<UserAlarmRcvItem>();


    }

    public class UserInfoSetResponseDTO : SetResponseSingleBaseDto<UserInfo>
    {

    }

}
