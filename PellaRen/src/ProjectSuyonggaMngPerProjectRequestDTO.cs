/*
 * Per-project list query with four optional filter groups and a search option.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class ProjectSuyonggaMngPerProjectRequestDTO : GetRequestBaseDTO
    {
        public FilterSectionInfo FilterSectionInfo { get; set; }
        public FilterSuyonggaInfo FilterSuyonggaInfo { get; set; }
        public FilterMeterUnitInfo FilterMeterUnitInfo { get; set; }
        public FilterRmUnitInfo FilterRmUnitInfo { get; set; }

        /// <summary>
        /// Defaults to 999 cast to the enum, which need not be a named member, so an unset option
        /// is 999 rather than the enum's zero value.
        /// </summary>
        public SuyonggaProjectSearchOption SuyonggaProjectSearchOption { get; set; } = (SuyonggaProjectSearchOption)999;


    }
}
