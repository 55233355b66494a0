/*
 * Converts response DTOs into view models, and every conversion returns null when
 * IsValidGetResponseBaseDTO fails. The list conversions copy the DTO's filtered count, page count
 * and page index into a PaginationQueryResultItemViewModel and map each DataList item through
 * another ToQuarelixBasicType overload. The install-info conversion instead builds a single view
 * model from nested target info, install result, communication test results and image files, and
 * parses two month strings into dates. The per-cycle conversion attaches one shared
 * period-boundary object to every converted item.
 */
using LanvoRix;
using DorleZo;
using NorveVio;
using System;
using System.Collections.Generic;
using System.Linq;
using PellaRen;
using EldaVio;
using FensaTia;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        public static RemoteUnitInstallInfomationManagementDtoViewModel ToQuarelixBasicType(this InstalledInfoMngResponseDTO self)
        {
            // An invalid response gives null rather than an empty view model, so callers must
            // check for null before use.
            if (!self.IsValidGetResponseBaseDTO()) return null;

            var page = new PaginationQueryResultItemViewModel<object>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, self.DataList);

            // The text must match "yyyy-MM"; an empty or unparsable value falls back to
            // DateTime.UnixEpoch instead of null, so a missing month shows as the epoch month
            // rather than failing.
            DateTime lastMonthTaxGumchimMonth = self.LastMonthTaxGumchimDt.TryParseExtractWithFormat("yyyy-MM") ?? DateTime.UnixEpoch;
            DateTime twoMonthAgoGumchimMonth = self.TwoMonthAgoGumchimDt.TryParseExtractWithFormat("yyyy-MM") ?? DateTime.UnixEpoch;

            // A null TargetInfo leaves SuyonggaTotalInfo null; it is not replaced by an empty
            // object.
            var totalInfo = self.TargetInfo is not null ? self.TargetInfo.ToQuarelixBasicSuyonggaTotalInfoType() : null;
            var umtInfo = self.RmUnitInstallInfo.ToQuarelixBasicType();
            // Select is deferred, so each test result is converted only when the list is
            // enumerated, and again on each enumeration.
            var umtCommTestResultInfo = self.RmUnitInstallCommTestResultList.Select(i => i.ToQuarelixBasicType());

            var attachedFileList = new List<FileInfoViewModel>();
            if (!self.RmUnitInstallImgList.IsNullOrEmpty())
            {
                foreach (var item in self.RmUnitInstallImgList)
                {
                    // Null entries and entries with a blank FileGroupKey are skipped, so a list of
                    // three images with one blank key yields two files.
                    if (item is not null && !string.IsNullOrWhiteSpace(item.FileGroupKey))
                    {
                        var info = item.ToQuarelixBasicType();
                        // The group key is copied into CustomKey after conversion, overwriting
                        // whatever the item conversion set there.
                        info.CustomKey = item.FileGroupKey;
                        attachedFileList.Add(info);
                    }
                }
            }

            return new RemoteUnitInstallInfomationManagementDtoViewModel(null)
            {
                SuyonggaTotalInfo = totalInfo,
                RemoteUnitInstallResultInfo = umtInfo,
                AfterServiceItemInfo = self.AsBoard?.ToQuarelixBasicType(),
                RemoteUnitInstallCommTestResultInfoList = umtCommTestResultInfo,
                SuyonggaMaintenanceAttatchedFileList = attachedFileList,
                InstallCompletionInfoErrorTypeList = self.InstallCompletionInfoErrorTypeList,
                LastMonthTaxMeterValue = self.LastMonthTaxMeterValue,
                LastMonthTaxMeterDate = lastMonthTaxGumchimMonth,
                TwoMonthAgoTaxMeterValue = self.TwoMonthAgoTaxMeterValue,
                TwoMonthAgoTaxMeterDate = twoMonthAgoGumchimMonth,
            };
        }

        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this TotalGumchimResponseDTO self)
        {
            if (!self.IsValidGetResponseBaseDTO()) return null;

            // The mapping is deferred, and the same pattern repeats in the next three overloads;
            // only the DTO type differs.
            IEnumerable<SuyonggaTotalInfoDtoViewModel> list = self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, list);
        }


        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this HourlyGumchimPerSuyonggaListResponseDTO self)
        {
            if (!self.IsValidGetResponseBaseDTO()) return null;

            IEnumerable<SuyonggaTotalInfoDtoViewModel> list = self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, list);
        }

        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this DailyGumchimResponseDTO self)
        {
            if (!self.IsValidGetResponseBaseDTO()) return null;

            IEnumerable<SuyonggaTotalInfoDtoViewModel> list = self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, list);
        }

        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this HourlyGumchimResponseDTO self)
        {
            if (!self.IsValidGetResponseBaseDTO()) return null;

            IEnumerable<SuyonggaTotalInfoDtoViewModel> list = self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, list);
        }

        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RealTimeGumchimResponseDTO self)
        {
            if (!self.IsValidGetResponseBaseDTO()) return null;

            IEnumerable<SuyonggaTotalInfoDtoViewModel> list = self.DataList.Select(i => i.ToQuarelixBasicType());
            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, list);
        }

        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this GumchimPerCycleResponseDTO self)
        {
            if (!self.IsValidGetResponseBaseDTO()) return null;

            // One instance is built per response and the same reference is given to every item, so
            // a change made through one item is seen by all of them.
            var extra = new UsageByPeriodExtraItemDtoViewModel(null)
            {
                DiffEffectiveRange = self.DiffEffectiveRange,
                BaseStartDateTime = self.BaseStartDateTime,
                BaseEndDateTime = self.BaseEndDateTime,
                FirstCycleStartDateTime = self.FirstCycleStartDateTime,
                FirstCycleEndDateTime = self.FirstCycleEndDateTime,
                SecondCycleStartDateTime = self.SecondCycleStartDateTime,
                SecondCycleEndDateTime = self.SecondCycleEndDateTime,
            };

            var list = new List<SuyonggaTotalInfoDtoViewModel>();
            foreach (var item in self.DataList)
            {
                var viewModel = item.ToQuarelixBasicType();
                // Items whose conversion yields null are dropped, so the list can hold fewer
                // entries than DataList while FilteredResultCount still reports the DTO's value;
                // for example, five items with one null conversion give four entries.
                if (viewModel is not null)
                {
                    viewModel.UsageByPeriodExtraInfo = extra;
                    list.Add(viewModel);
                }
            }

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, list);
        }
    }
}
