/*
 * Converts in both directions between the program's request and response DTOs and the view models
 * the UI binds to. It covers project work boards and their attached files, installation and
 * communication statistics with grouped device alarms, authentication requests, token/customer
 * information and system alarm messages. The list-response converters first check the response
 * with IsValidGetResponseBaseDTO and return null or an empty sequence when it fails. Token server
 * addresses travel as single "url:port" strings: they are joined when building the view model and
 * split again by SplitUrlPort when converting back. Several results are lazy LINQ sequences, so
 * item conversion reruns each time a caller enumerates them.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio;

public static partial class DtoExtensions {
  ///건설현황 정보 입력/수정 요청 데이터 객체 변환
  public static ProjectWorkBoardInfo ToDtoType(this ProjectWorkBoardItemDtoViewModel self) {
    (string registerDt, string registerUser, int registerUserSeq, string lastUpdateDt
      , string lastUpdateUser, int lastUpdateUserSeq, UserBasicData UserInfo, UserBasicData) dmlInfo = ToBaseDml(self);
    // Formats the base month as six digits, a four-digit year followed by a zero-padded two-digit
    // month.
    var baseMonth = self.BaseYearMonth.ToString("yyyyMM");
    // The file conversion can return null, and in that case the result's ProjectWorkBoardFileInfo
    // is null as well.
    var requestAttachedFileList = ToDtoProjectWorkBoardFileInfoType(self.AttachedFileInfoList);
    // The file record gets the same register and update stamps as the board, plus the board's
    // WorkBoardKey, so it is stored against this board.
    if(requestAttachedFileList != null) {
      requestAttachedFileList.RegisterDt = dmlInfo.registerDt;
      requestAttachedFileList.RegisterUser = dmlInfo.registerUser;
      requestAttachedFileList.RegisterUserSeqId = dmlInfo.registerUserSeq;
      requestAttachedFileList.LastUpdateDt = dmlInfo.lastUpdateDt;
      requestAttachedFileList.LastUpdateUser = dmlInfo.lastUpdateUser;
      requestAttachedFileList.LastUpdateUserSeqId = dmlInfo.lastUpdateUserSeq;
      requestAttachedFileList.WorkBoardKey = self.WorkBoardKey;
    }
    // The tuple has eight elements, so C# places the eighth, the unnamed UserBasicData, in Rest,
    // and Rest.Item1 fills LastUpdateUserInfo.
    return new ProjectWorkBoardInfo {
      RegisterDt = dmlInfo.registerDt,
      RegisterUser = dmlInfo.registerUser,
      RegisterUserSeqId = dmlInfo.registerUserSeq,
      LastUpdateDt = dmlInfo.lastUpdateDt,
      LastUpdateUser = dmlInfo.lastUpdateUser,
      LastUpdateUserSeqId = dmlInfo.lastUpdateUserSeq,
      RegisterUserInfo = dmlInfo.UserInfo,
      LastUpdateUserInfo = dmlInfo.Rest.Item1,
      WorkBoardId = self.WorkBoardId,
      WorkBoardKey = self.WorkBoardKey,
      ProjectId = self.ProjectId,
      ProjectName = self.ProjectName,
      BaseMonth = baseMonth,
      BoardTitle = self.Title,
      BoardContent = self.Content,
      WorkBoardType = self.WorkBoardItemType,
      FileCnt = self.AttachedFileCount,
      ProjectWorkBoardFileInfo = requestAttachedFileList
    };
  }

  /// <summary>
  /// Returns null rather than an empty page when the response fails the base validity check.
  /// </summary>
  public static PaginationQueryResultItemViewModel<ProjectWorkBoardItemDtoViewModel>? ToQuarelixBasicType(this ProjectWorkBoardListResponseDTO self) {
    if(!IsValidGetResponseBaseDTO(self)) { 
      return null;
    }
    //UI 주입을 위한 변환
    var mappedData = Enumerable.Empty<ProjectWorkBoardItemDtoViewModel>();
    // Entries that are null or have a blank WorkBoardKey are dropped before mapping.
    var projectWorkBoardInfoEnumerable = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.WorkBoardKey));
    if(projectWorkBoardInfoEnumerable.Any()) {
      // Select is deferred, so each enumeration of the page's items converts the entries again.
      mappedData = projectWorkBoardInfoEnumerable.Select(i => ToQuarelixBasicType(i));
    }
    // Paging figures come straight from the DTO even when every entry was filtered out and the
    // item sequence is empty.
    return new PaginationQueryResultItemViewModel<ProjectWorkBoardItemDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, mappedData);
  }

  /// <summary>
  /// Unlike the list converters, this runs no base validity check; a missing WorkBoardInfo alone
  /// makes it return null.
  /// </summary>
  public static ProjectWorkBoardItemDtoViewModel? ToQuarelixBasicType(this ProjectWorkBoardDetailResponseDTO self) {
    var mappedData = self.WorkBoardInfo?.ToQuarelixBasicType();
    if(mappedData == null) {
      return null;
    }
    //첨부 파일 정보 UI용 데이터로 변환
    if(!self.DataList.IsNullOrEmpty()) {
      // If no file entry survives the WorkBoardKey filter, AttachedFileInfoList keeps whatever the
      // board conversion gave it.
      var projectWorkBoardFileEnumerable = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.WorkBoardKey));
      if(projectWorkBoardFileEnumerable.Any()) { 
        mappedData.AttachedFileInfoList = projectWorkBoardFileEnumerable.Select(i => ToQuarelixBasicType(i));
      }
    }
    return mappedData; 
  }

  /// <summary>
  /// Never returns null; an invalid response or a list with no usable entries both give an empty
  /// sequence.
  /// </summary>
  public static IEnumerable<FileInfoViewModel> ToQuarelixBasicType(this ProjectWorkBoardFileListResponseDTO self) {
    if(!IsValidGetResponseBaseDTO(self)) {
      return Enumerable.Empty<FileInfoViewModel>();
    }
    var projectWorkBoardFileEnumerable = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.WorkBoardKey));
    if(projectWorkBoardFileEnumerable.Any()) { 
      return projectWorkBoardFileEnumerable.Select(i => ToQuarelixBasicType(i));
    }
    return Enumerable.Empty<FileInfoViewModel>();
  }


  //건설 통계
  public static BuildStatusCountInfoDtoViewModel ToQuarelixBasicType(this InstallStatusSeries self) {
    // Copies each status count of the series point into the view model under its longer property
    // name.
    return new(null) {
      WorkDateTime = self.DateTime,
      RegisteredCount = self.BuildStatusCountInfo.RegistCnt,
      HeadCount = self.BuildStatusCountInfo.HeadCnt,
      ReplaceReadyCount = self.BuildStatusCountInfo.ReplaceReadyCnt,
      InstallPossibleCount = self.BuildStatusCountInfo.InstallPossibleCnt,
      InstallHoldCount = self.BuildStatusCountInfo.InstallHoldCnt,
      InstalledCount = self.BuildStatusCountInfo.InstalledCnt,
      CheckingCount = self.BuildStatusCountInfo.CheckingCnt,
      ExcludedCount = self.BuildStatusCountInfo.ExcludeProjectCnt
    };
  }

  //소통 통계
  public static CommunicationStatusInfoDtoViewModel ToQuarelixBasicType(this CommStatusSeries self) {
    // Maps one communication series point: its time, quarter type and the communication, receive
    // and meter rates.
    return new(null) {
      BaseDateTime = self.DateTime,
      BaseQuarterType = self.QuarterType,
      CommunicationRate = self.CommRate,
      ReceiveRate = self.RcvRate,
      MeterRate = self.MeterRate,
    };
    
  }
  
  
  /// <summary>
  /// Builds the overall dashboard model. It combines company and overview summaries, cumulative
  /// install and communication series, per-day lists and four alarm groups.
  /// </summary>
  public static BuildStatusOverallByOverviewDtoViewModel ToQuarelixBasicType(this CompanyInstallStatusResponseDTO self) {
    //업체 건설 통계
    var remoteUnitCompanyInfo = self.HisProjectCompanyMap?.ToQuarelixBasicType();
    // The null-conditional calls leave a summary section null when the response lacks it, rather
    // than throwing.
    var buildStatusOverview = self.BuildStatusOverviewInfo?.ToQuarelixBasicType();
    //누적 현황
    var workStatusOverview = self.InstallStatusSeries?.Select(i => i.ToQuarelixBasicType());
    // Both series projections are deferred, so each point is converted when the UI enumerates the
    // overview.
    var commStatusOverview = self.CommStatusSeries?.Select(i => i.ToQuarelixBasicType());
    
    var buildStatusInfoSummary = new InstallStatusInfoSummaryViewModel(null) {
      RemoteUnitCompanyInfo = remoteUnitCompanyInfo,
      BuildStatusOverview = buildStatusOverview,
      BuildStatusByIspCommType = self.InstalledIspCommTypeStatusList,
      BuildStatusAsCheckByIspCommType = self.CheckingIspCommTypeStatusList
    };
    // These empty defaults keep the four alarm lists non-null when the response carries no device
    // alarm statuses.
    var meterUnitAlertList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();
    var meterUnitInfoErrorList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();
    var remoteUnitAlertList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();
    var remoteUnitInfoErrorList = Enumerable.Empty<SelectableItemViewModel<ItemStatusInfo>>();
    if(!self.DeviceAlarmStatusList.IsNullOrEmpty()) {
      // This projection is built once, so the four filters below and every later enumeration
      // of their results share the same item view models, and checked state is kept.
      var tempList = self.DeviceAlarmStatusList.Select(i => {
        var itemId = i.ItemId;
        // The title is the NAME display attribute of the DeviceAlarmStatus enum value obtained by
        // casting the item's ItemId.
        var title = ((LanvoRix.DeviceAlarmStatus)itemId).GetDisplayAttributeInfo(DisplayAttrType.NAME);
        var isChecked = false;
        var isNew = i.IsNew;
        // Cnt1 becomes the item's displayed value; the item starts unchecked and carries the
        // response's IsNew flag.
        var value = i.Cnt1;
        return new SelectableItemViewModel<ItemStatusInfo>(title, isChecked, i, true, false, isNew, 0, value, null, "전") {
          ItemValueByEnum = (DeviceAlarmStatus)i.ItemId
        };
      }).ToList();
      // Each item is sorted by the GROUPNAME display attribute of its enum value, and each group
      // string is tested by exact equality. An alarm whose group matches none of the four strings
      // appears in no list here, but it stays in DeviceAlarmStatusList.
      meterUnitAlertList =
        tempList.Where(i => i.ItemValueByEnum?.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "계량기 경보");
      meterUnitInfoErrorList =
        tempList.Where(i => i.ItemValueByEnum?.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "계량기 정보오류 경보");
      remoteUnitAlertList =
        tempList.Where(i => i.ItemValueByEnum?.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "단말기 경보");
      remoteUnitInfoErrorList =
        tempList.Where(i => i.ItemValueByEnum?.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME) == "단말기 정보오류 경보");
    }
    // The raw DeviceAlarmStatusList is passed through alongside the four grouped selectable lists
    // built from it.
    return new BuildStatusOverallByOverviewDtoViewModel(null) {
      InstallStatusInfoSummary = buildStatusInfoSummary,
      WorkStatusOverview = workStatusOverview,
      WorkStatusByDay = self.PerDayInstallStatusList,
      CommStatusOverview = commStatusOverview,
      CommStatusByDay = self.PerDayCommStatusList,
      //입력된 업무 요청 건수
      InstallManagementRequestStatusList = self.InstallMngReqStatusList,
      //민원 Sub 상태 목록
      CivilComplaintStatusList = self.ComplaintSubStatusList,
      //기기 경보 상태 목록
      DeviceAlarmStatusList = self.DeviceAlarmStatusList,
      //기기 경보 선택 아이템
      MeterUnitAlertList = meterUnitAlertList,
      MeterUnitInfoErrorList = meterUnitInfoErrorList,
      RemoteUnitAlertList = remoteUnitAlertList,
      RemoteUnitInfoErrorList = remoteUnitInfoErrorList
    };
  }


  /// <summary>
  /// Field-for-field copy. AuthenticationHardCode maps to AuthenticationHardwareUniqueCode, and
  /// ToDtoType below reverses this.
  /// </summary>
  public static AuthenticationRequestDtoMessage ToQuarelixBasicType(this GetTokenRequestDTO self) {
    return new AuthenticationRequestDtoMessage {
      AuthenticationCode = self.AuthenticationCode,
      AuthenticationHardwareUniqueCode = self.AuthenticationHardCode,
      ProductCode = self.ProductCode,
    };
  } 
  
  /// <summary>
  /// Inverse of the request conversion above, copying the same three fields back under the DTO
  /// names.
  /// </summary>
  public static GetTokenRequestDTO ToDtoType(this AuthenticationRequestDtoMessage self) {
    return new GetTokenRequestDTO() {
      AuthenticationCode = self.AuthenticationCode,
      AuthenticationHardCode = self.AuthenticationHardwareUniqueCode,
      ProductCode = self.ProductCode
    };
  }


  //토큰 정보 객체 변환
  public static CustomerInfoViewModel ToQuarelixBasicType(this TokenInfoDTO self) {
    // nameof(TokenInfoDTO) yields the type name, so the exception reports "TokenInfoDTO" as the
    // parameter name.
    ArgumentNullException.ThrowIfNull(self, nameof(TokenInfoDTO));
    var mainManager = new PersonInChargeViewModel {
      Name = self.MainMngName, Company = self.MainMngOrg, Contact = self.MainMngPhoneNo
    };
    var subManager = new PersonInChargeViewModel {
      Name = self.SubMngName, Company = self.SubMngOrg, Contact = self.SubMngPhoneNo
    };
    //서버 연결 정보
    //vpn
    List<string> vpnServerInfo = [$"{self.VpnUrl}:{self.VpnPort}"];
    //접근(설정관리)
    List<string> accessServerInfo = [$"{self.AccessServerUrl}:{self.AccessServerPort}"];
    //지리정보
    List<string> geoServerInfo = [$"{self.GeoServerUrl}:{self.GeoServerPort}"];
    //이미지 소스 변환
    var customerLogoImageSource = UtilUI.MakeBitmapImageFromByteArray(self.WTutLogo);
    // Logo byte arrays from the token become bitmap sources for display; ToDtoType turns them back
    // into byte arrays.
    var customerTitleLogoImageSource = UtilUI.MakeBitmapImageFromByteArray(self.WTutTitleLogo);
    // Each server list holds exactly one "url:port" entry, and the separate URL and port fields
    // are kept as well. A null URL interpolates as empty, giving ":443" for port 443.
    return new CustomerInfoViewModel() {
      CustomerSite = self.ServerCode,
      CustomerCode = self.WTutCode,
      CustomerTitle = self.WTutTitle,
      CustomerLogoImageSource = customerLogoImageSource,
      CustomerTitleLogoImageSource = customerTitleLogoImageSource,
      ProductCode = self.ProductCode,
      MainManagerInfo = mainManager,
      SubManagerInfo = subManager,
      AccessServerUrl = self.AccessServerUrl,
      AccessServerPort = self.AccessServerPort,
      AccessServerList = accessServerInfo,
      IsUseVpn = self.VpnUseYN,
      VpnUrl = self.VpnUrl,
      VpnPort = self.VpnPort,
      VpnServerList = vpnServerInfo,
      GeoServerUrl = self.GeoServerUrl,
      GeoServerPort = self.GeoServerPort,
      GeoServerList = geoServerInfo,
      LinkKeyword = self.LinkKeyword,
      LinkUrl = self.LinkUrl,
      LinkKeywordSub = self.LinkKeywordSub,
      LinkUrlSub = self.LinkUrlSub,
      IsUseKeyLock = self.KeyLockUseYN,
      IsServerAccessible = self.ServerConnYN,
      ServerMessage = self.ServerMessage,
      IsUseTechSupport = self.SupportUseYN,
      ConfigFileValidDayCount = self.ActiveDay
    };
  }

  //토근 정보 DTO 객체 변환
  public static TokenInfoDTO ToDtoType(this CustomerInfoViewModel self) {
    //정보 분리
    //VPN 서버
    var vpnInfo = self.VpnServerList.FirstOrDefault();
    // URL null and port -1 remain when the list is empty or its first entry does not split into
    // exactly two parts.
    string? vpnUrl = null;
    int vpnPort = -1;
    if(vpnInfo != null) {
      var tempVpnInfoSplit = SplitUrlPort(vpnInfo);
      // For example "host:443" splits into "host" and "443"; "host" alone gives one part, so both
      // defaults stay.
      if (tempVpnInfoSplit.Length == 2) {
        vpnUrl = tempVpnInfoSplit[0];
        // On a non-numeric port, int.TryParse writes 0 into vpnPort, so the result is 0 rather
        // than the -1 default.
        int.TryParse(tempVpnInfoSplit[1], out vpnPort);
      }
    }
    //업무 서버
    var accessInfo = self.AccessServerList.FirstOrDefault();
    string? accessUrl = null;
    int accessPort = -1;
    if(accessInfo != null) {
      // Same parsing as the VPN entry, with the same -1 default and 0 on a non-numeric port.
      var tempVpnInfoSplit = SplitUrlPort(accessInfo);
      if (tempVpnInfoSplit.Length == 2) {
        accessUrl = tempVpnInfoSplit[0];
        int.TryParse(tempVpnInfoSplit[1], out accessPort);
      }
    }
    //지리정보 서버
    var geoInfo = self.GeoServerList.FirstOrDefault();
    string? geoUrl = null;
    int geoPort = -1;
    if(geoInfo != null) {
      // Same parsing for the geographic server's first entry.
      var tempGeoInfoSplit = SplitUrlPort(geoInfo);
      if (tempGeoInfoSplit.Length == 2) {
        geoUrl = tempGeoInfoSplit[0];
        int.TryParse(tempGeoInfoSplit[1], out geoPort);
      }
    }
    //이미지 소스 변환
    var customerTitleLogoImageSource = UtilUI.MakeByteArrayFromBitmapImage(null, self.CustomerTitleLogoImageSource);
    var customerLogoImageSource = UtilUI.MakeByteArrayFromBitmapImage(null, self.CustomerLogoImageSource);
    // Only the first entry of each server list is kept; later entries do not reach the DTO.
    return new TokenInfoDTO() {
      ServerCode = self.CustomerSite,
      WTutCode = self.CustomerCode,
      WTutTitle = self.CustomerTitle,
      WTutLogo = customerLogoImageSource,
      WTutTitleLogo = customerTitleLogoImageSource,
      ProductCode = self.ProductCode,
      MainMngName = self.MainManagerInfo.Name,
      MainMngOrg = self.MainManagerInfo.Company,
      MainMngPhoneNo = self.MainManagerInfo.Contact,
      SubMngName = self.SubManagerInfo.Name,
      SubMngOrg = self.SubManagerInfo.Company,
      SubMngPhoneNo = self.SubManagerInfo.Contact,
      VpnUseYN = self.IsUseVpn,
      VpnUrl = vpnUrl,
      VpnPort = vpnPort,
      AccessServerUrl = accessUrl,
      AccessServerPort = accessPort,
      GeoServerUrl = geoUrl,
      GeoServerPort = geoPort,
      LinkKeyword = self.LinkKeyword,
      LinkUrl = self.LinkUrl,
      LinkKeywordSub = self.LinkKeywordSub,
      LinkUrlSub = self.LinkUrlSub,
      KeyLockUseYN = self.IsUseKeyLock,
      ServerConnYN = self.IsServerAccessible,
      ServerMessage = self.ServerMessage,
      SupportUseYN = self.IsUseTechSupport,
      ActiveDay = self.ConfigFileValidDayCount
    };
  }

  //토큰 정보 응답 DTO 객체 변환
  public static IEnumerable<CustomerInfoViewModel> ToQuarelixBasicType(this GetTokenResponseDTO self) {
    // An invalid response gives an empty sequence, not null.
    if(!IsValidGetResponseBaseDTO(self)) {
      return Enumerable.Empty<CustomerInfoViewModel>();
    }
    // Deferred: each enumeration rebuilds the customer view models, including decoding their logo
    // images again.
    return self.DataList.Select(i => i.ToQuarelixBasicType());
  }

  /// <summary>
  /// Wraps the whole collection as one response page.
  /// </summary>
  public static GetTokenResponseDTO ToDtoType(this IEnumerable<CustomerInfoViewModel> self) {
    var dto = new GetTokenResponseDTO();
    // Count() enumerates the source, and it runs twice here, so both total and filtered counts
    // equal the item count.
    dto.TotalCount = self.Count();
    dto.FilteredResultCount = self.Count();
    // Everything is reported as a single page with page index 1.
    dto.TotalPageCount = 1;
    dto.PageIndex = 1;
    // Deferred Select, so each enumeration of DataList converts the view models again.
    dto.DataList = self.Select(i => i.ToDtoType());
    return dto;
  }

  /// <summary>
  /// Field-for-field copy that renames the alarm fields to message fields; ToDtoType below is its
  /// inverse.
  /// </summary>
  public static SystemMessageItem ToQuarelixBasicType(this SystemAlarmInfoDTO self) {
    return new SystemMessageItem {
      MessageID = self.AlarmID,
      TargetServerCode = self.ServerCode,
      TargetProductCode = self.ProductCode,
      MessageLevel = self.ImportentLevel,
      Category = self.Category,
      Title = self.AlarmTitle,
      Message = self.AlarmNote,
      LinkKeyword = self.LinkKeyword,
      LinkUrl = self.LinkUrl,
      LinkKeywordSub = self.LinkKeywordSub,
      LinkUrlSub = self.LinkUrlSub,
      Author = self.Author,
      AlarmDate = self.AlarmDate,
      IsFileAttached = self.FileAttachedYN,
      IssueStartDate = self.IssueStartDate,
      IssueEndDate = self.IssueEndDate
    };
  }

  /// <summary>
  /// Inverse of the mapping above, restoring the DTO field names, including ImportentLevel.
  /// </summary>
  public static SystemAlarmInfoDTO ToDtoType(this SystemMessageItem self) {
    return new SystemAlarmInfoDTO() {
      AlarmID = self.MessageID,
      ServerCode = self.TargetServerCode,
      ProductCode = self.TargetProductCode,
      ImportentLevel = self.MessageLevel,
      Category = self.Category,
      AlarmTitle = self.Title,
      AlarmNote = self.Message,
      LinkKeyword = self.LinkKeyword,
      LinkUrl = self.LinkUrl,
      LinkKeywordSub = self.LinkKeywordSub,
      LinkUrlSub = self.LinkUrlSub,
      Author = self.Author,
      AlarmDate = self.AlarmDate,
      FileAttachedYN = self.IsFileAttached,
      IssueStartDate = self.IssueStartDate,
      IssueEndDate = self.IssueEndDate
    };
  }

  /// <summary>
  /// Only the server and product codes are carried into the request message.
  /// </summary>
  public static SystemAlaramRequestDtoMessage ToQuarelixBasicType(this GetSystemAlarmRequestDTO self) {
    return new SystemAlaramRequestDtoMessage {
      ServerCode = self.ServerCode,
      ProductCode = self.ProductCode
    };
  }

  //"url:port" 분리 (마지막 ':' 기준)
  private static string[] SplitUrlPort(string info) {
    // Splitting at the last colon keeps earlier colons in the URL, so "a:b:8080" gives "a:b" and
    // "8080".
    var idx = info.LastIndexOf(':');
    // With no colon the whole string is one part, which callers reject because they require two.
    var parts = idx < 0 ? new[] { info } : new[] { info[..idx], info[(idx + 1)..] };
    // Parts are trimmed and empty ones dropped, so ":443" gives only "443" and "host:" only
    // "host". Both are then rejected by callers.
    return parts.Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();
  }
}
