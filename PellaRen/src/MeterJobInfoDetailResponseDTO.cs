/*
 * Detail view of one job. It holds the TargetInfo, the previous month's reading date, meter value
 * and usage, the images, and three install permission flags.
 */
using LanvoRix;
using EldaVio;
using FenteTro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PellaRen
{
    public class MeterJobInfoDetailResponseDTO
    {
        public TargetInfo TargetInfo { get; set; }
        /// <summary>
        /// The three previous-month values are nullable, so they can be absent rather than zero.
        /// </summary>
        public DateTime? BeforeMonthGumchimDt { get; set; }
        public double? BeforeMonthMeterValue { get; set; }
        public double? BeforeMonthUsagedValue { get; set; }
        public IEnumerable<HisSuyonggaMaintenanceImg> ImgList { get; set; } = Enumerable.Empty<HisSuyonggaMaintenanceImg>();
        /// <summary>
        /// All three flags start false, so each must be set to true explicitly.
        /// </summary>
        public bool IsCanInstallWithDisplayTypeMismatch { get; set; } = false;
        public bool IsCanInstallWithCommTestSkip { get; set; } = false;
        public bool IsCanInstallWithSerialNoMismatch { get; set; } = false;

    }
}
