/*
 * Converts records and response objects into view-model or message types, and a few of those back
 * again, for meter-change uploads, alarm summaries, task queues, cancel exports, devices, GIS
 * layer and attribute mappings, tech-support results, login, district checks and file metadata.
 * Most record-to-view conversions call FromBaseDml first and copy its eight save/modify audit
 * fields onto the new object before the type-specific fields. The reverse conversion of an upload
 * deconstructs the tuple from ToBaseDml instead. List-response conversions check
 * IsValidGetResponseBaseDTO, then map each DataList element through the matching single-item
 * overload. No state is shared between methods; each call builds and returns a new object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;

namespace NorveVio;

/// <summary>
/// 데이터 모델리를 위한 확장 메소드
/// </summary>
public static partial class DtoExtensions
{
    /// <summary>
    /// 검침 계량기 교체 업로드 정보 목록 확장메서드
    /// </summary>
    public static MeterUnitChangeUploadInfoDtoViewModel ToQuarelixBasicType(this MeterUnitChangeUploadInfoExtension self)
    {
        // The audit values (save and modify time, user IDs, sequence IDs and user info) come from
        // the shared base conversion and are copied field by field into the initializer below.
        var baseVm = FromBaseDml(self);
        var file = self.MeterUnitChangeUploadFile.ToQuarelixBasicType();
        // The converted file is checked for null before CustomKey is set, so an upload with no
        // file view model leaves MeterUnitChangeUploadFileInfo null. When it is set, CustomKey
        // comes from the file record's own ChangeUploadKey.
        if (file != null)
            file.CustomKey = self.MeterUnitChangeUploadFile.ChangeUploadKey;
        // The row list is mapped with a deferred Select, so each enumeration converts the rows
        // again. A null row list on the source stays null because of the null-conditional
        // operator.
        var item = new MeterUnitChangeUploadInfoDtoViewModel
        {
            SaveTime = baseVm.SaveTime,
            SaveUserID = baseVm.SaveUserID,
            SaveUserSequenceID = baseVm.SaveUserSequenceID,
            ModifyTime = baseVm.ModifyTime,
            ModifyUserID = baseVm.ModifyUserID,
            ModifyUserSequenceID = baseVm.ModifyUserSequenceID,
            SaveUserInfo = baseVm.SaveUserInfo,
            ModifyUserInfo = baseVm.ModifyUserInfo,
            ChangeUploadId =  self.ChangeUploadId,
            ChangeUploadKey =  self.ChangeUploadKey,
            UploadStep =  self.UploadStep,
            UploadType =  self.UploadType,
            UploadStatus =  self.UploadStatus,
            RowCount =  self.RowCount,
            SuccessCount =  self.SuccessCount,
            UploadMemo =  self.UploadMemo,
            UploadFileName =  self.UploadFileName,
            MeterUnitChangeUploadFileInfo =  file,
            MeterUnitChangeUploadRowInfoList =  self.MeterUnitChangeUploadRowInfoList?.Select(i => i.ToQuarelixBasicType())
        };

        return item;
    }
    
    /// <summary>
    /// 검침 계량기 교체 업로드 정보 모델 변환
    /// </summary>
    public static MeterUnitChangeUploadInfo ToQuarelixBasicType(this MeterUnitChangeUploadInfoDtoViewModel self)
    {
        // The deconstruction is positional, so these eight names must stay in the same order as
        // the tuple ToBaseDml returns; swapping two would silently assign, for example, a modify
        // time to the register time.
        var (registerDt, registerUserId, registerUserSeqId, lastUpdateDt, lastUpdateUserId, lastUpdateUserSeqId,
            registerUserInfo, lastUpdateUserInfo) = ToBaseDml(self);
        
        // Only header fields and audit values are set on the record. The view model's file info
        // and row list have no counterpart in this initializer.
        var type = new MeterUnitChangeUploadInfo
        {
            RegisterDt = registerDt,
            RegisterUser = registerUserId,
            RegisterUserSeqId = registerUserSeqId,
            LastUpdateDt = lastUpdateDt,
            LastUpdateUser = lastUpdateUserId,
            LastUpdateUserSeqId = lastUpdateUserSeqId,
            RegisterUserInfo = registerUserInfo,
            LastUpdateUserInfo = lastUpdateUserInfo,
            ChangeUploadId = self.ChangeUploadId,
            ChangeUploadKey = self.ChangeUploadKey,
            UploadStep = self.UploadStep,
            UploadType = self.UploadType,
            UploadStatus = self.UploadStatus,
            RowCount = self.RowCount,
            SuccessCount = self.SuccessCount,
            UploadMemo = self.UploadMemo,
            UploadFileName = self.UploadFileName,
        };
        return type;
    }
    

    /// <summary>
    /// Unlike the list conversions in this class, an invalid response yields null here rather than
    /// an empty result, so callers must check for null.
    /// </summary>
    public static CommonMiniViewAlarmDtoViewModel ToQuarelixBasicType(this AlarmMiniViewResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO(self))
            return null;
        // The identity Select only wraps DataList in a deferred sequence; the status elements
        // themselves pass through unconverted.
        var statusList = self.DataList.Select(i => i);

        // The sudden-drop lists are materialized with ToList and keep the order in which the
        // response supplied them.
        var dailyProjectCompanySuddenDropAlarmList = self.DailyProjectCompanySuddendDrops
            .Select(i => i.ToQuarelixBasicType()).ToList();
        var hourlyProjectCompanySuddenDropAlarmList = self.HourlyProjectCompanySuddendDrops
            .Select(i => i.ToQuarelixBasicType()).ToList();

        // Each contract-expiration list is converted, then sorted ascending by ContractEndDt so
        // the earliest end date comes first. For example, entries ending on day 30 and day 5 come
        // out as day 5, then day 30; OrderBy is stable, so entries with equal dates keep their
        // source order.
        var threeMonthRemoteUnitContractExpirationList = self.ThreeMonthRmExpireInfos
            .Select(i => i.ToQuarelixBasicType()).OrderBy(i => i.ContractEndDt).ToList();
        var oneMonthRemoteUnitContractExpirationList = self.OneMonthRmExpireInfos
            .Select(i => i.ToQuarelixBasicType()).OrderBy(i => i.ContractEndDt).ToList();
        var oneWeekRemoteUnitContractExpirationList = self.OneWeekRmExpireInfos
            .Select(i => i.ToQuarelixBasicType()).OrderBy(i => i.ContractEndDt).ToList();
        var remoteUnitContractExpirationList = self.ExpireRmExpireInfos
            .Select(i => i.ToQuarelixBasicType()).OrderBy(i => i.ContractEndDt).ToList();

        var alarmUiValue = new CommonMiniViewAlarmDtoViewModel()
        {
            DailyProjectCompanySuddendDrops = dailyProjectCompanySuddenDropAlarmList,
            HourlyProjectCompanySuddendDrops = hourlyProjectCompanySuddenDropAlarmList,
            ThreeMonthRmExpireInfos = threeMonthRemoteUnitContractExpirationList,
            OneMonthRmExpireInfos = oneMonthRemoteUnitContractExpirationList,
            OneWeekRmExpireInfos = oneWeekRemoteUnitContractExpirationList,
            ExpireRmExpireInfos = remoteUnitContractExpirationList,
            AlarmStatusInfoList = statusList
        };

        return alarmUiValue;
    }

    /// <summary>
    /// An invalid response gives an empty collection, so callers can enumerate the result without a
    /// null check. Valid items are converted lazily as the sequence is enumerated.
    /// </summary>
    public static IEnumerable<ProjectTaskQueueDtoViewModel> ToQuarelixBasicType(this ProjectTaskQueueResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO(self))
            return [];

        return self.DataList.Select(i => i.ToQuarelixBasicType());
    }

    /// <summary>
    /// Copies only the cancel-export header; its row records are converted one at a time by the
    /// next overload.
    /// </summary>
    public static RmUnitCancelExportInfoDtoViewModel ToQuarelixBasicType(this RmUnitCancelExportInfo self)
    {
        var baseVm = FromBaseDml(self);
        var item = new RmUnitCancelExportInfoDtoViewModel
        {
            SaveTime = baseVm.SaveTime,
            SaveUserID = baseVm.SaveUserID,
            SaveUserSequenceID = baseVm.SaveUserSequenceID,
            ModifyTime = baseVm.ModifyTime,
            ModifyUserID = baseVm.ModifyUserID,
            ModifyUserSequenceID = baseVm.ModifyUserSequenceID,
            SaveUserInfo = baseVm.SaveUserInfo,
            ModifyUserInfo = baseVm.ModifyUserInfo,
            CancelExportId = self.CancelExportId,
            CancelExportKey = self.CancelExportKey,
            IspType = self.IspType,
            CommType = self.CommType,
            Memo = self.Memo,
            RowCount = self.RowCount,
            IspCommType = self.IspCommType
        };

        return item;
    }
    
    /// <summary>
    /// The row keeps CancelExportKey, which ties it to its cancel-export header, next to the
    /// RmUnitKey of the unit it refers to.
    /// </summary>
    public static RmUnitCancelExportRowInfoDtoViewModel ToQuarelixBasicType(this RmUnitCancelExportRowInfo self)
    {
        var baseVm = FromBaseDml(self);
        var item = new RmUnitCancelExportRowInfoDtoViewModel
        {
            SaveTime = baseVm.SaveTime,
            SaveUserID = baseVm.SaveUserID,
            SaveUserSequenceID = baseVm.SaveUserSequenceID,
            ModifyTime = baseVm.ModifyTime,
            ModifyUserID = baseVm.ModifyUserID,
            ModifyUserSequenceID = baseVm.ModifyUserSequenceID,
            SaveUserInfo = baseVm.SaveUserInfo,
            ModifyUserInfo = baseVm.ModifyUserInfo,
            CancelExportRowId = self.CancelExportRowId,
            CancelExportKey = self.CancelExportKey,
            RmUnitKey = self.RmUnitKey,
            DisposeHisSuyonggaMaintenance = self.DisposeHisSuyonggaMaintenance,
            Note = self.Note,
        };

        return item;
    }

    /// <summary>
    /// Same validity-then-map pattern as the other list responses: an empty collection on an
    /// invalid response, otherwise a deferred per-device conversion.
    /// </summary>
    public static IEnumerable<DeviceInfoDtoViewModel> ToQuarelixBasicType(this RefDeviceListResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO(self))
            return [];

        return self.DataList.Select(i => i.ToQuarelixBasicType());
    }

    /// <summary>
    /// DeviceType is cast to CODE__DEVICE_TYPE; a number with no named member still converts and
    /// keeps its raw value. Missing GisX or GisY becomes 0. Each Loc value is kept only when its
    /// matching axis coordinate exists: LocX1 and LocX2 depend on GisX, LocY1 and LocY2 on GisY.
    /// For example, GisX null with LocX1 5 gives GisX 0 and LocX1 0, while GisX 10 with LocX1 null
    /// gives LocX1 0. A null Usage or MainpipeDip also becomes 0.
    /// </summary>
    public static DeviceInfoDtoViewModel ToQuarelixBasicType(this RefDeviceInfo self)
    {
        var baseVm = FromBaseDml(self);
        var item = new DeviceInfoDtoViewModel
        {
            SaveTime = baseVm.SaveTime,
            SaveUserID = baseVm.SaveUserID,
            SaveUserSequenceID = baseVm.SaveUserSequenceID,
            ModifyTime = baseVm.ModifyTime,
            ModifyUserID = baseVm.ModifyUserID,
            ModifyUserSequenceID = baseVm.ModifyUserSequenceID,
            SaveUserInfo = baseVm.SaveUserInfo,
            ModifyUserInfo = baseVm.ModifyUserInfo,
            DeviceId = self.DeviceId,
            BlockId = self.BlockId,
            DeviceType = (CODE__DEVICE_TYPE)self.DeviceType,
            DeviceName = self.DeviceName,
            DeviceSerialNo = self.DeviceSerialNo,
            DataLinkageType = self.DataLinkageType,
            DataLinkageInfo = self.DataLinkageInfo,
            DeviceSpec = self.DeviceSpec,
            DeviceOperGrp = self.DeviceOperGrp,
            GisX = self.GisX ?? 0,
            GisY = self.GisY ?? 0,
            LocX1 = self.GisX.HasValue ? self.LocX1 ?? 0 : 0,
            LocY1 = self.GisY.HasValue ? self.LocY1 ?? 0 : 0,
            LocX2 = self.GisX.HasValue ? self.LocX2 ?? 0 : 0,
            LocY2 = self.GisY.HasValue ? self.LocY2 ?? 0 : 0,
            MeterBuildDate = self.MeterBuildDate,
            MeterLifeTime = self.MeterLifeTime,
            Location = self.Location,
            Usage = self.Usage ?? 0,
            MainpipeDip = self.MainpipeDip ?? 0
        };
        return item;
    }

    /// <summary>
    /// Returns an empty collection on an invalid response; otherwise each layer mapping is
    /// converted lazily by the GisLayerMap overload.
    /// </summary>
    public static IEnumerable<GisLayerInfoDtoViewModel> ToQuarelixBasicType(this GisLayerListResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO(self))
            return [];
            
        return self.DataList.Select(i => i.ToQuarelixBasicType());
    }
    
    /// <summary>
    /// Copies the layer mapping as is. DisplayName, VisibleMaxLevel and the mobile settings are
    /// passed through without defaults.
    /// </summary>
    public static GisLayerInfoDtoViewModel ToQuarelixBasicType(this GisLayerMap self)
    {
        var baseVm = FromBaseDml(self);
        var item = new GisLayerInfoDtoViewModel
        {
            SaveTime = baseVm.SaveTime,
            SaveUserID = baseVm.SaveUserID,
            SaveUserSequenceID = baseVm.SaveUserSequenceID,
            ModifyTime = baseVm.ModifyTime,
            ModifyUserID = baseVm.ModifyUserID,
            ModifyUserSequenceID = baseVm.ModifyUserSequenceID,
            SaveUserInfo = baseVm.SaveUserInfo,
            ModifyUserInfo = baseVm.ModifyUserInfo,
            BaseLayerKey = self.BaseLayerKey,
            BaseAttKey = self.BaseAttKey,
            TargetLayerName = self.TargetLayerName,
            TargetAttName = self.TargetAttName,
            MappingType = self.MappingType,
            DisplayName = self.DisplayName,
            ShapeType = self.ShapeType,
            VisibleMaxLevel = self.VisibleMaxLevel,
            MobileUseType = self.MobileUseType,
            Note = self.Note,
            MobileSeq = self.MobileSeq
        };

        return item;
    }
    
    /// <summary>
    /// Returns an empty collection on an invalid response; otherwise each attribute mapping is
    /// converted by the GisAttIfMap overload.
    /// </summary>
    public static IEnumerable<GisLayerAttMapInfoDtoViewModel> ToQuarelixBasicType(this GisLayerAttitudeListResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO(self))
            return [];
            
        return self.DataList.Select(i => i.ToQuarelixBasicType());
    }

    /// <summary>
    /// The source property Iftype is mapped onto the view model's IfType; the remaining
    /// attribute-mapping fields are copied one to one.
    /// </summary>
    public static GisLayerAttMapInfoDtoViewModel ToQuarelixBasicType(this GisAttIfMap self)
    {
        var baseVm = FromBaseDml(self);
        var item = new GisLayerAttMapInfoDtoViewModel
        {
            SaveTime = baseVm.SaveTime,
            SaveUserID = baseVm.SaveUserID,
            SaveUserSequenceID = baseVm.SaveUserSequenceID,
            ModifyTime = baseVm.ModifyTime,
            ModifyUserID = baseVm.ModifyUserID,
            ModifyUserSequenceID = baseVm.ModifyUserSequenceID,
            SaveUserInfo = baseVm.SaveUserInfo,
            ModifyUserInfo = baseVm.ModifyUserInfo,
            IfType = self.Iftype,
            Domain = self.Domain,
            DomainDesc = self.DomainDesc,
            Item = self.Item,
            ItemDesc = self.ItemDesc,
            RefIf = self.RefIf,
            IsUseMobile = self.IsUseMobile
        };

        return item;
    }

    /// <summary>
    /// No response validity check is made here. The status is passed on as the ToString text of
    /// DAOStatus, and the result table and message are copied unchanged.
    /// </summary>
    public static TechSupportItemInfo ToQuarelixBasicType(this TechSupportQueryResponseDTO self)
    {
        var dto = new TechSupportItemInfo
        {
            ResultDataTable = self.ResultData,
            Status = self.DAOStatus.ToString(),
            Message = self.Message
        };
        return dto;
    }
    
    /// <summary>
    /// The counts are copied as the response reports them, not recomputed from DataList. The
    /// log-file entries are projected lazily into LogFileItemInfo, and ResultDataTable is left
    /// unset.
    /// </summary>
    public static TechSupportItemInfo ToQuarelixBasicType(this TechSupportLogListResponseDTO self)
    {
        var dto = new TechSupportItemInfo
        {
            TotalCount = self.TotalCount,
            FilteredResultCount = self.FilteredResultCount,
            LogFileList = self.DataList.Select(logFile => new LogFileItemInfo
            {
                FileName = logFile.FileName,
                FileSize = logFile.FileSize,
                CreateDateTime = logFile.CreateDateTime,
                UpdateDateTime = logFile.UpdateDateTime
            })
        };
        return dto;
    }


    /// <summary>
    /// The request DTO's LoginPw becomes LoginPassword on the message, and ToDtoType below maps it
    /// back, so the two methods form a round trip over these three fields.
    /// </summary>
    public static LoginRequestDtoMessage ToQuarelixBasicType(this LoginRequestDTO self)
    {
        var type = new LoginRequestDtoMessage
        {
            LoginId = self.LoginId,
            LoginPassword = self.LoginPw,
            LoginToken = self.LoginToken
        };
        return type;
    }

    public static LoginRequestDTO ToDtoType(this LoginRequestDtoMessage self)
    {
        var item = new LoginRequestDTO
        {
            LoginId = self.LoginId,
            LoginPw = self.LoginPassword,
            LoginToken = self.LoginToken
        };
        return item;
    }
    
    /// <summary>
    /// The user info and status are converted only when present. OfType keeps only non-null
    /// elements of the menu type, so a list such as A, null, B becomes A, B, and a null list stays
    /// null.
    /// </summary>
    public static LoginResponseDtoMessage ToQuarelixBasicType(this LoginResponseDTO self)
    {
        var item = new LoginResponseDtoMessage
        {
            LoginToken = self.LoginToken,
            LoginMessage = self.LoginMessage,
            UserInfo = self.UserInfo?.ToQuarelixBasicType(),
            UserLoginStatus = self.UserLoginStatus?.ToQuarelixBasicType(),
            FavoritesMenuList = self.FavoritesMenuList?.OfType<MenuType>(),
            AllMenuList = self.AllMenuList?.OfType<MenuType>(),
            FavoritesMenuByMobileList = self.MobileFavoritesMenuList?.OfType<MenuTypeMobile>(),
            AllMenuByMobileList = self.MobileAllMenuList?.OfType<MenuTypeMobile>()
        };
        return item;
    }

    /// <summary>
    /// The menu lists are widened back with Cast to nullable MenuType. The mobile menu lists have
    /// no field set here, so they do not survive a round trip through this method.
    /// </summary>
    public static LoginResponseDTO ToDtoType(this LoginResponseDtoMessage self)
    {
        var dto = new LoginResponseDTO
        {
            LoginToken = self.LoginToken,
            LoginMessage = self.LoginMessage,
            UserInfo = self.UserInfo.ToDtoType(),
            UserLoginStatus = self.UserLoginStatus.ToDtoType(),
            FavoritesMenuList = self.FavoritesMenuList?.Cast<MenuType?>(),
            AllMenuList = self.AllMenuList?.Cast<MenuType?>()
        };
        return dto;
    }
    
    /// <summary>
    /// A null response maps to null, so callers of the nullable view model must handle that case.
    /// </summary>
    public static AdministrativeDistrictCheckResponseDtoViewModel? ToQuarelixBasicType(this AdministrativeDistrictCheckResponseDTO? self)
    {
        if (self == null)
            return null;
        
        var vm = new AdministrativeDistrictCheckResponseDtoViewModel
        {
            IsAdministrativeDistrict = self.IsAdministrativeDistrict,
            CoordinateAddress = self.CoordinateAddress,
            AdministrativeDistrict = self.AdministrativeDistrict,
        };
        return vm;
    }

    public static AdministrativeDistrictCheckResponseDTO ToDtoType(this AdministrativeDistrictCheckResponseDtoViewModel self)
    {
        self.ToBaseDml();
        // The DTO receives only the three district-check fields; no audit values are set on it.
        var dto = new AdministrativeDistrictCheckResponseDTO
        {
            IsAdministrativeDistrict = self.IsAdministrativeDistrict,
            CoordinateAddress = self.CoordinateAddress,
            AdministrativeDistrict = self.AdministrativeDistrict,
        };
        return dto;
    }

    /// <summary>
    /// FileSeq is carried over as FileIndex. DisplayName goes through ReplaceNewLine with a single
    /// space, so a multi-line name becomes one line, and a null name stays null.
    /// </summary>
    public static FileInfoViewModel ToQuarelixBasicType(this AbsFileMetaInfo self)
    {
        var baseVm = FromBaseDml(self);
        var item = new FileInfoViewModel
        {
            SaveTime = baseVm.SaveTime,
            SaveUserID = baseVm.SaveUserID,
            SaveUserSequenceID = baseVm.SaveUserSequenceID,
            ModifyTime = baseVm.ModifyTime,
            ModifyUserID = baseVm.ModifyUserID,
            ModifyUserSequenceID = baseVm.ModifyUserSequenceID,
            SaveUserInfo = baseVm.SaveUserInfo,
            ModifyUserInfo = baseVm.ModifyUserInfo,
            FileID = self.FileId,
            FileKey = self.FileKey,
            FileIndex = self.FileSeq,
            FileName = self.FileName,
            DisplayName = self.DisplayName?.ReplaceNewLine(" "),
            FileType = self.FileType
        };
        return item;
    }
      
}
