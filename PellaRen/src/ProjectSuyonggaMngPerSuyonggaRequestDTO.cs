/*
 * Per-suyongga list query with four optional filter groups and a search option.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngPerSuyonggaRequestDTO : GetRequestBaseDTO
    {
        public FilterSectionInfo FilterSectionInfo { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }

        /// <summary>
        /// Defaults to 999 cast to the enum rather than its zero value; the cast compiles whether
        /// or not 999 is a named member.
        /// </summary>
        public SuyonggaProjectSearchOption SuyonggaProjectSearchOption { get; set; } = (SuyonggaProjectSearchOption)999;


    }
}
