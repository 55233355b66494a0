using LanvoRix;
using PellaRen;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// DTO. 사용자 확장 정보 계열 컬렉션을 컬렉션(UserItemInfo) 컬렉션 타입 객체로 변환합니다.
        /// </summary>
        public static IEnumerable<UserItemInfo> ToQuarelixBasicType(this UserListResponseDTO self)
        {
            // An invalid response yields an empty sequence, never null, so callers can enumerate
            // the result without a null check.
            if (!self.IsValidGetResponseBaseDTO()) return Enumerable.Empty<UserItemInfo>();

            // Entries that are null or have a blank UserSeqKey are dropped. The result is
            // deferred, so it is re-evaluated against DataList each time it is enumerated.
            var copy = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.UserSeqKey));
            if (copy.Any()) return copy.Select(i => i.ToQuarelixBasicType());

            return Enumerable.Empty<UserItemInfo>();
        }

        /// <summary>
        /// 사용자 정보(UserItemInfo) 컬렉션을 사용자 목록 응답 DTO(UserListResponseDTO) 타입 객체로 변환합니다.
        /// </summary>
        public static UserListResponseDTO ToDtoType(this IEnumerable<UserItemInfo> self)
        {
            // Wraps the users as a single page with both counts equal, which passes the count
            // check in IsValidGetResponseBaseDTO. The source is enumerated again for each Count()
            // and for the deferred DataList.
            UserListResponseDTO ret = new()
            {
                TotalCount              = self.Count(),
                FilteredResultCount     = self.Count(),
                TotalPageCount          = 1,
                PageIndex               = 1,
                DataList                = self.Select(i => i.ToDtoType())
            };

            return ret;
        }
    }
}
