/*
 * Converts portal web API DTOs to their view model counterparts and back: work board queries,
 * build status, item status, install time series and project progress details. Each
 * ToQuarelixBasicType turns an API object into a view model, and the matching ToDtoType goes the
 * other way. Most of the work is copying fields one by one under different names, such as Cnt to
 * Count and Per to Ratio. The build status overview conversion nests the per-status item
 * conversion six times. It then derives IsUnregisterEnabled from three of the resulting counts.
 * That flag is computed on the view model side and is not written back by the reverse ToDtoType.
 */
using LanvoRix;
using MelvaNex;
using System.Linq;
using PellaRen;
using FensaTia;
using System;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// WorkBoard 조회 파라미터로 PortalWebApi 파라미터를 생성합니다.
        /// </summary>
        public static ProjectWorkBoardListRequestDTO ToDtoType(this QueryFilterByWorkBoardDtoViewModel self)
        {
            // Of the dates, just ToDateTime is adjusted, while FromDateTime keeps StartDate as
            // given. Without the adjustment, an EndDate at midnight would leave out everything
            // later on that day. Author is sent to the API as Writer.
            return new()
            {
                ProjectId       = self.ProjectId,
                FromDateTime    = self.StartDate,
                ToDateTime      = self.EndDate.EndOfDay(),                          // 종료일시 기본은 2025.01.01 00:00:00, 하루 마지막 시간인 23:59:59으로 보정
                WorkBoardType   = self.WorkBoardType,
                Writer          = self.Author,
                Content         = self.Content,
            };
        }

        /// <summary>
        /// DTO. 건축 진행 상태 정보. 세부 항목.
        /// </summary>
        public static BuildStatusItemInfoDtoViewModel ToQuarelixBasicType(this BuildStatusInfo self)
            => new()
            {
                BuildStatus     = self.BuildStatus,
                TotalCount      = self.TotalCnt,
                Count           = self.Cnt,
                Ratio           = self.Per
            };

        /// <summary>
        /// DTO. 건축 진행 상태 정보. 세부 항목.
        /// </summary>
        public static BuildStatusInfo ToDtoType(this BuildStatusItemInfoDtoViewModel self)
            => new()
            {
                BuildStatus = self.BuildStatus,
                TotalCnt    = self.TotalCount,
                Cnt         = self.Count,
                Per         = self.Ratio,
            };

        /// <summary>
        /// DTO. 건축 진행 상태 정보
        /// </summary>
        public static BuildStatusInfoDtoViewModel ToQuarelixBasicType(this BuildStatusOverviewInfo self)
        {
            // Each of the six nested status items goes through the BuildStatusInfo conversion,
            // which reads their fields directly, so none of them may be null on the source.
            // RegistCnt becomes RegisteredCount and ReservedRmUnitCount becomes
            // ReservedRemoteUnitCount.
            var ret = new BuildStatusInfoDtoViewModel()
            {
                RegisteredCount         = self.RegistCnt,
                ReservedRemoteUnitCount = self.ReservedRmUnitCount,
                ReplaceReady            = self.ReplaceReady.ToQuarelixBasicType(),
                InstallPossible         = self.InstallPossible.ToQuarelixBasicType(), 
                InstallHold             = self.InstallHold.ToQuarelixBasicType(),    
                Installed               = self.Installed.ToQuarelixBasicType(),      
                Checking                = self.Checking.ToQuarelixBasicType(),   
                Excluded                = self.ExcludeProject.ToQuarelixBasicType()
            };

            // Count is the item's Cnt, the number of entries in that status, not its TotalCnt.
            var cntReplaceReady     = ret.ReplaceReady?.Count ?? 0;
            var cntInstallPossible  = ret.InstallPossible?.Count ?? 0;
            var cntInstallHold      = ret.InstallHold?.Count ?? 0;
            // Only ReplaceReady, InstallPossible and InstallHold feed the flag; Installed,
            // Checking and Excluded never affect it. Example: counts 0, 2 and 0 sum to 2, so the
            // flag is true. Counts 0, 0 and 0 give false even when Installed has entries.
            ret.IsUnregisterEnabled = cntReplaceReady + cntInstallPossible + cntInstallHold > 0;

            // The flag is set on the returned object after the initializer, so it reflects the
            // counts just converted.
            return ret;
        }

        /// <summary>
        /// DTO. 건축 진행 상태 정보
        /// </summary>
        public static BuildStatusOverviewInfo ToDtoType(this BuildStatusInfoDtoViewModel self)
            => new()
            {
                RegistCnt       = self.RegisteredCount,
                ReplaceReady    = self.ReplaceReady.ToDtoType(),
                InstallPossible = self.InstallPossible.ToDtoType(),
                InstallHold     = self.InstallHold.ToDtoType(),
                Installed       = self.Installed.ToDtoType(),
                Checking        = self.Checking.ToDtoType(),
            };

        /// <summary>
        /// DTO. 진행 상태 정보. 세부 항목.
        /// </summary>
        public static ItemStatusInfoDtoViewModel ToQuarelixBasicType(this ItemStatusInfo self)
            => new()
            {
                ItemType        = self.ItemType,
                ItemId          = self.ItemId,
                Code            = self.ItemCode,
                Name            = self.ItemName,
                Count1          = self.Cnt1,
                Ratio1          = self.Per1,
                Count2          = self.Cnt2,
                Ratio2          = self.Per2,
                IsNew           = self.IsNew
            };

        /// <summary>
        /// DTO. 진행 상태 정보. 세부 항목.
        /// </summary>
        public static ItemStatusInfo ToDtoType(this ItemStatusInfoDtoViewModel self)
            => new()
            {
                ItemType        = self.ItemType,
                ItemId          = self.ItemId,
                ItemCode        = self.Code,
                ItemName        = self.Name,
                Cnt1            = self.Count1,
                Per1            = self.Ratio1,
                Cnt2            = self.Count2,
                Per2            = self.Ratio2,
            };

        /// <summary>
        /// DTO. 시계열 진행 정보
        /// </summary>
        public static InstallCountSeriesDtoViewModel ToQuarelixBasicType(this InstallCountSeries self)
            => new()
            {
                InstallDate                 = self.InstallDateTime,
                QuarterType                 = self.QuarterType,
                TotalSuyonggaCount          = self.TotalSuyCnt,
                TargetSuyonggaCount         = self.TargetSuyCnt,
                TargetSuyonggaRatio         = self.TargetSuyPer,
                NoneTargetSuyonggaCount     = self.NoneTargetSuyCnt,
                NoneTargetSuyonggaRatio     = self.NoneTargetSuyPer,
                InstalledSuyonggaCount      = self.InstalledSuyCnt,
                InstalledSuyonggaRatio      = self.InstalledSuyPer,
            };

        /// <summary>
        /// DTO. 시계열 진행 정보
        /// </summary>
        public static InstallCountSeries ToDtoType(this InstallCountSeriesDtoViewModel self)
            => new()
            {
                InstallDateTime             = self.InstallDate,
                QuarterType                 = self.QuarterType,
                TotalSuyCnt                 = self.TotalSuyonggaCount,
                TargetSuyCnt                = self.TargetSuyonggaCount,
                TargetSuyPer                = self.TargetSuyonggaRatio,
                NoneTargetSuyCnt            = self.NoneTargetSuyonggaCount,
                NoneTargetSuyPer            = self.NoneTargetSuyonggaRatio,
                InstalledSuyCnt             = self.InstalledSuyonggaCount,
                InstalledSuyPer             = self.InstalledSuyonggaRatio,
            };

        /// <summary>
        /// DTO. 프로젝트 진행 상태 정보 세부 항목.
        /// </summary>
        public static ProjectProgressStatusDetailInfoDtoViewModel ToQuarelixBasicType(this ProjectProgressStatusDetailInfo self)
            => new()
            {
                ItemType                    = self.ItemType,
                ItemId                      = self.ItemId,
                ItemCode                    = self.ItemCode,
                ItemName                    = self.ItemName,
                TotalSuyonggaCount          = self.TotalSuyCnt,
                TargetSuyonggaCount         = self.TargetSuyCnt,
                TargetSuyonggaRatio         = self.TargetSuyPer,
                NoneTargetSuyonggaCount     = self.NoneTargetSuyCnt,
                NoneTargetSuyonggaRatio     = self.NoneTargetSuyPer,
                InstalledSuyonggaCount      = self.InstalledSuyCnt,
                InstalledSuyonggaRatio      = self.InstalledSuyPer,
            };

        /// <summary>
        /// DTO. 프로젝트 진행 상태 정보 세부 항목.
        /// </summary>
        public static ProjectProgressStatusDetailInfo ToDtoType(this ProjectProgressStatusDetailInfoDtoViewModel self)
            => new()
            {
                ItemType                    = self.ItemType,
                ItemId                      = self.ItemId,
                ItemCode                    = self.ItemCode,
                ItemName                    = self.ItemName,
                TotalSuyCnt                 = self.TotalSuyonggaCount,
                TargetSuyCnt                = self.TargetSuyonggaCount,
                TargetSuyPer                = self.TargetSuyonggaRatio,
                NoneTargetSuyCnt            = self.NoneTargetSuyonggaCount,
                NoneTargetSuyPer            = self.NoneTargetSuyonggaRatio,
                InstalledSuyCnt             = self.InstalledSuyonggaCount,
                InstalledSuyPer             = self.InstalledSuyonggaRatio,
            };
    }
}
