using LanvoRix;
using EldaVio;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    /// <summary>
    /// User query; company and division are optional, while device types filter the users.
    /// </summary>
    public class UserListRequestDTO : GetRequestBaseDTO
    {
        /// <summary>
        /// 회사 Id
        /// 옵션
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// 시공팀 Id
        /// 옵션
        /// </summary>
        public int DivisionId { get; set; }

        /// <summary>
        /// 유저의 장비 타입
        /// </summary>
        public IEnumerable<DeviceType> DeviceTypeList { get; set; } = Enumerable.Empty<DeviceType>();
    }
}
