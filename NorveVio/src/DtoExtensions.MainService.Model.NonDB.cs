using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio;


// DtoExtensions.cs에 있어도 되나 여기서 DB 객체랑 연결되어 있을 것 같은 타입 확장
// 코드 가독성을 위해 명확하게 분리
public static partial class DtoExtensions
{
    // **************************************************************************
    // DB 연동되지 않은 값 정보 생성 시
    // Whole Data... 수용가 리스트 전체 정보 객체 SuyonggaTotalInfoDtoViewModel
    // **************************************************************************

    #region DtoExtensions
    /// <summary>
    /// TargetInfo 클래스에 수용가 리스트 전체 정보 DtoViewModel 형식으로 매핑 (DB 정보 없는 것)
    /// </summary>
    /// <param name="self">원본 데이터</param>
    public static SuyonggaTotalInfoDtoViewModel? ToQuarelixBasicSuyonggaTotalInfoType(this TargetInfo self)
    {
        // A null record throws before the try block, so the caller sees the exception. Any failure
        // during mapping is logged instead and returns null, so callers must handle both outcomes.
        if (self is null) throw new ArgumentNullException(nameof(TargetInfo));

        try
        {
            // 수용가 리스트의 "정보"
            var info = self?.SuyonggaInfo?.ToQuarelixBasicType();

            // 수용가 프로젝트 정보
            var hisProjectSuyonggaMap = (self.HisProjectSuyonggaMap != null && !string.IsNullOrWhiteSpace(self.HisProjectSuyonggaMap.MapKey)) ? self.HisProjectSuyonggaMap.ToQuarelixBasicType() : null;

            // 수용가 미터 모델 정보 변경 이력
            var hisMeterSuyonggaMap = (self.HisMeterSuyonggaMap != null && !string.IsNullOrWhiteSpace(self.HisMeterSuyonggaMap.MeterSuyonggaMapKey)) ? self.HisMeterSuyonggaMap.ToQuarelixBasicType() : null;

            // 프로젝트 업체 정보
            var projectCompanyInfo = self?.HisProjectCompanyMap?.ToQuarelixBasicType();
            // The meter-side project company map is kept apart from the project company map so
            // screens can show each one separately.
            var projectCompanyInfoByMeterUnit = self?.HisProjectCompanyMapForMeter?.ToQuarelixBasicType();

            // The remote-device service company and the meter service company are mapped
            // separately because each unit can have its own company.
            var tmpRemoteUnitAsCompanyInfo = self?.RmAsCompanyInfo?.ToQuarelixBasicType(); // 원격 장비 업체 정보
            var tmpMeterUnitAsCompanyInfo = self?.MeterAsCompanyInfo?.ToQuarelixBasicType(); // 계량기 업체 정보

            // 수용가 리스트의 "정보"에서 빌드 상태 정보 BuildStatus & 수용가 메모
            if (info is not null)
            {
                // 수용가 프로젝트 빌드 상태 정보
                if (hisProjectSuyonggaMap is not null) info.BuildStatus = hisProjectSuyonggaMap.BuildStatus;
                else info.BuildStatus = (LanvoRix.BuildStatus)(-1);

                // 수용가 메모
                if (self.SuyonggaNote is null || string.IsNullOrWhiteSpace(self.SuyonggaNote.SuyNoteKey))
                {
                    info.SuyonggaMemo!.IsValidSuyonggaMemo = false;
                }
                else
                {
                    info.SuyonggaMemo!.IsValidSuyonggaMemo = true;
                    info.SuyonggaMemo = self?.SuyonggaNote?.ToQuarelixBasicType();
                }
            }

            // 수용가 유지보수 정보 변경 이력
            var hisSuyonggaMaintenance = self?.HisSuyonggaMaintenance?.ToQuarelixBasicType();

            // 수용가 유지보수 썸네일
            var hisSuyonggaMaintenanceThumbnail = self?.HisSuyonggaMaintenanceThumb?.ToQuarelixBasicType();

            // 업체 타입 정보
            var uploadCompanyType = self?.CompanyType?.ToQuarelixBasicType();

            // 원격 장비 또는 계량기에 등록된 "업체 정보"
            var uploadCompanyInfo = self?.CompanyInfo?.ToQuarelixBasicType();

            // Type and operation fields are copied onto the company info only when both objects
            // exist. Otherwise the company info keeps whatever its own mapping produced.
            if (uploadCompanyInfo is not null && uploadCompanyType is not null)
            {
                // 업체정보 타입 정보 map 연결
                uploadCompanyInfo.CompanyTypeId = uploadCompanyType.CompanyTypeId;
                uploadCompanyInfo.CompanyTypeMemo = uploadCompanyType.CompanyTypeMemo;

                // 업체정보 관련 장비 운용 정보 map 연결
                uploadCompanyInfo.IspType = uploadCompanyType.IspType;
                uploadCompanyInfo.CommType = uploadCompanyType.CommType;
                uploadCompanyInfo.ProtocolType = uploadCompanyType.ProtocolType;
                uploadCompanyInfo.IspCommType = uploadCompanyType.IspCommType;
            }

            // A/S 미처리 항목 리스트 ReqAsBoardList
            var ie_afterServiceItem = Enumerable.Empty<AfterServiceItemDtoViewModel>();
            // If the board list is null, empty, or has no usable entries, it stays an empty
            // sequence. AfterServiceItemNotDone then comes out null.
            if (!self!.ReqAsBoardList.IsNullOrEmpty())
            {
                // Entries that are null or have a blank AsBoardKey are dropped, so the rest can be
                // mapped without null checks.
                var afterServiceItemList = self.ReqAsBoardList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.AsBoardKey));
                if (afterServiceItemList.Any())
                {
                    // Select is deferred, so each enumeration of the list maps the items again.
                    // AfterServiceItemNotDone maps only the first item, once.
                    ie_afterServiceItem = afterServiceItemList.Select(i => i.ToQuarelixBasicType());
                }
            }

            // 수용가 원격 금지 정보
            var prohibit = self.SuyonggaRmProhibit?.ToQuarelixBasicType();

            // 수용가 재등록 정보
            var registed = self.SuyonggaReRegist?.ToQuarelixBasicType();

            // 수용가 전체 정보
            var total = new SuyonggaTotalInfoDtoViewModel()
            {
                OriginalTargetInfo = self, // 원본

                TargetAlarmStatus = self!.TargetAlarmStatus, // 수용가 리스트 정보 경보 표출 정보

                SuyonggaInfo = info, // 수용가 정보
                CityCdInfo = self?.CityCdInfo, // 수용가 지역 정보

                InterestGroupInfo = self?.SuyonggaUserFavoritesGroup?.ToQuarelixBasicType(), // 관심그룹
                CompanyInfoDtoInfo = uploadCompanyInfo,
                CompanyTypeDtoInfo = uploadCompanyType,

                MeterManInfo = self?.MeterManInfo?.ToQuarelixBasicType(),

                RemoteUnitInfo = self?.RmUnitInfo?.ToQuarelixBasicType(), // RM
                TerminatedRmUnitDataInfo = self?.ToQuarelixBasicType(),

                MeterUnitInfo = self?.MeterUnitInfo?.ToQuarelixBasicType(),
                MeterCaliberInfo = self?.MeterGuDefine?.ToQuarelixBasicType(),

                MeterModelInfo = self?.ModelInfo?.ToQuarelixBasicType(),

                IsCalibrationCodeByFaucetClosure = self.IsJojungCodeSuyClosure,
                IsMeterTypeByAMR = self.IsMeterTypeAmr,

                MeterModelInstallRstInfo = self?.MeterUnitInstallResult?.ToQuarelixBasicType(),

                ProjectInfo = self?.HisProject?.ToQuarelixBasicType(), // 수용가 프로젝트 정보
                ProjectSuyonggaInfo = hisProjectSuyonggaMap, // 수용가 프로젝트 정보, DB 의 수용가 날짜 정보

                ProjectCompanyInfo = projectCompanyInfo,
                ProjectCompanyInfoByMeterUnit = projectCompanyInfoByMeterUnit,

                RemoteUnitAsCompanyInfo = tmpRemoteUnitAsCompanyInfo, // 원격 장비 업체
                MeterUnitAsCompanyInfo = tmpMeterUnitAsCompanyInfo, // 계량기 업체

                LocGovCodeInfo = self?.LocGovCodeInfo?.ToQuarelixBasicType(),
                BLocGovCodeInfo = self?.BLocGovCodeInfo?.ToQuarelixBasicType(),

                BlockInfo = self?.BlockInfo?.ToQuarelixBasicType(), // 블록 정보
                SmallBlockInfo = self?.SmallBlockInfo?.ToQuarelixBasicType(), // 블록 정보

                // 현재 수용가, 계량기 공용
                HistoryBySuyonggaMaintenance = hisSuyonggaMaintenance,

                HistoryByRmUnitMaintenance = self?.HisRmMaintenance?.ToQuarelixBasicType(), // 수용가 원격 감시 장비 정지 이력...
                HistoryByRmUnitRecall = self?.HisRmUnitRecall?.ToQuarelixBasicType(), // 원격 감시 장비 이력...

                HistoryByMeterUnitMaintenance = hisMeterSuyonggaMap, // 수용가 미터 모델 정보 변경 이력...

                HistoryByMeterUnitFreezing = self?.HisSuyonggaMaintenanceMeterFreezing?.ToQuarelixBasicType(), // 수용가 계량기 동결 해제 이력...

                AfterServiceItemNotDoneList = ie_afterServiceItem, // A/S 미처리 항목 리스트
                AfterServiceItemNotDone = ie_afterServiceItem?.FirstOrDefault(),

                RemoteTargetChangeType = self.RmTargetChangeType, // RM Change Type...

                YesterDayCommunicationRate = self is CommOverData ? ((CommOverData)self).YesterDayCommunicationRate : null, // 전날 통신율..

                CommOverFirstDateTime = self is CommOverData ? ((CommOverData)self).StartDateTime : null,

                MeterWorkAllocList = self?.MeterWorkAllocList,
                MeterUnitJobHistoryMemo = self?.MeterUnitJobHisMemo,

                ProjectProhibitInfo = prohibit,

                AfterServiceItemInfo = self?.ReplyAsBoard?.ToQuarelixBasicType(),

                ReRegistSiteInfo = registed,
            };

            // 유지보수 구분에 따라 썸네일을 계량기 / 원격감시장비 목록으로 분류
            if (hisSuyonggaMaintenance is not null)
            {
                // Only METER_MAINTENANCE and METER_MODEL_CHANGE put the thumbnails in the meter
                // list; every other maintenance type puts them in the remote-device list. Only one
                // of the two lists is ever set. IsRemoteUnitThumbnail is only set when thumbnails
                // exist, so with no thumbnails it keeps its default. If there is no maintenance
                // record, neither list is filled, even when thumbnails were received.
                if (hisSuyonggaMaintenance.MngType == MngType.계량기관리_유지관리 || hisSuyonggaMaintenance.MngType == MngType.계량기관리_교체설치)
                {
                    total.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = hisSuyonggaMaintenanceThumbnail;
                    if (hisSuyonggaMaintenanceThumbnail != null) total.IsRemoteUnitThumbnail = false; // 계량기
                }
                else
                {
                    total.HistoryBySuyonggaMaintenanceThumbnailList = hisSuyonggaMaintenanceThumbnail;
                    if (hisSuyonggaMaintenanceThumbnail != null) total.IsRemoteUnitThumbnail = true; // 원격감시장비
                }
            }

            // A result is returned even when the record carried almost no sections; the missing
            // parts are simply left null.
            return total;
        }
        catch (Exception theEx)
        {
            // Exception type, message and stack trace go into one debug log entry, one per line,
            // before the null result is returned.
            LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", theEx.GetType(), theEx.Message, theEx.StackTrace), LogType.DEBUG, LogSrcType.PC, true);

            return null;
        }
    }

    /// <summary>
    /// TargetInfo 클래스에 원격 장비 전용 수용가 리스트 전체 정보 DtoViewModel 형식으로 매핑 (DB 정보 없는 것)
    /// </summary>
    /// <param name="self">원본 데이터</param>
    public static SuyonggaTotalInfoDtoViewModel? ToQuarelixBasicRemoteUnitSuyonggaTotalInfoType(this TargetInfo self)
    {
        // A null record throws here. Failures inside the try block are logged and turn into a null
        // result.
        if (self is null) throw new ArgumentNullException(nameof(TargetInfo));

        try
        {
            // 수용가 리스트의 "정보"
            var info = self?.SuyonggaInfo?.ToQuarelixBasicType();

            // 각 공용 정보는 TargetInfo 에서 가져옴...
            var hisProjectSuyonggaMap = self?.HisProjectSuyonggaMap?.ToQuarelixBasicType();

            var projectCompanyInfo = self?.HisProjectCompanyMap?.ToQuarelixBasicType();
            var projectCompanyInfoByMeterUnit = self?.HisProjectCompanyMapForMeter?.ToQuarelixBasicType();

            // Unlike the full mapping, the project map here is used without a MapKey check. A map
            // with a blank key still supplies BuildStatus instead of the -1 value.
            if (info is not null)
            {
                // 수용가 프로젝트 빌드 상태 정보
                if (hisProjectSuyonggaMap is not null) info.BuildStatus = hisProjectSuyonggaMap.BuildStatus;
                else info.BuildStatus = (LanvoRix.BuildStatus)(-1);
            }

            // 현재 수용가, 계량기 공용
            var hisSuyonggaMaintenance = self?.HisSuyonggaMaintenance?.ToQuarelixBasicType();

            // ToList fixes the thumbnail sequence at mapping time. The full mapping keeps whatever
            // sequence ToQuarelixBasicType returns.
            var hisSuyonggaMaintenanceThumbnail = self?.HisSuyonggaMaintenanceThumb?.ToQuarelixBasicType()?.ToList(); // 수용가 유지보수 썸네일...

            var uploadCompanyType = self?.CompanyType?.ToQuarelixBasicType();

            var uploadCompanyInfo = self?.CompanyInfo?.ToQuarelixBasicType();

            // Same merge as the full mapping: type memo, ISP, comm, protocol and ISP-comm types
            // come from the company type only when both are present.
            if (uploadCompanyInfo is not null && uploadCompanyType is not null)
            {
                uploadCompanyInfo.CompanyTypeId = uploadCompanyType.CompanyTypeId;
                uploadCompanyInfo.CompanyTypeMemo = uploadCompanyType.CompanyTypeMemo;

                uploadCompanyInfo.IspType = uploadCompanyType.IspType;
                uploadCompanyInfo.CommType = uploadCompanyType.CommType;
                uploadCompanyInfo.ProtocolType = uploadCompanyType.ProtocolType;
                uploadCompanyInfo.IspCommType = uploadCompanyType.IspCommType;
            }

            var prohibit = self.SuyonggaRmProhibit?.ToQuarelixBasicType();

            var registed = self.SuyonggaReRegist?.ToQuarelixBasicType();

            //! 수용가 전체 정보...
            var total = new SuyonggaTotalInfoDtoViewModel()
            {
                OriginalTargetInfo = self,

                TargetAlarmStatus = self!.TargetAlarmStatus,

                // 수용가 정보
                SuyonggaInfo = info,
                CityCdInfo = self?.CityCdInfo,

                CompanyInfoDtoInfo = uploadCompanyInfo,
                CompanyTypeDtoInfo = uploadCompanyType,

                RemoteUnitInfo = self?.RmUnitInfo?.ToQuarelixBasicType(),
                MeterUnitInfo = self?.MeterUnitInfo?.ToQuarelixBasicType(),

                IsCalibrationCodeByFaucetClosure = self.IsJojungCodeSuyClosure,
                IsMeterTypeByAMR = self.IsMeterTypeAmr,

                ProjectSuyonggaInfo = hisProjectSuyonggaMap,
                ProjectCompanyInfo = projectCompanyInfo,
                ProjectCompanyInfoByMeterUnit = projectCompanyInfoByMeterUnit,

                HistoryBySuyonggaMaintenance = hisSuyonggaMaintenance,

                ProjectProhibitInfo = prohibit,

                ReRegistSiteInfo = registed,
            };

            // 유지보수 구분에 따라 썸네일을 계량기 / 원격감시장비 목록으로 분류
            if (hisSuyonggaMaintenance is not null)
            {
                // Same split as the full mapping: meter maintenance and meter model change go to
                // the meter list, and all other types go to the remote-device list. The flag is
                // left untouched when there are no thumbnails.
                if (hisSuyonggaMaintenance.MngType == MngType.계량기관리_유지관리 || hisSuyonggaMaintenance.MngType == MngType.계량기관리_교체설치)
                {
                    total.HistoryBySuyonggaMaintenanceThumbnailByMeterUnitList = hisSuyonggaMaintenanceThumbnail;
                    if (hisSuyonggaMaintenanceThumbnail != null) total.IsRemoteUnitThumbnail = false; // 계량기
                }
                else
                {
                    total.HistoryBySuyonggaMaintenanceThumbnailList = hisSuyonggaMaintenanceThumbnail;
                    if (hisSuyonggaMaintenanceThumbnail != null) total.IsRemoteUnitThumbnail = true; // 원격감시장비
                }
            }

            // This result fills only the fields the remote-device screens use. The rest, such as
            // meter model, block and history details, stay unset.
            return total;
        }
        catch (Exception theEx)
        {
            // Logged the same way as the full mapping before null is returned.
            LogUtil.AddLog(string.Format("{0}\r\n{1}\r\n{2}", theEx.GetType(), theEx.Message, theEx.StackTrace), LogType.DEBUG, LogSrcType.PC, true);

            return null;
        }
    }

    /// <summary>
    /// TargetInfo 클래스에 원격 감시 장비 리스트 데이터 DtoViewModel 형식으로 매핑
    /// </summary>
    /// <param name="self">원본 데이터</param>
    public static RemoteUnitInfoDtoViewModel? ToQuarelixBasicRemoteUnitInfoType(this TargetInfo self)
    {
        // Returns null when the record has no remote-device section. Calling this on a null record
        // throws NullReferenceException, because an extension method does not guard the receiver.
        return self.RmUnitInfo?.ToQuarelixBasicType();
    }

    /// <summary>
    /// TargetInfo 클래스에 계량기 감시 리스트 데이터 해당 DtoViewModel 형식으로 매핑
    /// </summary>
    /// <param name="self">원본 데이터</param>
    public static MeterUnitInfoDtoViewModel? ToQuarelixBasicMeterUnitInfoType(this TargetInfo self)
    {
        // Null when the record has no meter section; a null record throws.
        return self.MeterUnitInfo?.ToQuarelixBasicType();
    }

    /// <summary>
    /// TargetInfo 클래스에 수용가가 소속된 "프로젝트" 업체 리스트 데이터 해당 DtoViewModel 형식으로 매핑
    /// </summary>
    /// <param name="self">원본 데이터</param>
    public static ProjectCompanyInfoDtoViewModel? ToQuarelixBasicProjectCompanyInfoType(this TargetInfo self)
    {
        // Null when the record has no project company map.
        return self.HisProjectCompanyMap?.ToQuarelixBasicType();
    }

    /// <summary>
    /// TargetInfo 클래스에 수용가가 소속된 "프로젝트" - "계량기" 연결 업체 리스트 데이터 해당 DtoViewModel 형식으로 매핑
    /// </summary>
    /// <param name="self">원본 데이터</param>
    public static ProjectCompanyInfoDtoViewModel? ToQuarelixBasicMeterUnitProjectCompanyInfoType(this TargetInfo self)
    {
        // Null when the record has no meter-side project company map.
        return self.HisProjectCompanyMapForMeter?.ToQuarelixBasicType();
    }

    /// <summary>
    /// 원격지 데이터 정보 매핑
    /// </summary>
    /// <param name="self">원본 데이터</param>
    public static SuyonggaTotalInfoDtoViewModel? ToQuarelixBasicRemoteUnitInfoType(this RmUnitUploadInfoExtension self)
    {
        // The save and modify audit fields come from the base DML data and are copied one by one
        // onto the view model.
        var baseInfo = self.FromBaseDml();

        // There is no try/catch here, so any exception from the nested mappings reaches the caller
        // instead of becoming a null result.
        var inter = new SuyonggaTotalInfoDtoViewModel()
        {
            SaveTime = baseInfo.SaveTime,
            SaveUserID = baseInfo.SaveUserID,
            SaveUserSequenceID = baseInfo.SaveUserSequenceID,
            ModifyTime = baseInfo.ModifyTime,
            ModifyUserID = baseInfo.ModifyUserID,
            ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
            SaveUserInfo = baseInfo.SaveUserInfo,
            ModifyUserInfo = baseInfo.ModifyUserInfo,
            CommChargeInfo = self.CommCharge.ToQuarelixBasicType(),
            CompanyInfoDtoInfo = self.CompanyInfo.ToQuarelixBasicType(),
            CompanyTypeDtoInfo = self.CompanyType.ToQuarelixBasicType(),
            RemoteUnitUploadInfo = self.ToQuarelixBasicType(),

            RmunitUploadRegisterCount = self.RegisterCount,
        };

        // The registration count is carried over as received, next to the mapped upload info.
        return inter;
    }
    #endregion DtoExtensions
}
