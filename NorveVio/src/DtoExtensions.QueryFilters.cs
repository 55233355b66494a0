/*
 * Converts the search-filter view models of the remote metering screens into the filter DTOs sent
 * to the server, and builds a few view models back from DTOs. Each forward converter first chooses
 * which customer-key fields to fill by switching on the view model's site code. It then copies the
 * other criteria, trims free-text fields with a null-conditional Trim, passes end dates through
 * EndOfDay and projects selected list items to their ids. The methods share no state: each reads
 * only its argument and returns a new object, so they can be called in any order. Some converters
 * throw ArgumentNullException when a required district or division selection is null. Several DTO
 * id lists are deferred LINQ queries that still read the view model's lists whenever they are
 * enumerated.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 스마트원격 검색DtoType 신규 추가시 확장 메서드. 
    /// DtoType [From->To] 각각의 확장 메서드를 추가해 주어야 한다.
    /// </summary>
    public static partial class DtoExtensions
    {

        /// <summary>
        /// 리모트유닛/자산 조회 필터 뷰모델 =&gt; 원격검침 DTO(통신 DTO)
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static FilterRmAssetInfo
            ToFilterRemoteUnitAssetDtoType(
                this QueryFilterBaseDtoViewModel self
            )
        {
            // All six keys start null. A site's case fills only some of them, and the ?.Trim() in
            // the initializer keeps the rest null rather than turning them into strings.
            string? SuyPk1 = null;
            string? SuyPk2 = null;
            string? SuyPk3 = null;
            string? SuyPk4 = null;
            string? SuyPk5 = null;
            string? SuyPkFull = null;

            // Which customer-number fields reach the server depends on the site code. The PRIDENIX
            // family and the default send the customer number in SuyPk2, the management number in
            // SuyPkFull and BunGu in SuyPk5. The KWP family and SCAND send only SuyPkFull and
            // SuyPk5. The SiGunGu-based sites send the selected MstCode in SuyPk1 and the
            // management number in SuyPk2. The H_KENERGY family sends only SuyPk2. SuyPk3 and
            // SuyPk4 are never filled, so they always stay null. Every later converter repeats
            // this same mapping, and a change here has to be made in all of them.
            switch (
                    self.CustomerSite

                    )
            {
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    {
                        SuyPk2 = self.SuyonggaCustomerNumberInternal;

                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    {
                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    {
                        // SelectedSiGunGu may be null. Then ?. yields null, so SuyPk1 is sent as
                        // null and nothing throws, while SuyPk2 still carries the management
                        // number. For example, " A12 " becomes "A12" after the trim below.
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                case ServerCode.충주:
                case ServerCode.충주_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                case ServerCode.담양:
                case ServerCode.담양_외부:
                    {
                        // For 담양 only the management number is read. Whatever the user put in
                        // BunGu, the customer number or the SiGunGu selection does not reach the
                        // DTO for these two codes.
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                case ServerCode.안성:
                case ServerCode.안성_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                case ServerCode.시연:
                    {
                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
                // 개발서버 and 포팅서버 take the SiGunGu layout, not the default branch. A run against
                // them therefore fills SuyPk1/SuyPk2 rather than the SuyPk2/SuyPkFull/SuyPk5
                // combination.
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                // Any site code not listed above, including one added later, falls back to the
                // PRIDENIX layout.
                default:
                    {
                        SuyPk2 = self.SuyonggaCustomerNumberInternal;

                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
            }

            // Holds at most one id: the selected project's ProjectId. It is added only when that
            // entry has a payload and is not the dummy entry; otherwise the list is sent empty.
            // SelectedTargetProject itself is dereferenced without a null check, so it has to be
            // set.
            List<int> prjId = new List<int>();
            if (self.SelectedTargetProject.Payload != null && self.SelectedTargetProject.IsDummy == false)
            {
                int projectId = self.SelectedTargetProject.Payload.ProjectId;
                prjId.Add(projectId);
            }

            // CommChargeId is materialized with ToList, so it is a snapshot of the selection at
            // call time, and a null SelectedCommChargeInfoList makes Select throw
            // ArgumentNullException here. Start dates pass as they are while both end dates go
            // through EndOfDay. RmAssetItemText is trimmed, so whitespace-only text becomes an
            // empty string, not null.
            return new FilterRmAssetInfo
            {
                ProjectIdList = prjId,
                RmAssetDateType = self.SelectedRmAssetDateType,
                RmAssetFromDateTime = self.StartDate,
                RmAssetToDateTime = self.EndDate.EndOfDay(),
                RmAssetItemType = self.SelectedRmAssetItemType,
                RmAssetItemTypeValue = self.RmAssetItemText?.Trim(),
                CommChargeId = self.SelectedCommChargeInfoList.Select(c => c.CommChargeId).ToList(),

                DeliveryMethod = self.SelectedDeliveryType,

                SuyPk1 = SuyPk1?.Trim(),
                SuyPk2 = SuyPk2?.Trim(),
                SuyPk3 = SuyPk3?.Trim(),
                SuyPk4 = SuyPk4?.Trim(),
                SuyPk5 = SuyPk5?.Trim(),
                SuyPkFull = SuyPkFull?.Trim(),
                SuyName = self.SuyonggaName?.Trim(),
                SuyAddr = self.Address?.Trim(),

                DefectExpirationFilterType = self.SelectedDefectExpirationDateType,
                StartDefectExpirationDt = self.StartDate2,
                EndDefectExpirationDt = self.EndDate2.EndOfDay(),
            };
        }

        /// <summary>
        /// Constructs the view model from the fixed constructor arguments 2020, 2035, 1, 12 and
        /// true alone, so every call returns an equal fresh instance.
        /// </summary>
        public static QueryFilterBaseDtoViewModel ToQuarelixBasicType(
            this FilterSuyonggaInfo self)
        {
            return new QueryFilterBaseDtoViewModel(
            2020,
            2035,
            1,
            12,
            true);
        }

        /// <summary>
        /// 수용가 조회 필터 뷰모델 =&gt; 원격검침 DTO(통신 DTO)
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        public static FilterSuyonggaInfo
            ToFilterSuyonggaDtoType(
                this QueryFilterBaseDtoViewModel self
            )
        {
            // 수용가번호
            string? SuyPk1 = null;
            // Starts from the same all-null keys as the asset converter, and the ?.Trim() calls
            // below keep unfilled keys null.
            string? SuyPk2 = null;
            string? SuyPk3 = null;
            string? SuyPk4 = null;
            string? SuyPk5 = null;
            string? SuyPkFull = null;

            // Case for case this switch matches the one in ToFilterRemoteUnitAssetDtoType. As a
            // result, a customer-number search yields the same key fields on the customer screen
            // as on the asset screen.
            switch (
                    self.CustomerSite

                    )
            {
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    {
                        SuyPk2 = self.SuyonggaCustomerNumberInternal;

                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;

                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    {
                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;

                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.담양:
                case ServerCode.담양_외부:
                    {
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.안성:
                case ServerCode.안성_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.시연:
                    {
                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                default:
                    {
                        SuyPk2 = self.SuyonggaCustomerNumberInternal;

                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
            }

            // 통합 상태
            List<BuildStatus> buildStatusList = new List<BuildStatus>();
            // Each checked box adds one BuildStatus in the fixed order 교체대기, 설치가능, 설치보류, 설치완료,
            // AS점검. With all five unchecked, InstallStatusList is sent as an empty list rather
            // than null.
            if (self.IsBuildStatusReplaceReadySelected)
                buildStatusList.Add(BuildStatus.교체대기);
            if (self.IsBuildStatusInstallPossibleSelected)
                buildStatusList.Add(BuildStatus.설치가능);
            if (self.IsBuildStatusInstallHoldSelected)
                buildStatusList.Add(BuildStatus.설치보류);
            if (self.IsBuildStatusInstallDoneSelected)
                buildStatusList.Add(BuildStatus.설치완료);
            if (self.IsBuildStatusInstalledAndCheckSelected)
                buildStatusList.Add(BuildStatus.AS점검);

            // FavoritesGroupIdList and MeterManIdList are deferred Select queries, not copies.
            // They read SelectedInterestGroupList and SelectedMeterManList again each time the
            // DTO's sequences are enumerated, so changes to those lists before serialization show
            // up in the request. A null list throws ArgumentNullException here.
            return new FilterSuyonggaInfo
            {
                FavoritesGroupIdList = self.SelectedInterestGroupList.Select(i => i.BookmarkGroupID),


                SuyPk1 = SuyPk1?.Trim(),
                SuyPk2 = SuyPk2?.Trim(),
                SuyPk3 = SuyPk3?.Trim(),
                SuyPk4 = SuyPk4?.Trim(),
                SuyPk5 = SuyPk5?.Trim(),
                SuyPkFull = SuyPkFull?.Trim(),
                SuyName = self.SuyonggaName?.Trim(),
                SuyAddr = self.Address?.Trim(),

                Note = self.Memo?.Trim(),

                MeterManIdList = self.SelectedMeterManList.Select(i => i.MeterManId),

                InstallStatusList = buildStatusList,
            };
        }

        /// <summary>
        /// Only the filter group is carried into the new view model. The charge-day fields of the
        /// DTO are not copied by this method.
        /// </summary>
        public static QueryFilterByChargeInfoDtoViewModel
            ToQuarelixBasicType(
                this FilterChargingInfo self
             )
        {
            return new QueryFilterByChargeInfoDtoViewModel(null!)
            {
                QueryFilterGroup = self.QueryFilterGroupType
            };
        }

        /// <summary>
        /// Copies the charging-day criteria one to one, without the site-code switch or any
        /// trimming. ChargeBaseDayStart and ChargeBaseDayEnd go into FromGumChimIl and ToGumChimIl
        /// unchanged, with no EndOfDay applied.
        /// </summary>
        public static FilterChargingInfo
            ToFilterChargingInfoDtoType(
                this QueryFilterBaseDtoViewModel self
            )
        {
            FilterChargingInfo filter = new FilterChargingInfo
            {
                QueryFilterGroupType = self.QueryFilterGroup,
                UseChargeBaseDay = self.UseChargeBaseDay,
                GumchimPeriod = self.MeterPeriod,
                FromGumChimIl = self.ChargeBaseDayStart,
                ToGumChimIl = self.ChargeBaseDayEnd,
            };
            return filter;
        }


        /// <summary>
        /// Builds the install-status filter for the remote-unit detail screen from its own view
        /// model type. It uses the same customer-key switch plus the remote-unit id, install dates,
        /// remark codes and defect-expiration dates. Overload resolution on the view model's static
        /// type picks this ToDtoType.
        /// </summary>
        public static FilterRmInstallInfo
            ToDtoType(
                this QueryFilterByInstallStatusDetailDtoViewModel self
            )
        {
            // 수용가번호
            string? SuyPk1 = null;
            string? SuyPk2 = null;
            string? SuyPk3 = null;
            string? SuyPk4 = null;
            string? SuyPk5 = null;
            string? SuyPkFull = null;

            switch (
                    self.CustomerSite

                    )
            {
                // Trace for 인천_외부: the customer number goes to SuyPk2, the management number to
                // SuyPkFull and BunGu to SuyPk5, while SuyPk1 stays null even if a SiGunGu is
                // selected.
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    {
                        SuyPk2 = self.SuyonggaCustomerNumberInternal;

                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;

                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    {
                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;

                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.담양:
                case ServerCode.담양_외부:
                    {
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.안성:
                case ServerCode.안성_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.시연:
                    {
                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                default:
                    {
                        SuyPk2 = self.SuyonggaCustomerNumberInternal;

                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
            }


            // RmText and Remark are passed untrimmed, unlike SuyName, SuyAddr and Note.
            // MngNoteIndexList is a deferred projection of the selected remark types to their
            // MstCode values.
            return new FilterRmInstallInfo
            {
                // 필터 그룹
                QueryFilterGroupType = self.QueryFilterGroup,

                // 관심그룹
                FavoritesGroupIdList = self.SelectedInterestGroupList.Select(i => i.BookmarkGroupID),

                SuyPk1 = SuyPk1?.Trim(),
                SuyPk2 = SuyPk2?.Trim(),
                SuyPk3 = SuyPk3?.Trim(),
                SuyPk4 = SuyPk4?.Trim(),
                SuyPk5 = SuyPk5?.Trim(),
                SuyPkFull = SuyPkFull?.Trim(),
                SuyName = self.SuyonggaName?.Trim(),
                SuyAddr = self.Address?.Trim(),

                Note = self.Memo?.Trim(),
                MeterManIdList = self.SelectedMeterManList.Select(i => i.MeterManId),

                RemoteUnitUniqueIdType = self.SelectedRemoteUnitUniqueIdType,
                RmText = self.RemoteUnitUniqueId,

                StartInstallDt = self.StartDate,
                EndInstallDt = self.EndDate.EndOfDay(),

                MngNoteIndexList = self.SelectedRemoteUnitRemarkTypeList.Select(i => i.MstCode),
                MngNote = self.Remark,

                // 철거기한필터타입
                DefectExpirationFilterType = self.SelectedDefectExpirationDateType,
                // 시작 철거일
                StartDefectExpirationDt = self.StartDate2,
                // 종료 철거일
                EndDefectExpirationDt = self.EndDate2.EndOfDay(),
            };
        }
        /// <summary>
        /// Same conversion as the install-status-detail overload, but for the AS-company
        /// remote-unit view model. The defect-expiration type and dates are not set here, so those
        /// DTO properties keep whatever FilterRmInstallInfo initializes them to.
        /// </summary>
        public static FilterRmInstallInfo
            ToDtoType(
                this QueryFilterByAsCompanyStatusOnRemoteUnitDtoViewModel self
            )
        {
            // 수용가번호
            string? SuyPk1 = null;
            string? SuyPk2 = null;
            string? SuyPk3 = null;
            string? SuyPk4 = null;
            string? SuyPk5 = null;
            string? SuyPkFull = null;

            // Trace for CustomerSite = 부천_운영: only SuyPkFull and SuyPk5 are filled, from the
            // management number and BunGu. A customer number typed into
            // SuyonggaCustomerNumberInternal is then not sent at all.
            switch (
                    self.CustomerSite

                    )
            {
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    {
                        SuyPk2 = self.SuyonggaCustomerNumberInternal;

                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;

                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    {
                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;

                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.담양:
                case ServerCode.담양_외부:
                    {
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.안성:
                case ServerCode.안성_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.시연:
                    {
                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                default:
                    {
                        SuyPk2 = self.SuyonggaCustomerNumberInternal;

                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
            }


            // StartDate/EndDate become the install-date range here. EndDate passes through
            // EndOfDay while StartDate is kept as selected.
            return new FilterRmInstallInfo
            {
                // 필터 그룹
                QueryFilterGroupType = self.QueryFilterGroup,

                // 관심그룹
                FavoritesGroupIdList = self.SelectedInterestGroupList.Select(i => i.BookmarkGroupID),

                SuyPk1 = SuyPk1?.Trim(),
                SuyPk2 = SuyPk2?.Trim(),
                SuyPk3 = SuyPk3?.Trim(),
                SuyPk4 = SuyPk4?.Trim(),
                SuyPk5 = SuyPk5?.Trim(),
                SuyPkFull = SuyPkFull?.Trim(),
                SuyName = self.SuyonggaName?.Trim(),
                SuyAddr = self.Address?.Trim(),

                Note = self.Memo?.Trim(),
                MeterManIdList = self.SelectedMeterManList.Select(i => i.MeterManId),

                RemoteUnitUniqueIdType = self.SelectedRemoteUnitUniqueIdType,
                RmText = self.RemoteUnitUniqueId,

                StartInstallDt = self.StartDate,
                EndInstallDt = self.EndDate.EndOfDay(),

                MngNoteIndexList = self.SelectedRemoteUnitRemarkTypeList.Select(i => i.MstCode),
                MngNote = self.Remark,
            };
        }
        
        /// <summary>
        /// Converts the AS-company meter-unit view model into a meter install filter. It carries no
        /// filter group and no interest groups. The view model's two date ranges are reused as the
        /// replacement range and the expiration range.
        /// </summary>
        public static FilterMeterInstallInfo
            ToDtoType(
                this QueryFilterByAsCompanyStatusOnMeterUnitDtoViewModel self
            )
        {
            // 수용가번호
            string? SuyPk1 = null;
            string? SuyPk2 = null;
            string? SuyPk3 = null;
            string? SuyPk4 = null;
            string? SuyPk5 = null;
            string? SuyPkFull = null;

            // For a SiGunGu-based site with no SiGunGu chosen, only SuyPk2 reaches the server from
            // this switch.
            switch (
                    self.CustomerSite

                    )
            {
                case ServerCode.인천:
                case ServerCode.인천_외부:
                    {
                        SuyPk2 = self.SuyonggaCustomerNumberInternal;

                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;

                case ServerCode.부천:
                case ServerCode.부천_외부:
                case ServerCode.부천_운영:
                    {
                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;

                case ServerCode.시흥:
                case ServerCode.시흥_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.고양:
                case ServerCode.고양_외부:
                case ServerCode.고양_DMZ:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.구리:
                case ServerCode.구리_외부:
                case ServerCode.구리_DMZ:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.충주:
                case ServerCode.충주_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.담양:
                case ServerCode.담양_외부:
                    {
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.안성:
                case ServerCode.안성_외부:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;

                case ServerCode.시연:
                    {
                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
                case ServerCode.개발서버:
                case ServerCode.포팅서버:
                    {
                        SuyPk1 = self.SelectedSiGunGu?.MstCode;
                        SuyPk2 = self.SuyonggaManagementNumberInternal;
                    }
                    break;
                default:
                    {
                        SuyPk2 = self.SuyonggaCustomerNumberInternal;

                        SuyPkFull = self.SuyonggaManagementNumberInternal;
                        SuyPk5 = self.BunGu;
                    }
                    break;
            }


            // StartDate/EndDate fill the replacement range, and StartDate2/EndDate2 fill the
            // expiration range, whereas the install converters use the second pair for
            // defect-expiration dates. Both end values go through EndOfDay.
            return new FilterMeterInstallInfo
            {
                SuyPk1 = SuyPk1?.Trim(),
                SuyPk2 = SuyPk2?.Trim(),
                SuyPk3 = SuyPk3?.Trim(),
                SuyPk4 = SuyPk4?.Trim(),
                SuyPk5 = SuyPk5?.Trim(),
                SuyPkFull = SuyPkFull?.Trim(),
                SuyName = self.SuyonggaName?.Trim(),
                SuyAddr = self.Address?.Trim(),

                Note = self.Memo?.Trim(),
                MeterManIdList = self.SelectedMeterManList.Select(i => i.MeterManId),

                StartReplaceDt = self.StartDate,
                EndReplaceDt = self.EndDate.EndOfDay(),

                StartExpirationDt = self.StartDate2,
                EndExpirationDt = self.EndDate2.EndOfDay(),
            };
        }



        /// <summary>
        /// Reverse direction for the district/block filter. Only QueryFilterGroupType is copied
        /// back; the section type and the selected ids are not restored.
        /// </summary>
        public static QueryFilterByDistrictAndBlockDtoViewModel
            ToQuarelixBasicType(
                this FilterSectionInfo self
             )
        {
            return new QueryFilterByDistrictAndBlockDtoViewModel(null!)
            {
                QueryFilterGroup = self.QueryFilterGroupType,
            };
        }


        /// <summary>
        /// Validates the required selections and turns the district, division and block choices
        /// into id lists. SelectedDidivison is checked first, so when both it and
        /// SelectedDistrictUpper are null the exception names SelectedDidivison.
        /// </summary>
        public static FilterSectionInfo
            ToFilterDistrictAndBlockDtoType(
                this QueryFilterBaseDtoViewModel self
            )
        {
            // nameof yields only the final member name, so ParamName is "SelectedDidivison", not
            // "self".
            if (null == self.SelectedDidivison)
                throw new ArgumentNullException(nameof(self.SelectedDidivison));

            #region
            // SectionLocGovType: 법정/행정 구분 (0:행정, 1:법정)
            SectionLocGovType sectionLocGovType;
            // UpGubunList 
            List<int> upLocGovIdList = new List<int>();
            // LocGovIdList - 지역
            IEnumerable<int> locGovIdList = Enumerable.Empty<int>();
            // Division 연동검침반, 배정사업소
            List<int> divisionIdList = new List<int>();
            // 개별 선택 시군구, 개별 선택 시도구,
            IEnumerable<int> block1IdList = Enumerable.Empty<int>();
            IEnumerable<int> block2IdList = Enumerable.Empty<int>();
            #endregion

            #region
            // 연동검침반, 배정사업소
            if (self.SelectedDidivison.Payload != null && self.SelectedDidivison.IsDummy == false)
            {
                // The division list holds one DivisionId when a non-dummy division with a payload
                // is selected, and is empty otherwise.
                int payloadId = self.SelectedDidivison.Payload.DivisionId;
                divisionIdList.Add(payloadId);
            }
            // 법정 행정 구분 값 
            if (self.IsLegalDistrict == true)
                sectionLocGovType = SectionLocGovType.법정동;
            else
                sectionLocGovType = SectionLocGovType.행정동;

            // This check runs after the division list is filled and the section type is chosen;
            // any IsLegalDistrict value other than true gives 행정동. Those earlier steps touch only
            // locals, so a null upper district still aborts the conversion with nothing changed.
            if (null == self.SelectedDistrictUpper)
                throw new ArgumentNullException(nameof(self.SelectedDistrictUpper));

            // 선택한 지역 값
            if (self.SelectedDistrictUpper.Payload != null && self.SelectedDistrictUpper.IsDummy == false)
            {
                // Like the division, the upper region contributes one LocGovId only when its entry
                // is real and has a payload.
                int payloadId = self.SelectedDistrictUpper.Payload.LocGovId;
                upLocGovIdList.Add(payloadId);
            }

            // 개별 시군구, 시도구
            locGovIdList = self.SelectedDistrictLowerList.Select(i => i.LocGovId);
            // Lower districts, blocks and small blocks are deferred projections of the
            // multi-select lists. With nothing selected each is an empty sequence, and a null list
            // throws ArgumentNullException here from Select.
            block1IdList = self.SelectedBlockList.Select(i => i.BlockId);
            block2IdList = self.SelectedSmallBlockList.Select(i => i.BlockId);
            #endregion

            // The id sequences assigned here are evaluated when the DTO is enumerated, so they
            // reflect the view model's selection lists at that later moment.
            return new FilterSectionInfo
            {
                // 필터그룹
                QueryFilterGroupType = self.QueryFilterGroup,

                // section loc gov
                SectionLocGovType = sectionLocGovType,
                UpLocGovIdList = upLocGovIdList,
                LocGovIdList = locGovIdList,

                DivisionIdList = divisionIdList,

                Block1IdList = block1IdList,
                Block2IdList = block2IdList,
            };
        }




        /// <summary>
        /// Builds the customer-link search from the dates, region codes and name. Unlike the
        /// district/block converter it sends region codes, and it requires both
        /// SelectedDistrictUpper and SelectedDistrictLower to be non-null.
        /// </summary>
        public static SuyonggaLinkSearch
            ToFilterSuyonggaLinkSearchDtoType(
                this QueryFilterBaseDtoViewModel self
            )
        {
            // SectionLocGovType: 법정/행정 구분 (0:행정, 1:법정)
            SectionLocGovType sectionLocGovType;
            // UpLocGovIds 
            List<int> upLocGovIdList = new List<int>();
            // UpLocGovCode 
            List<string> upLocGovCodeList = new List<string>();
            // LocGovIdList - 지역
            IEnumerable<int> locGovIdList = Enumerable.Empty<int>();
            // LocGovCodeList - 지역
            List<string> locGovCodeList = new List<string>();

            // 법정 행정 구분 값 
            if (self.IsLegalDistrict == true)
                sectionLocGovType = SectionLocGovType.법정동;
            else
                sectionLocGovType = SectionLocGovType.행정동;

            // Thrown before any region code is collected; the section type chosen above is lost
            // with the exception.
            if (null == self.SelectedDistrictUpper)
                throw new ArgumentNullException(nameof(self.SelectedDistrictUpper));
            // 선택한 지역 값
            if (self.SelectedDistrictUpper.Payload != null && self.SelectedDistrictUpper.IsDummy == false)
            {
                int payloadId = self.SelectedDistrictUpper.Payload.LocGovId;
                upLocGovIdList.Add(payloadId);
                // The code list gets at most one entry, which becomes UpLocGovCode through
                // FirstOrDefault. With no real upper region selected, UpLocGovCode is null.
                string payloadCode = self.SelectedDistrictUpper.Payload.LocGovCode;
                upLocGovCodeList.Add(payloadCode);
            }

            // 개별 시군구, 시도구
            locGovIdList = self.SelectedDistrictLowerList.Select(i => i.LocGovId);

            // The lower district is required here as a single selection. Its LocGovCode is added
            // only for a real entry with a payload, so LocGovCodeList has zero or one element.
            if (null == self.SelectedDistrictLower)
                throw new ArgumentNullException(nameof(self.SelectedDistrictLower));
            // 선택한 지역 값
            if (self.SelectedDistrictLower.Payload != null && self.SelectedDistrictLower.IsDummy == false)
            {
                string payloadCode = self.SelectedDistrictLower.Payload.LocGovCode;
                locGovCodeList.Add(payloadCode);
            }

            // Dates and name are copied as they are. EndDate does not go through EndOfDay here and
            // SuyonggaName is not trimmed, unlike in the filter converters above.
            return new SuyonggaLinkSearch()
            {
                // 날짜
                FromDateTime = self.StartDate,
                ToDateTime = self.EndDate,
                // 지역
                SectionLocGovType = sectionLocGovType,
                UpLocGovCode = upLocGovCodeList.FirstOrDefault(),
                LocGovCodeList = locGovCodeList,
                // 수용가명
                SuyName = self.SuyonggaName,
            };
        }


        /// <summary>
        /// Converts a TargetInfo into the customer info view model and sets its memo from the
        /// customer note. If self or its SuyonggaInfo is null, the null-conditional chain leaves
        /// temp null and the method returns null.
        /// </summary>
        public static SuyonggaInfoDtoViewModel
            ToQuarelixBasicSuyonggaInfoType(
                this TargetInfo self
            )
        {
            var temp = self?.SuyonggaInfo?.ToQuarelixBasicType();  

            if(temp != null)
            {
                // A note counts as present only when SuyonggaNote exists and its SuyNoteKey has a
                // non-whitespace character. A key of "  " takes the invalid branch.
                if (self?.SuyonggaNote == null || String.IsNullOrWhiteSpace(self.SuyonggaNote.SuyNoteKey))
                {
                    // In this branch the memo object from the customer conversion is kept and only
                    // flagged.
                    temp.SuyonggaMemo.IsValidSuyonggaMemo = false;
                }
                else
                {
                    // The flag is set first and the memo is then replaced by the converted note.
                    // The returned memo is therefore the new object produced by the note
                    // conversion.
                    temp.SuyonggaMemo.IsValidSuyonggaMemo = true;
                    temp.SuyonggaMemo = self?.SuyonggaNote?.ToQuarelixBasicType();
                }
            }

            return temp!;
        }


    }
}
