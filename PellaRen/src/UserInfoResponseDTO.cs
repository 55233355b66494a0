/*
 * Returns one UserInfo with its UserAlarmRcvInfo and a UserAlarmRcvItem list. The list starts
 * empty, while the two single objects start null.
 */
using System.Collections.Generic;

namespace PellaRen
{
    public class UserInfoResponseDTO
    {
        public UserInfo UserInfo { get; set; }
        public UserAlarmRcvInfo UserAlarmRcvInfo { get; set; }
        public List<UserAlarmRcvItem> UserAlarmRcvItemList { get; set; } = new List<UserAlarmRcvItem>();
        public UserInfoResponseDTO()
        {
        }
    }
}
