/*
 * List query with a project-target flag and a SearchFilter that is null by default.
 */
using EldaVio;

using LanvoRix;

namespace PellaRen
{
    public class MobileSuyonggaInfoListRequestDTO : GetRequestBaseDTO
    {
        public bool IsProjectTarget { get; set; }

        public MobileSearchFilter SearchFilter { get; set; }
    }
}
