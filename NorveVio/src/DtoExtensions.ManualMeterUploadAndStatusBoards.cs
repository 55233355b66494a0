/*
 * Converts service response DTOs for usage, manual meter uploads, remote-target change status and
 * customer boards into view models, and maps upload rows both ways. Paged responses are first
 * checked with IsValidGetResponseBaseDTO and yield null when that check fails. Otherwise their
 * FilteredResultCount, TotalPageCount and PageIndex pass unchanged into a
 * PaginationQueryResultItemViewModel along with the converted items. Item conversion is delegated
 * to other ToQuarelixBasicType, ToDtoType or ToQuarelixBasicSuyonggaTotalInfoType overloads, so
 * nested DTOs flow through the same extension set. The methods hold no state of their own, and
 * calls need no order.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using FenteTro;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NorveVio
{
    /* Extension Methods 만 넣어주셔야 합니다. */

    /// <summary>
    /// DTO 타입과 ViewModel 타입 간 변환을 위한 Extension 메소드들을 모아둔 클래스
    /// </summary>
    public static partial class DtoExtensions
    {
        // DTO : BlockUsageDetail : 수용가별 수도요금
        public static PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDetailDtoViewModel>? ToQuarelixBasicType(this BlockUsageDetailResponseDTO self)
        {
            // Stays null unless validation passes, so callers must handle a null result for a
            // rejected response.
            PaginationQueryResultItemViewModel<LinkedAnalysisRevenueWaterRateDetailDtoViewModel>? resultViewModel = null;

            if (IsValidGetResponseBaseDTO(self) == false)
            {   // 공통으로 체크가 필요한 항목이 있는 경우 여기에 추가
                return resultViewModel;
            }

            List<LinkedAnalysisRevenueWaterRateDetailDtoViewModel> dataList = [];
            // Each row goes through its own ToQuarelixBasicType overload. The rows are copied into
            // a concrete list here so that the ForEach below changes the same instances that end
            // up in the result.
            dataList.AddRange(self?.DataList?.Select(c => c.ToQuarelixBasicType()));
            // PeriodType comes only at the response level and is copied onto every row; a response
            // with three rows gives all three the same PeriodType.
            dataList.ForEach(c => c.PeriodType = self.PeriodType);

            // Target-typed construction: the arguments are passed in the order filtered count,
            // page count, page index, items.
            resultViewModel = new
                (
                  self.FilteredResultCount,
                  self.TotalPageCount,
                  self.PageIndex,
                  dataList
                );

            return resultViewModel;
        }

        // DTO : 직접검침 업로드 목록
        public static PaginationQueryResultItemViewModel<ManualMeterExcelUploadHistoryDtoViewModel>? ToQuarelixBasicType(this DirectMeterGumchimUploadListResponseDTO self)
        {
            PaginationQueryResultItemViewModel<ManualMeterExcelUploadHistoryDtoViewModel>? resultViewModel = null;

            if (IsValidGetResponseBaseDTO(self) == false)
            {   // 공통으로 체크가 필요한 항목이 있는 경우 여기에 추가
                return resultViewModel;
            }

            List<ManualMeterExcelUploadHistoryDtoViewModel> dataList = [];
            // Unlike the usage detail overload, no response-level value is copied onto the rows.
            dataList.AddRange(self?.DataList?.Select(c => c.ToQuarelixBasicType()));

            resultViewModel = new
                (
                  self.FilteredResultCount,
                  self.TotalPageCount,
                  self.PageIndex,
                  dataList
                );

            return resultViewModel;
        }

        // DTO : 직접검침 업로드 상세 정보
        public static ManualMeterExcelUploadHistoryDtoViewModel? ToQuarelixBasicType(this OnsiteGumchimUploadInfo self)
        {
            // FromBaseDml supplies the save and modify audit fields, which are copied one by one
            // below.
            ServiceBaseViewModel serviceBaseViewModel = self.FromBaseDml();

            // Several names change on the way: RowCount becomes TotalRowCount, SuccessCount
            // becomes UploadSuccessCount, ImgCount becomes TotalImgCount and ImgExcludeCount
            // becomes ImageExcludeCount.
            return new ManualMeterExcelUploadHistoryDtoViewModel()
            {
                UploadKey = self.UploadKey,
                UploadStep = self.UploadStep,
                UploadStatus = self.UploadStatus,
                TotalRowCount = self.RowCount,
                UploadSuccessCount = self.SuccessCount,
                UploadFailCount = self.FailCount,
                TotalImgCount = self.ImgCount,
                ImageExcludeCount = self.ImgExcludeCount,
                UploadFileName = self.UploadFileName,
                UploadMemo = self.UploadMemo,

                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,

                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,

                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo
            };
        }

        // DTO : 직접검침 업로드 파일 다운로드
        public static ManualMeterUploadInfoDtoViewModel? ToQuarelixBasicType(this DirectMeterGumchimUploadFileResponseDTO self)
        {
            // Only the name, data and type of UploadFile are copied; the view model holds nothing
            // else from the response.
            return new ManualMeterUploadInfoDtoViewModel()
            {
                FileName = self.UploadFile.FileName,
                FileData = self.UploadFile.FileData,
                FileType = self.UploadFile.FileType
            };
        }

        // DTO : 직접검침 검침 실적 업로드 확정
        public static ManualMeterUploadResultInfoDtoViewModel? ToQuarelixBasicType(this DirectMeterGumchimUploadSetResponseDTO self)
        {
            // The confirm counts go into the same UploadSuccessCount and UploadFailCount
            // properties that the history view model uses. UpLoadDataList holds a deferred Select,
            // so rows are converted each time it is enumerated.
            return new ManualMeterUploadResultInfoDtoViewModel()
            {
                UploadSuccessCount = self.ConfirmSuccessCount,
                UploadFailCount = self.ConfirmFailCount,
                UploadKey = self.UploadKey,
                TotalRowCount = self.RowCount,
                TotalImgCount = self.ImgCount,
                ImageExcludeCount = self.ImgExcludeCount,
                UpLoadDataList = self.ValidResultList.Select(c => c.ToDtoType())
            };
        }

        /// <summary>
        /// SuyPk1, SuyPk2, SuyPk3 and SuyPk5 are mapped to named view-model properties, while
        /// SuyPk4 keeps its name. Row key, upload key, step, validation status and memo are carried
        /// here.
        /// </summary>
        public static ManualMeterExcelRowInfoDtoViewModel? ToDtoType(this OnsiteGumchimUploadRowInfo self)
        {
            return new ManualMeterExcelRowInfoDtoViewModel()
            {
                UploadKRowKey = self.UploadRowKey,
                UploadKey = self.UploadKey,
                UploadStep = self.UploadStep,
                ValidStatus = self.ValidStatus,

                NotificationMonth = self.NotificationMonth,
                RegularDay = self.RegularDay,
                SiGunGuCode = self.SuyPk1,
                SuyonggaManagementNumber = self.SuyPk2,
                FaucetNumber = self.SuyPk3,
                SuyPk4 = self.SuyPk4,
                Bungu = self.SuyPk5,
                SuyName = self.SuyName,
                MeterValue = self.MeterValue,
                UsagedValue = self.UsagedValue,
                GumchimCd = self.GumchimCd,
                GumchimDt = self.GumchimDt,
                Note = self.Note,
                StrImgData = self.ImgData,
                MeterManName = self.MeterManName,
                ValidStatusMemo = self.ValidStatusMemo,
            };
        }

        /// <summary>
        /// Reverse of the row mapping, using the same SuyPk pairing so the shared fields survive a
        /// round trip. UploadKRowKey, UploadKey, UploadStep, ValidStatus and ValidStatusMemo are
        /// not copied, so the outgoing row never carries them.
        /// </summary>
        public static OnsiteGumchimUploadRow? ToDtoType(this ManualMeterExcelRowInfoDtoViewModel self)
        {
            return new OnsiteGumchimUploadRow()
            {
                NotificationMonth = self.NotificationMonth,
                RegularDay = self.RegularDay,
                SuyPk1 = self.SiGunGuCode,
                SuyPk2 = self.SuyonggaManagementNumber,
                SuyPk3 = self.FaucetNumber,
                SuyPk4 = self.SuyPk4,
                SuyPk5 = self.Bungu,
                SuyName = self.SuyName,
                MeterValue = self.MeterValue,
                UsagedValue = self.UsagedValue,
                GumchimCd = self.GumchimCd,
                GumchimDt = self.GumchimDt,
                Note = self.Note,
                ImgData = self.StrImgData,
                MeterManName = self.MeterManName
            };
        }

        // DTO : 직접검침 업로드 완료 등록
        public static ManualMeterUploadResultInfoDtoViewModel? ToQuarelixBasicType(this DirectMeterGumchimUploadRegistResponseDTO self)
        {
            // Sets SuccessCount and FailCount, not the UploadSuccessCount and UploadFailCount pair
            // that the confirm overload sets. RequestCount becomes TotalRowCount.
            return new ManualMeterUploadResultInfoDtoViewModel()
            {
                TotalRowCount = self.RequestCount,
                SuccessCount = self.SuccessCount,
                FailCount = self.FailCount,

                UploadKey = self.UploadKey,
            };
        }

        // DTO : 직접검침 업로드 행 목록
        public static ManualMeterUploadResultInfoDtoViewModel? ToQuarelixBasicType(this DirectMeterGumchimUploadRowListResponseDTO self)
        {
            // Only the row list is filled; all counts and the upload key keep their defaults.
            return new ManualMeterUploadResultInfoDtoViewModel()
            {
                UpLoadDataList = self.DataList.Select(c => c.ToDtoType()),
            };
        }

        // DTO : 원격검침대상 변경상태조회 : 검침종별 집계
        public static ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel? ToQuarelixBasicType(this RmTargetChangeStatusOverviewResponseDTO self)
        {
            ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel resultViewModel = null;

            // Unlike the paged overloads, this one checks only for null and does not call
            // IsValidGetResponseBaseDTO.
            if (self is null)
            {
                return null;
            }

            // Deferred query: each status item becomes an unselected selectable item that wraps
            // the source item i.
            IEnumerable<SelectableItemViewModel<ItemStatusInfo>> targetInfoList = self.RmTargetChangeStatusList.Select(i =>
            {
                // ItemId is cast to RmTargetChangeStatus, and the text shown is that enum value's
                // display-attribute name.
                string str = UtilExtensions.GetDisplayAttributeInfo((RmTargetChangeStatus)i.ItemId, DisplayAttrType.NAME);

                bool isSelected = false;
                bool isNew = i.IsNew;
                // Cnt1 is widened to double to fit the constructor's count argument.
                double cnt = i.Cnt1;

                return new SelectableItemViewModel<ItemStatusInfo>(str, isSelected, i, true, false, isNew, 0, cnt, null, null);
            });

            resultViewModel = new ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel()
            {
                OperationSuyonggaCount = self.OperSuyCnt
            };

            // The list is assigned only when the query yields items; otherwise the property keeps
            // its initial value. IsNullOrEmpty enumerates the query at least once here.
            if (targetInfoList.IsNullOrEmpty() == false)
            {
                resultViewModel.RemoteTargetChangeStatusList = targetInfoList;
            }

            return resultViewModel;
        }

        // DTO : 원격검침대상 변경상태조회 : 원격검침대상 게시판
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? ToQuarelixBasicType(this RmTargetChangeStatusBoardListResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
            {
                return null;
            }

            // Items whose converted SuyonggaInfo is null are dropped, while the page metadata
            // stays as the server sent it. For example, 20 rows with 2 lacking customer info give
            // 18 items but an unchanged FilteredResultCount.
            IEnumerable<SuyonggaTotalInfoDtoViewModel> targetInfosWithSuyonggaInfo = self.DataList.Select(i =>
            {
                return i.ToQuarelixBasicSuyonggaTotalInfoType();
            }).Where(i => i.SuyonggaInfo is not null);

            var resultViewModel = new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>
                (
                self.FilteredResultCount,
                self.TotalPageCount,
                self.PageIndex,
                targetInfosWithSuyonggaInfo
                );

            return resultViewModel;
        }

        // DTO : 수용가 비고 목록(조회)
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? ToQuarelixBasicType(this SuyonggaNoteListResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
            {
                return null;
            }

            // Null entries are removed before conversion, which the other two board overloads do
            // not do.
            IEnumerable<SuyonggaTotalInfoDtoViewModel> targetInfosWithSuyonggaInfo = self.DataList.Where(i => i is not null).Select(i =>
            {
                return i.ToQuarelixBasicSuyonggaTotalInfoType();
            }).Where(i => i.SuyonggaInfo is not null);

            var resultViewModel = new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>
                (
                self.FilteredResultCount,
                self.TotalPageCount,
                self.PageIndex,
                targetInfosWithSuyonggaInfo
                );

            return resultViewModel;
        }

        // DTO : 수용가 유지보수 게시판
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? ToQuarelixBasicType(this SuyonggaMaintenanceBoardListResponseDTO self)
        {
            if (IsValidGetResponseBaseDTO(self) == false)
            {
                return null;
            }

            // Same drop rule as the remote-target board: items without SuyonggaInfo are left out,
            // and the counts are passed through unchanged.
            IEnumerable<SuyonggaTotalInfoDtoViewModel> targetInfosWithSuyonggaInfo = self.DataList.Select(i =>
            {
                return i.ToQuarelixBasicSuyonggaTotalInfoType();
            }).Where(i => i.SuyonggaInfo is not null);

            var resultViewModel = new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>
                (
                self.FilteredResultCount,
                self.TotalPageCount,
                self.PageIndex,
                targetInfosWithSuyonggaInfo
                );

            return resultViewModel;
        }
    }
}
