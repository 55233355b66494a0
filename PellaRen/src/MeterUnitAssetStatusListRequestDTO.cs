/*
 * Filter for listing meter unit assets: an asset type, four FilterStatusInfo lists, a date range,
 * a register user and a note.
 */
using LanvoRix;
using EldaVio;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterUnitAssetStatusListRequestDTO : GetRequestBaseDTO
    {
        public MeterUnitAssetType MeterUnitAssetType { get; set; }

        /// <summary>
        /// The four filter lists default to empty sequences, so an unset list enumerates to nothing
        /// instead of being null.
        /// </summary>
        public IEnumerable<FilterStatusInfo> ModelList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public IEnumerable<FilterStatusInfo> MeterTypeList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public IEnumerable<FilterStatusInfo> MeterGuList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public IEnumerable<FilterStatusInfo> HalfYearList { get; set; } = Enumerable.Empty<FilterStatusInfo>();

        public DateTime FromDateTime { get; set; }

        public DateTime ToDateTime { get; set; }

        public string RegistUser { get; set; }

        public string Note { get; set; }
    }
}
