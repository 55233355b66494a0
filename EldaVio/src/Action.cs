namespace EldaVio {
    /// <summary>Api Message에서 공통으로 사용되는 Type</summary>
	public enum Action {
        /// <summary>None Action</summary>
		[Google.Protobuf.Reflection.OriginalName("NoneAction")] NoneAction = 0,

		/// <summary>공통 서버 Login 요청. (동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("Common_ServerLogin")] CommonServerLogin = 1,

		/// <summary>공통 서버 Logout 요청. (동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("Common_ServerLogout")] CommonServerLogout = 2,

		/// <summary>공통 사용자 Login 요청. (동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("Common_UserLogin")] CommonUserLogin = 3,

		/// <summary>공통 사용자 Logout 요청. (동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("Common_UserLogout")] CommonUserLogout = 4,

		/// <summary>공통 keep alive 요청. (동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("Common_KeepAlive")] CommonKeepAlive = 5,

		/// <summary>공통 서버 Login 요청. (비동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("Common_PushLogin")] CommonPushLogin = 11,

		/// <summary>공통 서버 Logout 요청. (비동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("Common_PushLogout")] CommonPushLogout = 12,

        /// <summary>공통 Data 요청. (비동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("Common_PushData")] CommonPushData = 13,

		/// <summary>공통 REST 요청. (동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("Common_PureRest")] CommonPureRest = 14,

        /// <summary>입력 Queue 정보를 해당 서버에서는 릴레이 함. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("Common_RelayQueue")] CommonRelayQueue = 15,

        /// <summary>가져오기 Queue 정보를 각 서버가 자신의 것을 가져오는 것. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("Common_GetQueue")] CommonGetQueue = 16,

        /// <summary>입력 Queue 정보를 요청. 그 요청을 받은 서버는 Queue를 생성 후 형제들에게 공유.서버가 정보 생성 후 보내면 Common_RelayQueue 처럼 동일하게 처리. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("Common_SetQueue")] CommonSetQueue = 17,

		/// <summary>Quarelix Private 토큰 조회 요청. (동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("PortalService_Common_GetTokenList")] PortalServiceCommonGetTokenList = 2001,

		/// <summary>시스템 알람(SMS) 수신자 리스트 조회(동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("PortalService_Common_GetSystemAlarmList")] PortalServiceCommonGetSystemAlarmList = 2002,

        /// <summary>휴일 조회 요청. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("PortalService_Common_GetHoliDayList")] PortalServiceCommonGetHoliDayList = 2003,

        /// <summary>비즈톡 알림톡 수행. (비동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("PortalService_Common_SendBizKakaoMessage")] PortalServiceCommonSendBizKakaoMessage = 2101,

        /// <summary>Portal환경설정 Token List 조회 요청. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("PortalService_Settings_GetTokenList")] PortalServiceSettingsGetTokenList = 3001,

        /// <summary>Portal환경설정 System Alarm(SMS수신자) List 조회 요청. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("PortalService_Settings_GetSystemAlarmList")] PortalServiceSettingsGetSystemAlarmList = 3002,

        /// <summary>Portal환경설정 시스템 알림(SMS) 수신 List 조회 요청. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("PortalService_Settings_GetAuthenticationCodeList")] PortalServiceSettingsGetAuthenticationCodeList = 3003,

		/// <summary>Portal환경설정 Token Map List 조회 요청. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("PortalService_Settings_GetTokenMapList")] PortalServiceSettingsGetTokenMapList = 3004,

        /// <summary>Portal환경설정 Private Token 입력 요청. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("PortalService_Settings_SetTokenList")] PortalServiceSettingsSetTokenList = 3101,

        /// <summary>Portal환경설정 System Alarm 입력 요청. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("PortalService_Settings_SetSystemAlarmList")] PortalServiceSettingsSetSystemAlarmList = 3102,

        /// <summary>Portal환경설정 시스템 알림(SMS) 수신자 입력 요청. (동기)</summary> 
		[Google.Protobuf.Reflection.OriginalName("PortalService_Settings_SetAuthenticationCodeList")] PortalServiceSettingsSetAuthenticationCodeList = 3103,

        /// <summary>Portal환경설정 Token Map 입력 요청. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("PortalService_Settings_SetTokenMapList")] PortalServiceSettingsSetTokenMapList = 3104,

        /// <summary>헬스 알림센터 조회 요청. (동기)</summary>
        [Google.Protobuf.Reflection.OriginalName("PortalService_Health_SetHealthAlarmNotice")] PortalServiceHealthSetHealthAlarmNotice = 3201,

		/// <summary>XT 공통코드 조회 요청. (동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetCommonCodeList")] SmartMeteringCommonGetCommonCodeList = 4001,

        /// <summary>과제구분</summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetDivisionList")] SmartMeteringCommonGetDivisionList = 4002,

        /// <summary>수용가/말단 관리자</summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetMeterManList")] SmartMeteringCommonGetMeterManList = 4003,

        /// <summary>블록</summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetBlockList")] SmartMeteringCommonGetBlockList = 4004,

        /// <summary>시군구코드 4005</summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetSiGunGuCodeList")] SmartMeteringCommonGetSiGunGuCodeList = 4005,

        /// <summary>진단기관정보 4006</summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetLogGovCodeList")] SmartMeteringCommonGetLogGovCodeList = 4006,

        /// <summary>관리업체 4007</summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetCompanyList")] SmartMeteringCommonGetCompanyList = 4007,

		/// <summary>과제사업자</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetHisProjectList")] SmartMeteringCommonGetHisProjectList = 4008,

		/// <summary>과제사업자 + 업체</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetHisProjectCompanyMapList")] SmartMeteringCommonGetHisProjectCompanyMapList = 4009,

        /// <summary>업체형태</summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetCompanyTypeList")] SmartMeteringCommonGetCompanyTypeList = 4010,

        /// <summary>메뉴그룹</summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetMenuGroupList")] SmartMeteringCommonGetMenuGroupList = 4011,

        /// <summary>원격검침장비 분류정보</summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetMeterGuDefineList")] SmartMeteringCommonGetMeterGuDefineList = 4012,

		/// <summary>장비 및 수용가 정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetTargetList")] SmartMeteringCommonGetTargetList = 4013,

		/// <summary>RM유닛 조회 (RM유닛 변경 등)</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetRmUnitSearchList")] SmartMeteringCommonGetRmUnitSearchList = 4014,

		/// <summary>소지금 제조사 기준 모델 리스트</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetModelList")] SmartMeteringCommonGetModelList = 4015,

		/// <summary>통신요금 가입자 유형 리스트</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetCommChargeList")] SmartMeteringCommonGetCommChargeList = 4016,

		/// <summary>수용가 유지보수 이력 이미지 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetSuyonggaMaintenanceImg")] SmartMeteringCommonGetSuyonggaMaintenanceImg = 4017,

		/// <summary>대상 수용가 또는 원격검침유닛 상세정보</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetTargetDetail")] SmartMeteringCommonGetTargetDetail = 4018,

		/// <summary>전송장비 정보 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetDeviceList")] SmartMeteringCommonGetDeviceList = 4019,

		/// <summary>계층구분(소스) 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetLayerList")] SmartMeteringCommonGetLayerList = 4020,

		/// <summary>자세구분(타겟) 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetLayerAttitudeList")] SmartMeteringCommonGetLayerAttitudeList = 4021,

		/// <summary>수용가 중복 체크</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetSuyonggaDupCheck")] SmartMeteringCommonGetSuyonggaDupCheck = 4022,

		/// <summary>공통 알람 불러오기</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetAlarmMiniView")] SmartMeteringCommonGetAlarmMiniView = 4051,

        /// <summary>수용가 소수 유지보수 이력 이미지 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetSuyonggaSubSuyonggaMaintenanceImg")] SmartMeteringCommonGetSuyonggaSubSuyonggaMaintenanceImg = 4061,

        /// [RIC-002] <summary>수용가 소수 유지보수 이력 최근 일주일 TOP</summary> 
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetSuyonggaSubSuyonggaMaintenanceRecentTop")] SmartMeteringCommonGetSuyonggaSubSuyonggaMaintenanceRecentTop = 4062,

        /// [RIC-003] <summary>수용가 소수 비정상 데이터 최근 일주일 TOP</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetSuyonggaSubAbnormalDataRecentTop")] SmartMeteringCommonGetSuyonggaSubAbnormalDataRecentTop = 4063,

        /// [RIC-004] <summary>수용가 소수 검침 (HIS_DAY : 최근 15일)</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetSuyonggaSubGumchimHisDay")] SmartMeteringCommonGetSuyonggaSubGumchimHisDay = 4064,

        /// [RIC-005] <summary>수용가 소수 유지보수 이력</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetSuyonggaSubSuyonggaMaintenanceRmJob")] SmartMeteringCommonGetSuyonggaSubSuyonggaMaintenanceRmJob = 4065,

        /// [RIC-006] <summary>수용가 소수 통신 path별 TOP10</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetSuyonggaSubDeviceAlarmCommAbnormalRecentTop")] SmartMeteringCommonGetSuyonggaSubDeviceAlarmCommAbnormalRecentTop = 4066,

		/// <summary>[RIC-007/8]. 작업 수행 인원 Queue 조회 (PortalWeb <-> PortalService)</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Common_GetProjectTaskQueue")] SmartMeteringCommonGetProjectTaskQueue = 4067,

		/// <summary>소지금 영상데이터 정보 저장(비동기)</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Data_SetVideoGumchimData")] SmartMeteringDataSetVideoGumchimData = 4101,

		/// <summary>사용자 정보 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetUserList")] SmartMeteringConfigGetUserList = 4201,

		/// <summary>사용자 상세정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetUserDetail")] SmartMeteringConfigGetUserDetail = 4202,

		/// <summary>사용자 정보 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_SetUserList")] SmartMeteringConfigSetUserList = 4203,

		/// <summary>수용가 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetSuyonggaList")] SmartMeteringConfigGetSuyonggaList = 4211,

		/// <summary>수용가 상세정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetSuyonggaDetail")] SmartMeteringConfigGetSuyonggaDetail = 4212,

		/// <summary>수용가 정보 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_SetSuyonggaList")] SmartMeteringConfigSetSuyonggaList = 4213,

		/// <summary>특정 수용가의 지침수신/원격검침유닛 수정 요청일 정보 입력</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_SetSuyonggaMeterModNotiDate")] SmartMeteringConfigSetSuyonggaMeterModNotiDate = 4214,

		/// <summary>원격검침유닛 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetRmUnitList")] SmartMeteringConfigGetRmUnitList = 4221,

		/// <summary>원격검침유닛 상세정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetRmUnitDetail")] SmartMeteringConfigGetRmUnitDetail = 4222,

		/// <summary>원격검침유닛 정보 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_SetRmUnitList")] SmartMeteringConfigSetRmUnitList = 4223,

		/// <summary>원격검침기 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetMeterUnitList")] SmartMeteringConfigGetMeterUnitList = 4231,

		/// <summary>원격검침기 상세정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetMeterUnitDetail")] SmartMeteringConfigGetMeterUnitDetail = 4232,

		/// <summary>원격검침기 정보 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_SetMeterUnitList")] SmartMeteringConfigSetMeterUnitList = 4233,

		/// <summary>과제사업자 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetHisProjectList")] SmartMeteringConfigGetHisProjectList = 4241,

		/// <summary>과제사업자 상세정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetHisProjectDetail")] SmartMeteringConfigGetHisProjectDetail = 4242,

		/// <summary>과제사업자 정보 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_SetHisProjectList")] SmartMeteringConfigSetHisProjectList = 4243,

		/// <summary>관리업체 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetCompanyList")] SmartMeteringConfigGetCompanyList = 4251,

		/// <summary>관리업체 상세정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetCompanyDetail")] SmartMeteringConfigGetCompanyDetail = 4252,

		/// <summary>관리업체 정보 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_SetCompanyList")] SmartMeteringConfigSetCompanyList = 4253,

		/// <summary>과제사업자 + 업체 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetHisProjectCompanyMapList")] SmartMeteringConfigGetHisProjectCompanyMapList = 4261,

		/// <summary>과제사업자 + 업체 상세정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetHisProjectCompanyMapDetail")] SmartMeteringConfigGetHisProjectCompanyMapDetail = 4262,

		/// <summary>과제사업자 + 업체 정보 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_SetHisProjectCompanyMapList")] SmartMeteringConfigSetHisProjectCompanyMapList = 4263,

		/// <summary>관심수용가 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetSuyonggaUserFavoritesMapList")] SmartMeteringConfigGetSuyonggaUserFavoritesMapList = 4271,

		/// <summary>관심수용가 상세정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetSuyonggaUserFavoritesMapDetail")] SmartMeteringConfigGetSuyonggaUserFavoritesMapDetail = 4272,

		/// <summary>관심수용가 정보 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_SetSuyonggaUserFavoritesMapList")] SmartMeteringConfigSetSuyonggaUserFavoritesMapList = 4273,

		/// <summary>관심수용가 그룹 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetSuyonggaUserFavoritesGroupList")] SmartMeteringConfigGetSuyonggaUserFavoritesGroupList = 4281,

		/// <summary>관심수용가 그룹 상세정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_GetSuyonggaUserFavoritesGroupDetail")] SmartMeteringConfigGetSuyonggaUserFavoritesGroupDetail = 4282,

		/// <summary>관심수용가 그룹 정보 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Config_SetSuyonggaUserFavoritesGroupList")] SmartMeteringConfigSetSuyonggaUserFavoritesGroupList = 4283,

		/// <summary> Web - 프로젝트 전체 진행 상황 개요 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ProjectManagement_GetProjectProgressStatusOverview")] SmartMeteringProjectManagementGetProjectProgressStatusOverview = 5001,

		/// <summary> Web - 업체별 프로젝트 진행 상황 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ProjectManagement_GetProjectProgressStatusDetail")] SmartMeteringProjectManagementGetProjectProgressStatusDetail = 5002,

		/// <summary> Web - 프로젝트 구축 현황 > 개요 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ProjectManagement_GetProjectStatusOverviewList")] SmartMeteringProjectManagementGetProjectStatusOverviewList = 5011,

		/// <summary> Web - 프로젝트 구축 현황 > 업체별 상세 보기 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ProjectManagement_GetProjectStatusDetailPerCompany")] SmartMeteringProjectManagementGetProjectStatusDetailPerCompany = 5012,

		/// <summary> Web - [게시판] 프로젝트 작업공유 > 내용보기 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ProjectManagement_GetProjectContent")] SmartMeteringProjectManagementGetProjectContent = 5021,

		/// <summary> Web - [게시판] 프로젝트 작업공유 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ProjectManagement_GetProjectWorkBoardList")] SmartMeteringProjectManagementGetProjectWorkBoardList = 5022,

		/// <summary> Web - [게시판] 프로젝트 작업공유 상세 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ProjectManagement_GetProjectWorkBoardDetail")] SmartMeteringProjectManagementGetProjectWorkBoardDetail = 5023,

		/// <summary> Web - [게시판] 프로젝트 작업공유 입력 - 일반 정보</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ProjectManagement_SetProjectWorkBoardList")] SmartMeteringProjectManagementSetProjectWorkBoardList = 5024,

		/// <summary> Web - [게시판] 프로젝트 작업공유 입력 - 첨부파일 정보 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ProjectManagement_SetProjectWorkBoardFileList")] SmartMeteringProjectManagementSetProjectWorkBoardFileList = 5025,

        /// <summary> Web - [게시판] 프로젝트 작업공유 첨부파일 정보 조회 </summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMeteringProjectManagementGetProjectWorkBoardFileList")] SmartMeteringProjectManagementGetProjectWorkBoardFileList = 5026,

        /// <summary> Web - 프로젝트 구축 현황 - 구축관리 업체정보 저장 </summary>
        [Google.Protobuf.Reflection.OriginalName("SmartMetering_ProjectManagement_SetProjectCompanyList")] SmartMeteringProjectManagementSetProjectCompanyList = 5031,

		/// <summary> Web - 설치 현황 수용가 설치 및 통신 정상 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetCompanyInstallStatus")] SmartMeteringInstallManagementGetCompanyInstallStatus = 5101,

		/// <summary> Web - 설치 현황 업체별 대시보드 표시 정보</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetProjectInstallSummary")] SmartMeteringInstallManagementGetProjectInstallSummary = 5106,

		/// <summary> 미사용 - Web - 설치 현황 과제별 업체요약 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetProjectCompanyInstallSummary")] SmartMeteringInstallManagementGetProjectCompanyInstallSummary = 5107,

		/// <summary> Web - 설치 현황 수용가 설치 및 통신 정상 상세 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetCompanyInstallStatusDetail")] SmartMeteringInstallManagementGetCompanyInstallStatusDetail = 5111,

		/// <summary> Web - 설치 현황 수용가 설치 및 통신 정상 작업 우선순위 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetCompanyInstallStatusPriorityWork")] SmartMeteringInstallManagementSetCompanyInstallStatusPriorityWork = 5120,

		/// <summary> Web - 설치 현황 수용가 설치 및 통신 정상 결함 만료 레벨 저장 </summary> 
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetCompanyInstallStatusDefectExpiration")] SmartMeteringInstallManagementSetCompanyInstallStatusDefectExpiration = 5125,

		/// <summary> Web - 설치 관리 수용가별 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetPerProjectSuyonggaMng")] SmartMeteringInstallManagementGetPerProjectSuyonggaMng = 5112,

		/// <summary>Web - 설치 관리 수용가별 - 수용가 설치등록과제</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetRegistTarget")] SmartMeteringInstallManagementSetRegistTarget = 5113,

		/// <summary>Web - 설치 관리 수용가별 - 수용가 설치등록 취소 (업체 수행전)</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetDeRegistTarget")] SmartMeteringInstallManagementSetDeRegistTarget = 5114,

		/// <summary>Web - 설치 관리 수용가별 - 수용가 설치등록 취소 (업체 수행후)</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetCancelInstallTarget")] SmartMeteringInstallManagementSetCancelInstallTarget = 5115,

		/// <summary> Web - 설치 관리 수용가별 - 수용가 배정 취소</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetDeRegistProjectCompany")] SmartMeteringInstallManagementSetDeRegistProjectCompany = 5116,

		/// <summary>Web - 설치 관리 업체별</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetPerProjectMng")] SmartMeteringInstallManagementGetPerProjectMng = 5117,

		/// <summary>Web - 설치 관리 업체별 - 수용가 업로드 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_ProjectSuyonggaExcelUpload")] SmartMeteringInstallManagementProjectSuyonggaExcelUpload = 5118,

		/// <summary> Web - 설치 관리 - 설치 취소 관리 (등록 전)</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetCancelMng")] SmartMeteringInstallManagementGetCancelMng = 5119,

		/// <summary> Web - 설치 관리 - 설치 진행율 추이 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetInstallProgressTrend")] SmartMeteringInstallManagementGetInstallProgressTrend = 5121,

		/// <summary> Web - 설치 관리 - 설치 진행율 추이(GIS) - 일설치 대시보드 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetInstallProgressGisDashboard")] SmartMeteringInstallManagementGetInstallProgressGisDashboard = 5122,

		/// <summary>Web - 설치 관리 수용가별 - 예약 수용가 설치등록과제</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetRegistTargetReserv")] SmartMeteringInstallManagementSetRegistTargetReserv = 5123,

		/// <summary>Web - 설치 관리 수용가별 - 예약 수용가 설치등록 취소</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetDeRegistTargetReserv")] SmartMeteringInstallManagementSetDeRegistTargetReserv = 5124,

		/// <summary> Web - 설치 수정 정보 관리 수용가 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetInstalledInfoMng")] SmartMeteringInstallManagementGetInstalledInfoMng = 5131,

		/// <summary> Web - 설치 수정 정보 관리 수용가 정보 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetInstalledInfoMng")] SmartMeteringInstallManagementSetInstalledInfoMng = 5132,

		/// <summary> Web - 원격검침기 GIS 정보 수정</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetMeterUnitGisInfo")] SmartMeteringInstallManagementSetMeterUnitGisInfo = 5133,

		/// <summary> Web - 통신 정상 RM 검색 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetRmUnitCommTestResult")] SmartMeteringInstallManagementGetRmUnitCommTestResult = 5134,

		/// <summary>Web - 통신 정상 RM 장비 검색 정보 수수 조회 : RM검색화면에서 조회되는 내용</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetRmUnitSearchInfo")] SmartMeteringInstallManagementGetRmUnitSearchInfo = 5135,

		/// <summary> Web- 원격검침유닛 기기 컷오버 이력 조회 : 원격검침유닛 교체(기기) 탭 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetReplaceListUploadHis")] SmartMeteringInstallManagementGetReplaceListUploadHis = 5141,

		/// <summary> Web- 원격검침유닛 기기 컷오버 엑셀리스트  업로드 : 원격검침유닛 교체(기기) 탭 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetReplaceListUpload")] SmartMeteringInstallManagementSetReplaceListUpload = 5142,

		/// <summary> Web- 설치정보 변경 관리 조회 : 설치정보 변경관리 화면 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetChangeInstallReqMng")] SmartMeteringInstallManagementGetChangeInstallReqMng = 5151,

		/// <summary> Web- 설치정보 변경 승인 저장 : 설치정보 변경관리 화면 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetChangeInstall")] SmartMeteringInstallManagementSetChangeInstall = 5152,

		/// <summary>  Web- 설치정보 변경 승인 반려 저장 : 설치정보 변경관리 화면 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetChangeInstallApprovalReject")] SmartMeteringInstallManagementSetChangeInstallApprovalReject = 5154,

		/// <summary> Web- 수용가 검색 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetSuyonggaSearchResult")] SmartMeteringInstallManagementGetSuyonggaSearchResult = 5161,

		/// <summary> Web- 설치 완료 대상 조회 : 설치완료 관리</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetCompletionMngPerProject")] SmartMeteringInstallManagementGetCompletionMngPerProject = 5171,

		/// <summary> Web- 설치 완료 확인 이미지 이력 리스트 조회 : 설치완료 관리</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetHisCompletionImgList")] SmartMeteringInstallManagementGetHisCompletionImgList = 5172,

		/// <summary> Web- 설치 완료 확인 이미지 조회 : 설치완료 관리 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_GetCompletionImg")] SmartMeteringInstallManagementGetCompletionImg = 5173,

		/// <summary> Web- 설치 완료 검수자 등록 : 설치완료 관리</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetCompletionMngPerProject")] SmartMeteringInstallManagementSetCompletionMngPerProject = 5174,

		/// <summary> Web- 설치 완료 검수자 해제 : 설치완료 관리</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetDeCompletionMngPerProject")] SmartMeteringInstallManagementSetDeCompletionMngPerProject = 5175,

		/// <summary> Web- 예약 설치 완료 대상 등록 : 설치완료 관리</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetCompletionMngPerProjectReserv")] SmartMeteringInstallManagementSetCompletionMngPerProjectReserv = 5176,

		/// <summary> Web- 예약 설치 완료 대상 해제 : 설치완료 관리 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_InstallManagement_SetDeCompletionMngPerProjectReserv")] SmartMeteringInstallManagementSetDeCompletionMngPerProjectReserv = 5177,

		/// <summary> Web - [화면 RIC-050] Quarelix GW 소지금 관리 > 소지금 검침 > 검침관리(총량정보) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetGumchimTotalInformation")] SmartMeteringGumchimManagementGetGumchimTotalInformation = 5201,

		/// <summary> Web 소지금 관리 > 소지금 검침 > 검침자료 (일 검침자료) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetDailyGumchimData")] SmartMeteringGumchimManagementGetDailyGumchimData = 5202,

		/// <summary> Web 소지금 관리 > 소지금 검침 > 검침자료 (시간 검침자료) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetHourlyGumchimData")] SmartMeteringGumchimManagementGetHourlyGumchimData = 5203,

		/// <summary> Web 소지금 관리 > 소지금 검침 > 검침자료 (실시간 수집 경과 통계) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetRealTimeGumchimData")] SmartMeteringGumchimManagementGetRealTimeGumchimData = 5204,

		/// <summary> Web 소지금 관리 > 소지금 검침 > 검침자료 (주기 검침자료) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetGumchimPerCycleData")] SmartMeteringGumchimManagementGetGumchimPerCycleData = 5205,

		/// <summary>
		/// The number 5207 is the value that goes on the wire, so it must stay unchanged once any
		/// client or service sends it; 5206 is not used anywhere in this enum, so a value received
		/// as 5206 parses to no named member here. The OriginalName string is the name Protobuf
		/// uses for this member in text and JSON form, so renaming the C# member is safe but
		/// changing this string changes what JSON readers and writers match against.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetGumchimAlarmData")] SmartMeteringGumchimManagementGetGumchimAlarmData = 5207,

		/// <summary>Web Hourly 검침 수용가 순  -> PortalService</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetHourlyGumchimBySuyonggaList")] SmartMeteringGumchimManagementGetHourlyGumchimBySuyonggaList = 5208,

		/// <summary> Web - [화면 RIC-258] 검침 자료 분석 &gt; 수용가 소지금 검침 데이터 (Daily) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetDailyGumchimPerSuyongga")] SmartMeteringGumchimManagementGetDailyGumchimPerSuyongga = 5221,

		/// <summary> Web - [화면 RIC-221] 검침 자료 분석 &gt; 수용가 소지금 검침 데이터 (Hourly) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetHourlyGumchimPerSuyongga")] SmartMeteringGumchimManagementGetHourlyGumchimPerSuyongga = 5222,

		/// <summary> Web - [화면 RIC-014] Portal - 검침 자료 분석 -> 수용가 별 소지금 알람 정보  (from 알람 대시보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetGumchimAlarmDataPerSuyongga")] SmartMeteringGumchimManagementGetGumchimAlarmDataPerSuyongga = 5223,

		/// <summary> Web - 직접검침 리포트의 from to 기준일시 리턴</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetDirectMeterGumchimFromToDateInfo")] SmartMeteringGumchimManagementGetDirectMeterGumchimFromToDateInfo = 5224,

		/// <summary> Web - 직접검침 업로드 파일 정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetDirectMeterGumchimRegistInfo")] SmartMeteringGumchimManagementGetDirectMeterGumchimRegistInfo = 5225,

		/// <summary> Web - 직접 검침 업로드 목록 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetDirectMeterGumchimUploadList")] SmartMeteringGumchimManagementGetDirectMeterGumchimUploadList = 5226,

		/// <summary> Web - 직접 검침 업로드 파일 다운로드</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetDirectMeterGumchimUploadFile")] SmartMeteringGumchimManagementGetDirectMeterGumchimUploadFile = 5227,
		
		/// <summary> Web - 직접 검침 업로드 검증</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_SetDirectMeterGumchimUploadValid")] SmartMeteringGumchimManagementSetDirectMeterGumchimUploadValid = 5228,

		/// <summary> Web - 직접 검침 업로드 실행</summary> 
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_SetDirectMeterGumchimUpload")] SmartMeteringGumchimManagementSetDirectMeterGumchimUpload = 5229,

		/// <summary> Web - 직접 검침 업로드 세부 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetDirectMeterGumchimUploadRowList")] SmartMeteringGumchimManagementGetDirectMeterGumchimUploadRowList = 5230,

		/// <summary> Web - 직접 검침 업로드 세부 row 선택 리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetDirectMeterGumchimData")] SmartMeteringGumchimManagementGetDirectMeterGumchimData = 5231,

		/// <summary> Web - 직접 검침 업로드 세부 row 선택 실행 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_SetDirectMeterGumchimData")] SmartMeteringGumchimManagementSetDirectMeterGumchimData = 5232,

		/// <summary> Web - SNS 알람 리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetGumchimSnsAlarm")] SmartMeteringGumchimManagementGetGumchimSnsAlarm = 5233,

		/// <summary> Web SNS 알람 이력 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetGumchimSnsAlarmHistory")] SmartMeteringGumchimManagementGetGumchimSnsAlarmHistory = 5234,

		/// <summary> Web SNS 알람 대상자 목록 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetGumchimSnsAlarmRegistrationTarget")] SmartMeteringGumchimManagementGetGumchimSnsAlarmRegistrationTarget = 5235,

		/// <summary> Web - SNS 알람 구독자 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetGumchimSnsAlarmTarget")] SmartMeteringGumchimManagementGetGumchimSnsAlarmTarget = 5236,

		/// <summary>Web - SNS 알람 구독자 정보 변경 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_SetGumchimSnsAlarmTarget")] SmartMeteringGumchimManagementSetGumchimSnsAlarmTarget = 5237,

		/// <summary>Web - SNS 알람 목록 변경 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_SetGumchimSnsAlarm")] SmartMeteringGumchimManagementSetGumchimSnsAlarm = 5238,

		/// <summary> Web - SNS 알람 전송</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_SetSendGumchimSnsAlarm")] SmartMeteringGumchimManagementSetSendGumchimSnsAlarm = 5239,
		
		/// <summary> Web - [상세화면  POP - RIC-100198] Portal - 검침 자료 분석 -> 검침자료 (월 검침자료) -> 수용가 별 월 소지금 검침 데이터 Web -> PortalService (from 검침 자료 분석 -> 검침자료 (월 검침자료) -> 수용가 별 월 소지금 검침 데이터) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetMonthChargeGumchimUsageData")] SmartMeteringGumchimManagementGetMonthChargeGumchimUsageData = 5241,


		/// <summary>Web - 월별 사용량 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetMonthChargeUsageGumchim")] SmartMeteringGumchimManagementGetMonthChargeUsageGumchim = 5261,

		/// <summary> Web - [상세화면  POP - RIC-100198] Portal - 검침 자료 분석 -> 검침자료 (월 검침자료) -> 수용가 별 월 소지금 검침 데이터 Web -> PortalService (from 검침 자료 분석 -> 검침자료 (월 검침자료) -> 수용가 별 월 소지금 검침 데이터) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetMonthChargeUsageGumchimDetail")] SmartMeteringGumchimManagementGetMonthChargeUsageGumchimDetail = 5262,

		/// <summary>[화면 RIC-006] - Portal - 검침 자료 분석 -> 소지금 검침 분석 -> 월 소지금 검침 데이터 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetMonthChargeGumchimUsagePerSuyongga")] SmartMeteringGumchimManagementGetMonthChargeGumchimUsagePerSuyongga = 5281,

		/// <summary> [화면 RIC-020] 세금 계산서용 사용량 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetTaxRefDataForOut")] SmartMeteringGumchimManagementGetTaxRefDataForOut = 5282,

		/// <summary>[화면 RIC-280] Web -&gt; PortalService</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetBlockUsage")] SmartMeteringGumchimManagementGetBlockUsage = 5283,

		/// <summary> [화면 RIC-281] Web -&gt; PortalService</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_GumchimManagement_GetBlockUsageDetail")] SmartMeteringGumchimManagementGetBlockUsageDetail = 5284,

		/// <summary>Web - RM Unit 전진, 후진 Board - ActionType 5000, 5500, 5600 PortalService</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetRmTargetChangeStatusBoardList")] SmartMeteringMaintenanceGetRmTargetChangeStatusBoardList = 5301,

		/// <summary> Web - RM Unit 전진, 후진 현황 - ActionType 5000, 5500, 5600   PortalService</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetRmTargetChangeStatusOverview")] SmartMeteringMaintenanceGetRmTargetChangeStatusOverview = 5302,

		/// <summary>[화면 RIC-066] Web 수용가 노트 리스트 조회(from 유지보수 게시판  -&gt; 수용가 노트) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetSuyonggaNoteList")] SmartMeteringMaintenanceGetSuyonggaNoteList = 5311,

		/// <summary>[화면 RIC-066' Web 수용가 노트 상세정보 조회(from 유지보수 게시판  -&gt; 수용가 노트) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetSuyonggaNoteDetail")] SmartMeteringMaintenanceGetSuyonggaNoteDetail = 5312,

		/// <summary>[화면 RIC-066] Web 수용가 노트 정보 저장 (from 유지보수 게시판  -&gt; 수용가 노트) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetSuyonggaNoteList")] SmartMeteringMaintenanceSetSuyonggaNoteList = 5313,

		/// <summary>[화면 RIC-066] Web 수용가 노트 첨부파일 조회(from 유지보수 게시판  -&gt; 수용가 노트) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetSuyonggaNoteFileList")] SmartMeteringMaintenanceGetSuyonggaNoteFileList = 5314,

		/// <summary>[화면 RIC-058] Web 유지보수 게시판  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetSuyonggaMaintenanceBoardList")] SmartMeteringMaintenanceGetSuyonggaMaintenanceBoardList = 5321,

		/// <summary>[화면 RIC-058] Web 유지보수 게시판 상세 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetSuyonggaMaintenanceBoardDetail")] SmartMeteringMaintenanceGetSuyonggaMaintenanceBoardDetail = 5322,

		/// <summary>[화면 RIC-058] Web 유지보수 게시판  첨부파일 정보 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetSuyonggaMaintenanceBoardFileList")] SmartMeteringMaintenanceSetSuyonggaMaintenanceBoardFileList = 5323,

		/// <summary>[화면 RIC-058] Web 유지보수 게시판 첨부파일 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetSuyonggaMaintenanceBoardFileList")] SmartMeteringMaintenanceGetSuyonggaMaintenanceBoardFileList = 5324,

		/// <summary>Web - 수용가 실 설치 이미지 정보 저장  PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetInstalledInfoImg")] SmartMeteringMaintenanceSetInstalledInfoImg = 5325,

		/// <summary>[화면 RIC-074] Web - AS 게시판 리스트 조회 (from 유지보수 게시판  -&gt; AS 게시판) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsApprovalMngBoardList")] SmartMeteringMaintenanceGetAsApprovalMngBoardList = 5326,

		/// <summary>[화면 RIC-074] Web - AS 업체 정보 조회 (from 유지보수 게시판  -&gt; AS 게시판) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsCompanyMngList")] SmartMeteringMaintenanceGetAsCompanyMngList = 5327,

		/// <summary>[화면 RIC-074] Web - AS 업체 정보 저장 (from 유지보수 게시판  -&gt; AS 게시판)</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetAsCompanyMngList")] SmartMeteringMaintenanceSetAsCompanyMngList = 5328,
		
		/// <summary>[화면 RIC-097] Web/PortalService 원격검침기별 AS 배정 업체 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetMeterAsCompanyMngList")] SmartMeteringMaintenanceGetMeterAsCompanyMngList = 5329,

		/// <summary>[화면 RIC-097] Web/PortalService 원격검침기별 AS 배정 업체 정보 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetMeterAsCompanyMngList")] SmartMeteringMaintenanceSetMeterAsCompanyMngList = 5330,

		/// <summary>[화면 RIC-058] Web 유지보수 게시판  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsBoardList")] SmartMeteringMaintenanceGetAsBoardList = 5331,

		/// <summary>[화면 RIC-058] Web 유지보수 게시판  상세 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsBoardDetail")] SmartMeteringMaintenanceGetAsBoardDetail = 5332,

		/// <summary>[화면 RIC-058] Web 유지보수 게시판  첨부파일 정보 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetAsBoardList")] SmartMeteringMaintenanceSetAsBoardList = 5333,

		/// <summary>[화면 RIC-058] Web 유지보수 게시판  첨부파일 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsBoardFileList")] SmartMeteringMaintenanceGetAsBoardFileList = 5334,

		
		/// <summary> 화면 RIC-244] Web - 프로젝트 구축 현황, 사업별 배정 업체 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetProjectCompanyList")] SmartMeteringMaintenanceGetProjectCompanyList = 5335,

		/// <summary> [화면 RIC-245] Web - 프로젝트 유지보수 대상 변경, 사업별 유지보수 대상 수용가 조회 PortalService (JSon) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetProjectMaintenanceList")] SmartMeteringMaintenanceGetProjectMaintenanceList = 5336,

		/// <summary> [화면 RIC-245] Web - 프로젝트 유지보수 대상 변경, 사업별 유지보수 대상 수용가 변경 PortalService (JSon) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetProjectMaintenanceList")] SmartMeteringMaintenanceSetProjectMaintenanceList = 5337,

		/// <summary>[화면 RIC-245] Web - 프로젝트 유지보수 대상 변경, 업체별 AS 이력 조회 PortalService (JSon) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetMaintenanceCompanyAsHistory")] SmartMeteringMaintenanceGetMaintenanceCompanyAsHistory = 5338,

		/// <summary>[화면 RIC-245] Web - 프로젝트 유지보수 대상 변경, 첨부파일 등록, Portal Service (JSon) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetProjectMaintenanceFile")] SmartMeteringMaintenanceSetProjectMaintenanceFile = 5339,
		
		/// <summary>[화면 RIC-245] Web - 프로젝트 유지보수 대상 변경, 첨부파일 정보 조회 PortalService (JSon) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetProjectMaintenanceFileList")] SmartMeteringMaintenanceGetProjectMaintenanceFileList = 5340,

		/// <summary> [화면 RIC-062] Web - 워크 보드 조회 (from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetWorkBoardList")] SmartMeteringMaintenanceGetWorkBoardList = 5341,

		/// <summary> [화면 RIC-062] Web - 워크 보드 상세정보 조회 (from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetWorkBoardDetail")] SmartMeteringMaintenanceGetWorkBoardDetail = 5342,

		/// <summary> [화면 RIC-062] Web - 워크 보드 정보 저장 (from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetWorkBoardList")] SmartMeteringMaintenanceSetWorkBoardList = 5343,

		/// <summary> [화면 RIC-062] Web - 워크 보드 첨부파일 정보 조회(from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetWorkBoardFileList")] SmartMeteringMaintenanceGetWorkBoardFileList = 5344,

		/// <summary> [화면 RIC-074] Web - 민원 게시판 리스트 조회 (from 유지보수 게시판  -&gt; 민원 게시판) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetComplaintBoardList")] SmartMeteringMaintenanceGetComplaintBoardList = 5351,

		/// <summary> [화면 RIC-074] Web - 민원 게시판  상세 정보 조회 (from 유지보수 게시판  -&gt; 민원 게시판) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetComplaintBoardDetail")] SmartMeteringMaintenanceGetComplaintBoardDetail = 5352,

		/// <summary> [화면 RIC-074] Web - 민원 게시판  정보 저장 (from 유지보수 게시판  -&gt; 민원 게시판) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetComplaintBoardList")] SmartMeteringMaintenanceSetComplaintBoardList = 5353,

		/// <summary> [화면 RIC-074] Web - 원격검침유닛 유지보수 이력 메시지 리스트 조회(from 유지보수 게시판  -&gt; 민원 게시판) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetComplaintBoardFileList")] SmartMeteringMaintenanceGetComplaintBoardFileList = 5354,

		/// <summary> [화면 RIC-074] Web - 원격검침기 유지보수 이력 메시지 리스트 조회(from 유지보수 게시판  -&gt; 원격검침기 유지보수 이력) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetHisSuyonggaMaintenanceList")] SmartMeteringMaintenanceGetHisSuyonggaMaintenanceList = 5361,

		/// <summary> Web - 원격검침유닛 변경 이력 리스트 조회 (from 유지보수 게시판  -&gt; 원격검침유닛) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetHisSuyonggaChangeList")] SmartMeteringMaintenanceGetHisSuyonggaChangeList = 5362,

		/// <summary> Web - 원격검침기 유지보수 이력 리스트 조회(from 유지보수 게시판  -&gt; 원격검침기 유지보수 이력) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetHisRmUnitChangeList")] SmartMeteringMaintenanceGetHisRmUnitChangeList = 5363,

		/// <summary> Web - 원격검침기 유지보수 이력 리스트 조회(from 유지보수 게시판  -&gt; 원격검침기 유지보수 이력) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetHisSuyonggaMaintenanceDetail")] SmartMeteringMaintenanceGetHisSuyonggaMaintenanceDetail = 5364,

		/// <summary> Web - 원격검침유닛 변경 이력 리스트 조회 (from 유지보수 게시판  -&gt; 원격검침유닛) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetHisRmUnitMaintenanceList")] SmartMeteringMaintenanceGetHisRmUnitMaintenanceList = 5365,

		/// <summary> Web - 원격검침유닛 변경 이력 상세정보 조회 (from 유지보수 게시판  -&gt; 원격검침유닛) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetHisRmUnitMaintenanceDetail")] SmartMeteringMaintenanceGetHisRmUnitMaintenanceDetail = 5366,

		/// <summary> Web - 원격검침기 AS 이력 리스트 조회 통신불량 화면의 AS배정 화면에 동일 리스트 출력 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsBoardPerSuyongga")] SmartMeteringMaintenanceGetAsBoardPerSuyongga = 5367,

		/// <summary> Web - 원격검침유닛 보드 정보 저장 (from 유지보수 게시판  -&gt; 원격검침유닛 유지보수 이력) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetHisSuyonggaMaintenanceDetail")] SmartMeteringMaintenanceSetHisSuyonggaMaintenanceDetail = 5368,

		/// <summary> Web - 이상데이터 기준값 조회 (from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAbnormalThresSetting")] SmartMeteringMaintenanceGetAbnormalThresSetting = 5371,

		/// <summary> Web - 이상데이터 기준값 조회 (from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetAbnormalThresSetting")] SmartMeteringMaintenanceSetAbnormalThresSetting = 5372,

		/// <summary> Web - 이상데이터 기준값 조회 (from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetRecordAbnormalThresSettingList")] SmartMeteringMaintenanceGetRecordAbnormalThresSettingList = 5373,

		/// <summary> Web - 이상데이터 기준값 상세정보 조회 (from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetRecordAbnormalThresSettingDetail")] SmartMeteringMaintenanceGetRecordAbnormalThresSettingDetail = 5374,

		/// <summary> Web - 이상데이터 수용가 조회 (from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAbnormalThresSettingExceptList")] SmartMeteringMaintenanceGetAbnormalThresSettingExceptList = 5381,

		/// <summary> Web - 이상데이터 수용가 상세정보 조회 (from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAbnormalThresSettingExceptDetail")] SmartMeteringMaintenanceGetAbnormalThresSettingExceptDetail = 5382,

		/// <summary> Web - 이상데이터 수용가 정보 저장 (from 유지보수 게시판  -&gt; 워크보드) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetAbnormalThresSettingExcept")] SmartMeteringMaintenanceSetAbnormalThresSettingExcept = 5383,

		/// <summary>Web - 이상 패킷 알람 대상자 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAlarmExceptionTargetList")] SmartMeteringMaintenanceGetAlarmExceptionTargetList = 5391,

		/// <summary> Web - 이상 패킷 알람 대상자 갱신 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetAlarmExceptionTargetInfo")] SmartMeteringMaintenanceSetAlarmExceptionTargetInfo = 5392,

		/// <summary>Web - 수용가 리스트와 Rm 유닛 반출금지 리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetSuyonggaRmProhibitList")] SmartMeteringMaintenanceGetSuyonggaRmProhibitList = 5396,

		/// <summary> Web - 수용가의 Rm유닛 반출 금지 여부 갱신 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetSuyonggaRmProhibitList")] SmartMeteringMaintenanceSetSuyonggaRmProhibitList = 5398,

		/// <summary> Web -&gt; &lt; PortalService &gt; 통신 데이터 (금일 / 3시간 정상, 비정상 통신 현황) - [화면 RIC-064] </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationTotalInformation")] SmartMeteringCommunicationGetCommunicationTotalInformation = 5401,

		/// <summary> Web - [화면 RIC-119] 통신자료 분석 > 통신상태 성공률 분석(일) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationStatusAnalysisDaily")] SmartMeteringCommunicationGetCommunicationStatusAnalysisDaily = 5411,

		/// <summary> Web - [화면 RIC-119] 통신자료 분석 > 통신상태 성공률 분석(일) 차트 정보 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationStatusAnalysisDailyGraph")] SmartMeteringCommunicationGetCommunicationStatusAnalysisDailyGraph = 5412,

		/// <summary>Web - [화면 RIC-118] 통신자료 분석 > 통신상태 성공률 분석(시간) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationStatusAnalysisHourly")] SmartMeteringCommunicationGetCommunicationStatusAnalysisHourly = 5413,

		/// <summary> Web - [화면 RIC-118] 통신자료 분석 > 통신상태 성공률 분석(시간) 차트 정보</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationStatusAnalysisHourlyGraph")] SmartMeteringCommunicationGetCommunicationStatusAnalysisHourlyGraph = 5414,

		/// <summary> Web - [화면 RIC-063] 통신 리스트 화면 > 통신 접속 확인 > 통신 접속 확인 수용가 정보 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationConnectionTestVerificateData")] SmartMeteringCommunicationGetCommunicationConnectionTestVerificateData = 5421,

		/// <summary> Web - [화면 RIC-063] 통신 리스트 화면 > 통신 접속 확인 > 통신접속확인 Receive Log </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationConnectionTestReceiveLog")] SmartMeteringCommunicationGetCommunicationConnectionTestReceiveLog = 5422,

		/// <summary> Web - [화면 RIC-240] 통신 리스트 화면 > 통신 데이터 분석도구 > 통신 데이터 분석도구 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationDataAnalysis")] SmartMeteringCommunicationGetCommunicationDataAnalysis = 5423,

		/// <summary> Web - [화면 RIC-232] 통신자료 분석 > 통신자료 검증 유틸리티 > 통신자료 검증 유틸리티 검색 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationDataVerificationUtility")] SmartMeteringCommunicationGetCommunicationDataVerificationUtility = 5424,

		/// <summary> [화면 RIC-172] 통신사별 현황(By ISP :CDMA/PLC/LTE) [화면 RIC-218] 통신방식별 현황(By 통신종류: zigbee/LoRa/plc/CDMA/LTE) Web -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationStatusAnalysisByIspCommType")] SmartMeteringCommunicationGetCommunicationStatusAnalysisByIspCommType = 5431,

		/// <summary> [화면 RIC-173] 업체별 현황 Web -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationStatusAnalysisByCompany")] SmartMeteringCommunicationGetCommunicationStatusAnalysisByCompany = 5432,

		/// <summary> [화면 RIC-174] RM 팀/과제별 현황 Web -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationStatusAnalysisByProjectCompany")] SmartMeteringCommunicationGetCommunicationStatusAnalysisByProjectCompany = 5433,

		/// <summary> [화면 RIC-174] RM 팀/과제별 현황의 Graph 라인차트 Web -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationStatusAnalysisByProjectCompanyGraph")] SmartMeteringCommunicationGetCommunicationStatusAnalysisByProjectCompanyGraph = 5434,

		/// <summary> Web - 현황 분석 원격검침유닛별 현황 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationStatusAnalysisBySuyongga")] SmartMeteringCommunicationGetCommunicationStatusAnalysisBySuyongga = 5435,

		/// <summary> Web - 원격검침유닛 통신 오류 정보</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationStatusAnalysisBySuyonggaDetail")] SmartMeteringCommunicationGetCommunicationStatusAnalysisBySuyonggaDetail = 5441,

		/// <summary> Web - [화면 RIC-067] WEB 통신 리스트 화면 > 통신 갑작스러운 급감 임계치 설정  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_GetCommunicationSuddenDropThreshold")] SmartMeteringCommunicationGetCommunicationSuddenDropThreshold = 5491,

		/// <summary> Web - [화면 RIC-067] WEB 통신 리스트 화면 > 통신 갑작스러운 급감 임계치 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Communication_SetCommunicationSuddenDropThreshold")] SmartMeteringCommunicationSetCommunicationSuddenDropThreshold = 5492,

		/// <summary>[화면 RIC-233] Web - RM자산 관리 > 전체 현황 요약 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetRmUnitTotalInformation")] SmartMeteringRmAssetManagementGetRmUnitTotalInformation = 5501,

		/// <summary>[화면 RIC-234] PortalWeb - RM자산 관리 > 원격검침유닛 현황 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetRmUnitList")] SmartMeteringRmAssetManagementGetRmUnitList = 5511,

		/// <summary> [화면 RIC-235] PortalWeb - RM자산 관리 > 원격검침유닛 현황 > 원격검침유닛 설치해지 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetCanceledRmUnitList")] SmartMeteringRmAssetManagementGetCanceledRmUnitList = 5521,

		/// <summary> [화면 RIC-236] [화면 RIC-237] PortalWeb - RM자산 관리 > 원격검침유닛 현황 > 원격검침유닛 임시 저장 리스트 / 불용처리 리스트 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetTerminatedRmUnitList")] SmartMeteringRmAssetManagementGetTerminatedRmUnitList = 5522,
		
		/// <summary> [화면 RIC-238] PortalWeb - RM자산 관리 > 원격검침유닛 현황 > 원격검침유닛 약정 필요 목록 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetContractRequiredRmUnitList")] SmartMeteringRmAssetManagementGetContractRequiredRmUnitList = 5523,

		/// <summary> [화면 RIC-239] PortalWeb - RM자산 관리 > 원격검침유닛 현황 > 미식별 Rm </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetUnidentifiedRmUnitList")] SmartMeteringRmAssetManagementGetUnidentifiedRmUnitList = 5524,

		/// <summary> [화면 RIC-239] WEB - RM자산 관리 > 원격검침유닛 현황 > 미식별 Rm 모달</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetUnidentifiedRmUnitDetailList")] SmartMeteringRmAssetManagementGetUnidentifiedRmUnitDetailList = 5525,

		/// <summary> [화면 RIC-239] WEB - RM자산 관리 > 원격검침유닛 현황 > 모달 총 데이터 수신량 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetUnidentifiedRmUnitRcvTotalData")] SmartMeteringRmAssetManagementGetUnidentifiedRmUnitRcvTotalData = 5526,
		
		/// <summary> [화면 RIC-230] WEB - 자산 관리 > 원격검침유닛 자산 현황 > Rm Job 수파 과부하 &#40;Aorotheus&#41;</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetOverloadRmUnitList")] SmartMeteringRmAssetManagementGetOverloadRmUnitList = 5527,

		/// <summary> [화면 RIC-247] WEB - RM유닛 현장 분실 모달 RM 유닛 해지 파일 업로드 기록 가져오기 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetRmUnitCancelExportInfoList")] SmartMeteringRmAssetManagementGetRmUnitCancelExportInfoList = 5531,

		/// <summary> [화면 RIC-247] WEB - RM유닛 현장 분실 모달 RM 유닛 해지 파일 업로드 row 정보 가져오기 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetRmUnitCancelExportRowInfoList")] SmartMeteringRmAssetManagementGetRmUnitCancelExportRowInfoList = 5532,
		
		/// <summary> [화면 RIC-247] WEB - RM유닛 현장 분실 모달 RM 유닛 해지 파일 업로드 등록 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetUploadFileRmUnitCancel")] SmartMeteringRmAssetManagementSetUploadFileRmUnitCancel = 5533,

		/// <summary> [화면 RIC-272] Web - 기존 RM 유닛 설치 해지 로직 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetCancelRmUnitInfoInstall")] SmartMeteringRmAssetManagementSetCancelRmUnitInfoInstall = 5541,

		/// <summary> [화면 RIC-272] Web - 기존 RM 유닛 임시 해지 로직 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetCancelRmUnitInfoRegistration")] SmartMeteringRmAssetManagementSetCancelRmUnitInfoRegistration = 5542,

		/// <summary> [화면 RIC-273] Web - 기존 RM 유닛 불용 처리 로직</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetDisposeRmUnitInfoUseless")] SmartMeteringRmAssetManagementSetDisposeRmUnitInfoUseless = 5543,

		/// <summary> [화면 RIC-273] Web - 기존 RM 유닛 현장 분실 처리 로직</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetDisposeRmUnitInfoLost")] SmartMeteringRmAssetManagementSetDisposeRmUnitInfoLost = 5544,

		/// <summary> [화면 RIC-270] Web - 원격검침유닛 자산 관리-> 원격검침유닛 약정 등록</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetRmUnitContractInfo")] SmartMeteringRmAssetManagementSetRmUnitContractInfo = 5545,

		/// <summary> [화면 RIC-271] Web - 원격검침 유닛 자산 관리-> 원격검침유닛 재사용 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetRmUnitRecall")] SmartMeteringRmAssetManagementSetRmUnitRecall = 5546,

		/// <summary> [화면 RIC-271] Web - 원격검침 유닛 자산 관리-> 원격검침유닛 취소 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetRmUnitCancel")] SmartMeteringRmAssetManagementSetRmUnitCancel = 5547,

		/// <summary> [화면 RIC-274] Web - 취소된 RM 유닛 조회 화면에서 설치 설치 해지 취소 로직 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetRollbackInstallCancelRmUnitInfo")] SmartMeteringRmAssetManagementSetRollbackInstallCancelRmUnitInfo = 5548,

		/// <summary> [화면 RIC-274] Web - 취소된 RM 유닛 조회 화면에서 불용/분실 처리 취소 로직 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetRollbackDisposeCancelRmUnitInfo")] SmartMeteringRmAssetManagementSetRollbackDisposeCancelRmUnitInfo = 5549,

		/// <summary> [화면 RIC-255] Web - 통신료 관리 &gt; 통신료 추이 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetCommChargeTrend")] SmartMeteringRmAssetManagementGetCommChargeTrend = 5551,

		/// <summary> 취소예정 짐계 수치 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetCommChargeChanges")] SmartMeteringRmAssetManagementGetCommChargeChanges = 5552,

		/// <summary> [화면 RIC-255] Web - 통신료 관리 &gt; 요금 선택 리스트 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetCommChargeList")] SmartMeteringRmAssetManagementGetCommChargeList = 5561,

		/// <summary> Web - 수용가의 통신비 기본정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetCommChargeDetail")] SmartMeteringRmAssetManagementGetCommChargeDetail = 5562,

		/// <summary> [화면 RIC-255] Web - 통신요금 정보 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetCommChargeList")] SmartMeteringRmAssetManagementSetCommChargeList = 5563,

		/// <summary> Web - [화면 RIC-261] 원격검침유닛 설치정보 업로드 현황 → 업로드 현황 선택옵션 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetRmUnitUploadInfoList")] SmartMeteringRmAssetManagementGetRmUnitUploadInfoList = 5571,

		/// <summary> [화면 RIC-261] Web - 원격검침유닛 설치정보 업로드 현황 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetRmUnitUploadFile")] SmartMeteringRmAssetManagementGetRmUnitUploadFile = 5572,

		/// <summary> [화면 RIC-261] Web - 원격검침유닛 설치정보 기기 컷오버에 대수정에 따른 업로드 정보 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetRmUnitUploadInfo")] SmartMeteringRmAssetManagementSetRmUnitUploadInfo = 5581,

		/// <summary> [화면 RIC-261] Portal Web - 원격검침유닛 설치정보 일괄 등록 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_SetRmUnitInfo")] SmartMeteringRmAssetManagementSetRmUnitInfo = 5582,

		/// <summary> Web - [화면 RIC-261] 원격검침유닛 설치정보 업로드 현황 정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_RmAssetManagement_GetRmUnitUploadRowInfo")] SmartMeteringRmAssetManagementGetRmUnitUploadRowInfo = 5583,

		/// <summary> [화면 RIC-027] 검침담당자 자산관리 WEB→PortalService</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobOverview")] SmartMeteringMeterAssetManagementGetMeterJobOverview = 5701,
		/// <summary> [화면 RIC-028] 검침담당자 잔여 내구 연한 Web → PortalService</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterRemainingDurability")] SmartMeteringMeterAssetManagementGetMeterRemainingDurability = 5702,

		/// <summary> [화면 RIC-273] Web - 원격검침담당자 자산관리 &gt; 수용가별 관리 &gt; 배정/배정취소/추가 방문(2차)/추가 방문 취소(2차)/이동/점프/배정석/자연 탭 -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobListBySuyongga")] SmartMeteringMeterAssetManagementGetMeterJobListBySuyongga = 5721,

		/// <summary> [화면 RIC-281] Web- 검침담당자 자산관리 &gt; 사업별 관리 &gt; 워커정보, 워커별관리 by Project &gt; PortalService (JSon) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobListByProject")] SmartMeteringMeterAssetManagementGetMeterJobListByProject = 5722,

		/// <summary> [화면 RIC-285] Web- 원격검침담당자 자산관리 &gt; 업로드 별 관리 &gt; 원격검침담당자별 관리 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobListByExcelUpload")] SmartMeteringMeterAssetManagementGetMeterJobListByExcelUpload = 5723,

		/// <summary> Web → PortalService - 원격검침담당자 자산관리 &gt; 수용가별 관리 &gt; 배정/배정취소/추가 방문(2차)/추가 방문 취소(2차)/이동/점프/배정/자연 탭 중 수용가 정보 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobRegistMngStatus")] SmartMeteringMeterAssetManagementGetMeterJobRegistMngStatus = 5724,

		/// <summary> Web → PortalService - 원격검침담당자 자산관리 &gt; 사업별 관리 &gt; 배정/배정취소/추가 방문(2차)/추가 방문 취소(2차)/이동/점프/배정/자연 탭 중 수용가 정보 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobWorkersRegistStatus")] SmartMeteringMeterAssetManagementGetMeterJobWorkersRegistStatus = 5725,

		/// <summary> [화면 RIC-279] Web - 원격검침담당자 자산관리 &gt; 수용가별 관리 &gt; 배정탭 - Web -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetMeterJobRegistWorkers")] SmartMeteringMeterAssetManagementSetMeterJobRegistWorkers = 5726,

		/// <summary> [화면 RIC-274] Web - 원격검침담당자 자산관리 &gt; 추가 방문(2차)/추가 방문 취소(2차)/배정 취소/이동/점프/배정/자연 탭 -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobListForDeRegist")] SmartMeteringMeterAssetManagementGetMeterJobListForDeRegist = 5727,

		/// <summary> 화면 RIC - 274] Web - 원격검침담당자 자산관리 &gt; 추가 방문(1차)/추가 방문 취소(1차)/배정 취소/이동/점프/배정/자연 탭 -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetMeterJobDeRegistWorkers")] SmartMeteringMeterAssetManagementSetMeterJobDeRegistWorkers = 5728,

		/// <summary> [화면 RIC-095] Web - 원격검침담당자 자산관리 &gt; 수용가별 관리 &gt; 배정탭 - Web -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetMeterJobRegistWorkersReserv")] SmartMeteringMeterAssetManagementSetMeterJobRegistWorkersReserv = 5729,

		/// <summary>  [화면 RIC-274] Web - 원격검침담당자 자산관리 &gt; 추가 방문(1차)/추가 방문 취소(1차)/배정 취소/이동/점프/배정/자연 탭 -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetMeterJobDeRegistWorkersReserv")] SmartMeteringMeterAssetManagementSetMeterJobDeRegistWorkersReserv = 5730,

		/// <summary> [화면 RIC-290] Web- 원격검침담당자 자산관리 &gt; 결과이력 탭 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobResultHisList")] SmartMeteringMeterAssetManagementGetMeterJobResultHisList = 5731,

		/// <summary> [화면 RIC-028] 검침담당자 잔여 내구 연한 Web → PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobFreezingHisList")] SmartMeteringMeterAssetManagementGetMeterJobFreezingHisList = 5732,

		/// <summary> [화면 RIC-095] Web - 업체별 관리 &gt; 자산 상태 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobStatusPerWorkers")] SmartMeteringMeterAssetManagementGetMeterJobStatusPerWorkers = 5733,

		/// <summary> [화면 RIC-095] Web - 업체별 관리 &gt; 자산 상태 정보 변경 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetMeterJobStatusPerWorkers")] SmartMeteringMeterAssetManagementSetMeterJobStatusPerWorkers = 5734,

		/// <summary> [화면 RIC-138] Web - 원격검침기 교체 설치 진행율 추이(GIS) &gt; 일별 작업공수 추이 대시보드 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetInstallProgressGisDashboard")] SmartMeteringMeterAssetManagementGetInstallProgressGisDashboard = 5735,

		/// <summary> [화면 RIC-001] Web - 프로젝트 구축 대시보드 &gt; 원격검침기 교체현황 대시보드 &gt; 원격검침기 교체 설치 진행율 추이 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetInstallProgressTrend")] SmartMeteringMeterAssetManagementGetInstallProgressTrend = 5736,

		/// <summary> [화면 RIC-294] Web -&gt; 원격검침기 교체 결과 리포트 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobFreezingHisReport")] SmartMeteringMeterAssetManagementGetMeterJobFreezingHisReport = 5737,

		/// <summary> [화면 RIC-290] Web- 원격검침담당자 자산관리 &gt; 결과이력 탭 &gt; 업체간 수용가 이동 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetMeterJobTargetManagementBetweenWorkers")] SmartMeteringMeterAssetManagementSetMeterJobTargetManagementBetweenWorkers = 5742,

		/// <summary> [화면 RIC-281] Web - 검침담당자 자산관리 &gt; 사업별 관리 &gt; 자산별 관리 -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterUnitAssetStatus")] SmartMeteringMeterAssetManagementGetMeterUnitAssetStatus = 5751,

		/// <summary> [화면 RIC-281] Web - 검침담당자 자산관리 &gt; 사업별 관리 &gt; 자산별 관리 &gt; 자산 수량 및 상태 정보 변경 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetMeterUnitRegistAndExportManagement")] SmartMeteringMeterAssetManagementSetMeterUnitRegistAndExportManagement = 5752,

		/// <summary> Web - 원격검침기 수불 시 등록/반출 가능 기간 리턴 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterUnitExportHalfYearType")] SmartMeteringMeterAssetManagementGetMeterUnitExportHalfYearType = 5753,

		/// <summary> Web - 원격검침기 수불 수정 경고 및 불가 처리 리턴 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterUnitExportPossible")] SmartMeteringMeterAssetManagementGetMeterUnitExportPossible = 5754,

		/// <summary> 원격검침기 교체 이력 리스트</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetHisCompletionImgList")] SmartMeteringMeterAssetManagementGetHisCompletionImgList = 5761,
		/// <summary> 원격검침기 완료 이미지 표시</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetCompletionImg")] SmartMeteringMeterAssetManagementGetCompletionImg = 5762,

		/// <summary> [화면 RIC-285] Web- 원격검침담당자 자산관리 &gt; 유지보수 이력 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetReplaceListUploadHis")] SmartMeteringMeterAssetManagementGetReplaceListUploadHis = 5771,

		/// <summary> [화면 RIC-285] Web- 원격검침담당자 자산관리 &gt; 유지보수 이력 -&gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetReplaceListUpload")] SmartMeteringMeterAssetManagementSetReplaceListUpload = 5772,

		/// <summary> Web- 변경 요청 관리 조회 : 변경관리 화면 → PortalService (J) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetChangeJobReqMng")] SmartMeteringMeterAssetManagementGetChangeJobReqMng = 5773,

		/// <summary> [화면 RIC-289] Web- 원격검침담당자 자산관리 &gt; 원격검침담당자 이력관리 &gt; 승인 저장PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetChangeJob")] SmartMeteringMeterAssetManagementSetChangeJob = 5774,

		/// <summary> [화면 RIC-289] Web- 원격검침담당자 자산관리 &gt; 원격검침담당자 이력관리 &gt; 반려 저장 Web → PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetChangeJobApprovalReject")] SmartMeteringMeterAssetManagementSetChangeJobApprovalReject = 5776,

		/// <summary> Web- 원격검침담당자 장비 교체 PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetChangeMeterJob")] SmartMeteringMeterAssetManagementSetChangeMeterJob = 5777,
		
		/// <summary> [화면 RIC-286] Web- 원격검침담당자 자산관리 &gt; 무선 중계기 설치 정보 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetSuyonggaLinkList")] SmartMeteringMeterAssetManagementGetSuyonggaLinkList = 5781,

		/// <summary> [화면 RIC-286] Web- 원격검침담당자 자산관리 &gt; 무선 중계기 설치 정보 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetHisSuyonggaLinkList")] SmartMeteringMeterAssetManagementGetHisSuyonggaLinkList = 5782,

		/// <summary> [화면 RIC-286] Web- 원격검침담당자 자산관리 &gt; 무선 중계기 설치 정보 &gt; PortalSevice </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetSuyonggaLink")] SmartMeteringMeterAssetManagementSetSuyonggaLink = 5783,

		/// <summary> [화면 RIC-286] Web- 원격검침담당자 자산관리 &gt; 무선 중계기 설치 정보 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetSuyonggaDeLink")] SmartMeteringMeterAssetManagementSetSuyonggaDeLink = 5784,

		/// <summary> Web미사용 - [화면 RIC-286] Web- 원격검침담당자 자산관리 &gt; 게이트웨이 설치 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetMeterJobInfo")] SmartMeteringMeterAssetManagementSetMeterJobInfo = 5785,
		
		/// <summary> [화면 RIC-290] Web- 원격검침담당자 자산관리 &gt; 결과이력 탭 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobResultHisListNew")] SmartMeteringMeterAssetManagementGetMeterJobResultHisListNew = 5786,

		/// <summary> [화면RIC-108] Web- 원격검침담당자 원격종료 요청 PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetMeterJobApproval")] SmartMeteringMeterAssetManagementSetMeterJobApproval = 5787,

		/// <summary> [화면 RIC-099] Web -> PortalService 원격검침기별 현장 체크리스 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetMeterJobInfo")] SmartMeteringMeterAssetManagementGetMeterJobInfo = 5788,

		/// <summary> [화면 RIC-285] Web- 원격검침담당자 자산관리 &gt; 유지보수 이력 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetSuyonggaReRegistHisList")] SmartMeteringMeterAssetManagementGetSuyonggaReRegistHisList = 5789,

		/// <summary> [화면 RIC-285] Web- 원격검침담당자 자산관리 &gt; 유지보수 이력 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetSuyonggaReRegist")] SmartMeteringMeterAssetManagementGetSuyonggaReRegist = 5790,

		/// <summary> [화면 RIC-291] Web- 원격검침담당자 자산관리 &gt; 요청 정보 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetSuyonggaReRegist")] SmartMeteringMeterAssetManagementSetSuyonggaReRegist = 5791,

		/// <summary> Web- 재등록 요청 &gt; 승인 저장 : 재등록 요청관리 화면 → PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetSuyonggaReRegistApproval")] SmartMeteringMeterAssetManagementSetSuyonggaReRegistApproval = 5792,

		/// <summary> Web- 지침수신 수정 요청일 변경 - 검침담당자 우의 재등록 요청 상세 내역 화면 → PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetSuyonggaReRegistModNotiDate")] SmartMeteringMeterAssetManagementSetSuyonggaReRegistModNotiDate = 5793,

		/// <summary>
		/// This code and the one below it sit in the meter asset management range, where the Get
		/// and Set pair use neighboring numbers, 5794 for the read and 5795 for the write. Both
		/// numbers and the OriginalName strings must match on every sender and receiver, because a
		/// request is routed by the number and a JSON payload is matched by the string.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_GetEquipJobHisList")] SmartMeteringMeterAssetManagementGetEquipJobHisList = 5794,

		/// <summary>
		/// The number 5795 and the name 'SmartMetering_MeterAssetManagement_SetEquipJob' are
		/// separate from the mobile code 'SmartMeteringMobile_MeterManagement_SetEquipJob' at 7341,
		/// so the web and mobile paths are told apart by the number alone. A new code must not
		/// reuse 5795 or this OriginalName, since an enum with two members sharing one name breaks
		/// the Protobuf name lookup.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_MeterAssetManagement_SetEquipJob")] SmartMeteringMeterAssetManagementSetEquipJob = 5795,

		/// <summary> Web - 사용자 Favorites 메뉴 정보 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetMenuUserFavorites")] SmartMeteringSettingsSetMenuUserFavorites = 5801,

		/// <summary> [화면 RIC-300] Web- 권한관리 리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetAuthorityList")] SmartMeteringSettingsGetAuthorityList = 5811,

		/// <summary> [화면 RIC-300] Web- 권한상태변경화면: 원격검침 시스템 환경설정>권한 관리 - PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetAuthorityActivation")] SmartMeteringSettingsSetAuthorityActivation = 5812,

		/// <summary> Web- ID중복체크를 PortalService와 연동 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetAuthorityDuplicate")] SmartMeteringSettingsGetAuthorityDuplicate = 5813,

		/// <summary> Web- 권한 등록, 수정을 PortalService와 연동 : 권한 버튼을 누르면 세부 권한 화면으로 이동하는데 이때 필요한 (& 수용가&담당자 그룹) 정보를 가져온다.   </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetAuthorityInfo")] SmartMeteringSettingsGetAuthorityInfo = 5814,

		/// <summary> Web- 세부 권한 페이지 에서 추가, 수정 시 변경 사항 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetAuthorityInfo")] SmartMeteringSettingsSetAuthorityInfo = 5815,

		/// <summary>  [화면 RIC-301] Web- 사용자 관리 리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetUserList")] SmartMeteringSettingsGetUserList = 5821,

		/// <summary> Wbe - 사용자 승인/미승인 처리</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetUserActivation")] SmartMeteringSettingsSetUserActivation = 5822,

		/// <summary> Web- ID중복체크를 PortalService와 연동 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetUserDuplicate")] SmartMeteringSettingsGetUserDuplicate = 5823,

		/// <summary> Web- 사용자 등록, 수정을 PortalService와 연동</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetUserInfo")] SmartMeteringSettingsGetUserInfo = 5824,

		/// <summary> Web- 사용자 정보 저장 : 추가, 수정시 A.SmartMeteringSettingsGetUserInfo .. )  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetUserInfo")] SmartMeteringSettingsSetUserInfo = 5825,

		/// <summary> [화면 RIC-302] Web- 사용자 유효기간 연장 저장 : 환경설정 > 사용자 관리 : 유효기간 연장 버튼 클릭 &gt; PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetUserChangeEffectiveLife")] SmartMeteringSettingsSetUserChangeEffectiveLife = 5826,

		/// <summary> [화면 RIC-300] Web- 사용자의 PW 재설정 - PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetUserChangePassword")] SmartMeteringSettingsSetUserChangePassword = 5827,

		/// <summary> [화면 RIC-306] Web- 권한 관리 : 과제관리 리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetDivisionList")] SmartMeteringSettingsGetDivisionList = 5831,

		/// <summary> [화면 RIC-300] Web- 과제관리 상태변경 화면: 원격검침 시스템 환경설정>권한 관리 - PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetDivisionActivation")] SmartMeteringSettingsSetDivisionActivation = 5832,

		/// <summary> Web- 과제 등록, 수정을 PortalService와 연동 : 세부항목 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetDivisionInfo")] SmartMeteringSettingsGetDivisionInfo = 5834,

		/// <summary> Web- 과제 정보 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetDivisionInfo")] SmartMeteringSettingsSetDivisionInfo = 5835,

		/// <summary> Web- 과제 등록, 수정을 PortalService와 연동 : 신규사업정보 + 세부항목 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetDivisionInfoStatus")] SmartMeteringSettingsGetDivisionInfoStatus = 5836,

		/// <summary> [화면 RIC-305] Web- 업체 관리 리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetCompanyList")] SmartMeteringSettingsGetCompanyList = 5841,

		/// <summary> [화면 RIC-300] Web- 업체승인상태변경 화면: 원격검침 시스템 환경설정>권한 관리 - PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetCompanyActivation")] SmartMeteringSettingsSetCompanyActivation = 5842,

		/// <summary> Web- 업체 등록, 수정을 PortalService와 연동 : 상위, 하위 업체 및 대표정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetCompanyInfo")] SmartMeteringSettingsGetCompanyInfo = 5844,

		/// <summary> Web- 업체 정보 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetCompanyInfo")] SmartMeteringSettingsSetCompanyInfo = 5845,

		/// <summary> [화면 RIC-308] Web - 업체 형태 관리 리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetCompanyTypeList")] SmartMeteringSettingsGetCompanyTypeList = 5851,

		/// <summary> Web - 업체형태 정보 일괄 삭제 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetCompanyTypeDelete")] SmartMeteringSettingsSetCompanyTypeDelete = 5852,

		/// <summary> Web- 업체형태 상세정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetCompanyType")] SmartMeteringSettingsGetCompanyType = 5854,

		/// <summary> Web - 업체형태 정보 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetCompanyType")] SmartMeteringSettingsSetCompanyType = 5855,

		/// <summary> Web- [화면 RIC-307] Web- 공통 정보 관리 리스트 조회 : 원격검침 시스템 환경 설정&gt;공통 정보 관리 - PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetCommonCodeInfoList")] SmartMeteringSettingsGetCommonCodeInfoList = 5861,

		/// <summary> Web- 공통정보 관리 일괄 삭제 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetCommonCodeInfoDelete")] SmartMeteringSettingsSetCommonCodeInfoDelete = 5862,

		/// <summary> : Web- 공통정보 관리 상세정보 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetCommonCodeInfo")] SmartMeteringSettingsGetCommonCodeInfo = 5864,

		/// <summary> Web- 공통정보 관리 등록, 수정 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetCommonCodeInfo")] SmartMeteringSettingsSetCommonCodeInfo = 5865,

		/// <summary> Web- 유지보수 대상 변경 : 과제사업자별 업체리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetProjectMaintenanceMapList")] SmartMeteringSettingsGetProjectMaintenanceMapList = 5871,

		/// <summary> WEB - 기술지원 LOG DOWNLOAD 모달창 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetTechSupportQuery")] SmartMeteringSettingsGetTechSupportQuery = 5881,

		/// <summary> WEB - 기술지원 LOG DOWNLOAD 모달창 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetTechSupportQuery")] SmartMeteringSettingsSetTechSupportQuery = 5882,

		/// <summary> WEB - 기술지원 LOG DOWNLOAD 시스템 Log File 목록</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetTechSupportLogList")] SmartMeteringSettingsGetTechSupportLogList = 5883,

		/// <summary> WEB - 기술지원 LOG DOWNLOAD 상세 Log 다운로드</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetTechSupportLogData")] SmartMeteringSettingsGetTechSupportLogData = 5884,

		/// <summary> WEB - 기술지원 DB INFO 시스템 Log File 목록</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetTechSupportInstallInfo")] SmartMeteringSettingsGetTechSupportInstallInfo = 5885,

		/// <summary> WEB - Caching Reload</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetCachingReload")] SmartMeteringSettingsSetCachingReload = 5886,

		/// <summary> WEB - 기술 지원 -&gt; 리비전</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetTechSupportRevisionData")] SmartMeteringSettingsSetTechSupportRevisionData = 5887,

		/// <summary> [화면 RIC-310]Web- Smart Metering Platform Licenser 라이센스 현황: 원격검침 시스템 환경설정 - PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_GetLicenseStatus")] SmartMeteringSettingsGetLicenseStatus = 5891,

		/// <summary> WEB/MOBILE/원격훈련프로그램 - 라이센스 교체 및 저장</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Settings_SetLicenseUpload")] SmartMeteringSettingsSetLicenseUpload = 5892,

		/// <summary> WEB- 사업 현황 > 업체별 구축 진행 정보 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ForCompany_GetProjectManagementOverview")] SmartMeteringForCompanyGetProjectManagementOverview = 5901,

		/// <summary> WEB - 원격검침담당자 자산 관리 > 수용가별 관리 > 배정탭 조회 PortalService</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ForCompany_GetRmJobRegistMngList")] SmartMeteringForCompanyGetRmJobRegistMngList = 5921,
		
		/// <summary> WEB - 원격검침담당자 자산 관리 > 배정 취소 탭 하단의 수용가 필터링 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ForCompany_GetRmJobWorkersRegistStatus")] SmartMeteringForCompanyGetRmJobWorkersRegistStatus = 5922,
		
		/// <summary> Web -→ PortalService -원격검침담당자 자산 관리 &gt; 수용가별 관리 &gt; 배정탭 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ForCompany_SetRmJobRegistWorkers")] SmartMeteringForCompanySetRmJobRegistWorkers = 5923,

		/// <summary> Web → PortalService -원격검침담당자 자산 관리 &gt; 수용가별 관리 &gt; 배정탭 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ForCompany_SetRmJobDeRegistWorkers")] SmartMeteringForCompanySetRmJobDeRegistWorkers = 5924,

		/// <summary> Web → PortalService -원격검침담당자 자산 관리 &gt; 수용가별 관리 &gt; 배정탭 저장, 수용가 재배정</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ForCompany_SetRmJobTargetManagementBetweenWorkers")] SmartMeteringForCompanySetRmJobTargetManagementBetweenWorkers = 5925,

		/// <summary> WEB → PortalService - 업체 설치 수량 관리 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ForCompany_GetRmJobStatusPerWorkers")] SmartMeteringForCompanyGetRmJobStatusPerWorkers = 5926,
		
		/// <summary> WEB → PortalService - 업체 설치 수량 관리 저장 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_ForCompany_SetRmJobStatusPerWorkers")] SmartMeteringForCompanySetRmJobStatusPerWorkers = 5927,

		/// <summary> WEB - 현장점검 > 유지보수 대시보드 &gt; SNS 알람 리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsStatusSnsAlarm")] SmartMeteringMaintenanceGetAsStatusSnsAlarm = 6001,

		/// <summary> WEB - 현장점검 > 유지보수 대시보드  &gt; SNS 알람 이력 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsStatusSnsAlarmHistory")] SmartMeteringMaintenanceGetAsStatusSnsAlarmHistory = 6002,

		/// <summary> WEB - 현장점검 > 유지보수 대시보드  &gt; SNS 알람 대상자 목록 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsStatusSnsAlarmRegistrationTarget")] SmartMeteringMaintenanceGetAsStatusSnsAlarmRegistrationTarget = 6003,

		/// <summary> WEB - 현장점검 > 유지보수 대시보드  &gt; SNS 알람 구독자 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsStatusSnsAlarmTarget")] SmartMeteringMaintenanceGetAsStatusSnsAlarmTarget = 6004,

		/// <summary> WEB - 현장점검 > 유지보수 대시보드  &gt; SNS 알람 구독자 정보 변경</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetAsStatusSnsAlarmTarget")] SmartMeteringMaintenanceSetAsStatusSnsAlarmTarget = 6005,

		/// <summary> WEB - 현장점검 > 유지보수 대시보드  &gt; SNS 알람 목록 변경</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetAsStatusSnsAlarm")] SmartMeteringMaintenanceSetAsStatusSnsAlarm = 6006,

		/// <summary> WEB - 현장점검 > 유지보수 대시보드  &gt; SNS 알람 전송</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetSendAsStatusSnsAlarm")] SmartMeteringMaintenanceSetSendAsStatusSnsAlarm = 6007,

		/// <summary> Web In - 현장 점검 &gt; 유지보수 대시보드 &gt; 업체별 As 자동 접수 설정 업체 Pool(조회) 不要 RIC-?-</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsBoardAutoReceptSetting")] SmartMeteringMaintenanceGetAsBoardAutoReceptSetting = 6011,

		/// <summary> Web -&gt; PortalService - 현장 점검 &gt; 유지보수 대시보드 &gt; 업체별 As 자동 접수 설정 업체 Pool(저장) RIC-?-</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetAsBoardAutoReceptSetting")] SmartMeteringMaintenanceSetAsBoardAutoReceptSetting = 6012,

		/// <summary> Web In - 현장 점검 &gt; 유지보수 대시보드 &gt; 업체별 As 자동 승인 설정 업체 pool(조회) 不要 RIC-?-</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_GetAsBoardAutoApprovalSetting")] SmartMeteringMaintenanceGetAsBoardAutoApprovalSetting = 6013,

		/// <summary> Web -&gt; PortalService - 현장 점검 &gt; 유지보수 대시보드 &gt; 업체별 As 자동 승인 설정 업체 pool(저장) RIC-?-</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Maintenance_SetAsBoardAutoApprovalSetting")] SmartMeteringMaintenanceSetAsBoardAutoApprovalSetting = 6014,

		// Mobile 작업으로 07XXX 사용

		/// <summary>[화면 RIC-079] MOBILE 원격검침유닛 정보 조회(수용가에 설치된 RM유닛 조회 : 가스앱 -> McProxy -> PortalService </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetRmUnitInfoList")] SmartMeteringMobileCommonGetRmUnitInfoList = 7001,

		/// <summary> Mobile - 수용가 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetSuyonggaInfoList")] SmartMeteringMobileCommonGetSuyonggaInfoList = 7002,

		/// <summary> Mobile - 주소지 정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetAddrsyviZaList")] SmartMeteringMobileCommonGetAddrsyviZaList = 7003,

		/// <summary> Mobile - 수용가 유지보수 이력 Thumb 정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetSuyonggaMaintenanceThumb")] SmartMeteringMobileCommonGetSuyonggaMaintenanceThumb = 7004,

		/// <summary> Mobile - 수용가 원본 이미지 정보 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetSuyonggaMaintenanceImg")] SmartMeteringMobileCommonGetSuyonggaMaintenanceImg = 7005,

		/// <summary> [화면 RIC-079] Mobile 수용가 노트 리스트 조회(from 유지보수 게시판  -&gt; 수용가 노트) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_SetSuyonggaNoteList")] SmartMeteringMobileCommonSetSuyonggaNoteList = 7006,

		/// <summary> [화면 RIC-079' Mobile - 수용가 노트 상세정보 조회(from 유지보수 게시판  -&gt; 수용가 노트) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_SetSuyonggaNoteDetail")] SmartMeteringMobileCommonSetSuyonggaNoteDetail = 7007,

		/// <summary> [화면 RIC-079] Mobile - 수용가 노트 정보 저장 (from 유지보수 게시판  -&gt; 수용가 노트) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_SetWorkBoardList")] SmartMeteringMobileCommonSetWorkBoardList = 7008,

		/// <summary> [화면 RIC-080] MOBILE 원격검침기 정보 표시 화면 : McProxy -> PortalService -> DB전차 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetSuyonggaInfoDetail")] SmartMeteringMobileCommonGetSuyonggaInfoDetail = 7011,

		/// <summary> [화면 RIC-081] 개별 원격검침기 유지보수 이력 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetSuyonggaMaintenance")] SmartMeteringMobileCommonGetSuyonggaMaintenance = 7012,

		/// <summary> [화면 RIC-033] Mobile - 당월 사용량 조회(당월 사용량 조회 From 원격검침기 정보) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetMonthChargeData")] SmartMeteringMobileCommonGetMonthChargeData = 7013,

		/// <summary> [화면 RIC-073] Mobile - 수용가별 알람 및 경고 요약 (from 원격검침기 정보  -&gt; 검침기 정보) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetAlarmAlertSummary")] SmartMeteringMobileCommonGetAlarmAlertSummary = 7014,

		/// <summary> [화면 RIC-006] Mobile - 검침 화면 데이터  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetCommunicationStatus")] SmartMeteringMobileCommonGetCommunicationStatus = 7015,

		/// <summary> [화면 RIC-033' Mobile - 수용가 일 검침 리포트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetGumchimDailyReportData")] SmartMeteringMobileCommonGetGumchimDailyReportData = 7016,

		/// <summary> [화면 RIC-7017' Mobile - getGumchimHourlyReportData 수용가 시간 검침 리포트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetGumchimHourlyReportData")] SmartMeteringMobileCommonGetGumchimHourlyReportData = 7017,

		/// <summary> [화면 RIC-079' Mobile - 과제&gt;업체 리스트 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetProjectCompanyMap")] SmartMeteringMobileCommonGetProjectCompanyMap = 7051,

		/// <summary> [화면 RIC-079' Mobile - 업체 상세정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetCompanyInfo")] SmartMeteringMobileCommonGetCompanyInfo = 7052,

		/// <summary> 알람유형 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetAlarmType")] SmartMeteringMobileCommonGetAlarmType = 7053,

		/// <summary> 주소지 행정구역 체크</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetIsAdministrativeDistrict")] SmartMeteringMobileCommonGetIsAdministrativeDistrict = 7054,

		/// <summary> [화면 RIC-7052' Mobile - 유지보수 작업 선택 목록 조회  RIC-071, RIC-018 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Common_GetAsCompanyInfo")] SmartMeteringMobileCommonGetAsCompanyInfo = 7055,


		/// <summary> [화면 7101] 원격 프로젝트 - 원격검침 프로젝트 - 통계정보 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteProject_GetRemoteProjectTotalInformation")] SmartMeteringMobileRemoteProjectGetRemoteProjectTotalInformation = 7101,

		/// <summary> [화면 7111] 원격 프로젝트 - 원격검침 프로젝트 - 원격검침 설치 현황 - 통계 정보 상세</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteProject_GetInstallStatusDetail_Total")] SmartMeteringMobileRemoteProjectGetInstallStatusDetailTotal = 7111,

		/// <summary>[화면 RIC-079' Mobile 원격 프로젝트 - 원격검침 프로젝트 - 원격검침 설치 현황 - 검색 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteProject_GetInstallStatusDetail_Search")] SmartMeteringMobileRemoteProjectGetInstallStatusDetailSearch = 7112,

		/// <summary> [화면 7113] 원격 프로젝트 - 원격검침 프로젝트 - 원격검침 설치 현황 - 주변 상세 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteProject_GetInstallStatusDetail_Around")] SmartMeteringMobileRemoteProjectGetInstallStatusDetailAround = 7113,

		/// <summary> [화면 7121] 원격 프로젝트 - 원격검침 프로젝트 - 원격검침 설치/통신 점검 - 수용가, RM 기본 정보 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteProject_GetRmUnitInstallBasicInfo")] SmartMeteringMobileRemoteProjectGetRmUnitInstallBasicInfo = 7121,

		/// <summary> [화면 7122] 원격 프로젝트 - 원격검침 프로젝트 - 원격검침 설치/통신 점검 - RM 유닛 정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteProject_GetRmUnitInstallSearchInfo")] SmartMeteringMobileRemoteProjectGetRmUnitInstallSearchInfo = 7122,

		/// <summary> [화면 7123] 원격 프로젝트 - 원격검침 프로젝트 - 원격검침 설치/통신 점검 - 통신 점검 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteProject_GetRmUnitInstallCommunicationTest")] SmartMeteringMobileRemoteProjectGetRmUnitInstallCommunicationTest = 7123,

		/// <summary> [화면 7124] 원격 프로젝트 - 원격검침 프로젝트 - 원격검침 설치/통신 점검 - 통신 점검 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteProject_SetRmUnitInstallInfo")] SmartMeteringMobileRemoteProjectSetRmUnitInstallInfo = 7124,

		/// <summary> [화면 7125] 원격 프로젝트 - 원격검침 프로젝트 - 원격검침 설치/통신 점검 - 작업 이력 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteProject_GetRmUnitInstallAsInfo")] SmartMeteringMobileRemoteProjectGetRmUnitInstallAsInfo = 7125,


		/// <summary> [화면 7201] 원격검침유닛 관리- 목록 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetCommunicationErrorList")] SmartMeteringMobileRemoteManagementGetCommunicationErrorList = 7201,

		/// <summary> [화면 RIC-079' Mobile 원격검침유닛 관리- 목록 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetCommunicationErrorGis")] SmartMeteringMobileRemoteManagementGetCommunicationErrorGis = 7202,

		/// <summary> [화면 7203] 원격검침유닛 - 원격검침유닛 관리 - 미가동현황 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetNonOperationalSuyonggaList")] SmartMeteringMobileRemoteManagementGetNonOperationalSuyonggaList = 7203,

		/// <summary> [화면 7204] 원격검침유닛 관리 - 미가동 현황 - 주변 상세 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetNonOperationalSuyonggaGis")] SmartMeteringMobileRemoteManagementGetNonOperationalSuyonggaGis = 7204,


		/// <summary> [화면 RIC-092' Mobile 원격검침유닛 AS - 수용가 목록  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetAsBoardList")] SmartMeteringMobileRemoteManagementGetAsBoardList = 7210,

		/// <summary> [화면 RIC-079' Mobile 원격검침유닛 AS - 수용가 목록  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetAsBoardGisInfo")] SmartMeteringMobileRemoteManagementGetAsBoardGisInfo = 7211,

		/// <summary> [화면 7212] 원격검침유닛 - 원격검침유닛 AS - 요청 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_SetAsBoardReq")] SmartMeteringMobileRemoteManagementSetAsBoardReq = 7212,

		/// <summary> [화면 7213] 원격검침유닛 AS 초기 접수 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_SetAsBoardReply")] SmartMeteringMobileRemoteManagementSetAsBoardReply = 7213,

		/// <summary> [화면 RIC-079' Mobile 원격검침유닛 AS - 상세정보 목록  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetAsBoardDetail")] SmartMeteringMobileRemoteManagementGetAsBoardDetail = 7214,

		/// <summary> [화면 RIC-041] Mobile - 원격검침유닛 AS 최초 접수, 현장 출발, 현장 도착, 현장 처리 완료 액션 타입 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_SetAsBoardReqReply")] SmartMeteringMobileRemoteManagementSetAsBoardReqReply = 7215,

		/// <summary> [화면 RIC-079' Mobile 원격검침유닛 AS - 상세정보 목록  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetAsBoardFile")] SmartMeteringMobileRemoteManagementGetAsBoardFile = 7216,

		/// <summary> [화면 RIC-079' Mobile 원격검침유닛 AS - 업체배정  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_SetAsBoardPerSuyongga")] SmartMeteringMobileRemoteManagementSetAsBoardPerSuyongga = 7217,

		/// <summary> [화면 RIC-089] Mobile - 신규 설치/교체 전 RM 작업 이력 표시 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetRmUnitWorkHistory")] SmartMeteringMobileRemoteManagementGetRmUnitWorkHistory = 7221,

		/// <summary> [화면 RIC-090] Mobile - 신규 설치/교체 전 RM 작업 이력 GIS 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetRmUnitWorkHistoryGis")] SmartMeteringMobileRemoteManagementGetRmUnitWorkHistoryGis = 7222,

		/// <summary> [화면 RIC-108] Mobile - 원격검침유닛 통신 정보 표시</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetCommunicationDetail")] SmartMeteringMobileRemoteManagementGetCommunicationDetail = 7231,

		/// <summary> [화면 7241] 원격검침유닛 - 설치정보 변경 리스트 요청 및 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetInstallationChangeRequestList")] SmartMeteringMobileRemoteManagementGetInstallationChangeRequestList = 7241,

		/// <summary> [화면 7242] 원격검침유닛 - 설치정보 변경 등록</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_SetInstallationChange")] SmartMeteringMobileRemoteManagementSetInstallationChange = 7242,

		/// <summary> [화면 7243] 원격검침유닛 - 설치정보 변경 상세조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetInstallationChangeDetail")] SmartMeteringMobileRemoteManagementGetInstallationChangeDetail = 7243,

		/// <summary> [화면 7244] 원격검침유닛 - 설치정보 변경 취소</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_SetInstallationChangeCancel")] SmartMeteringMobileRemoteManagementSetInstallationChangeCancel = 7244,

		/// <summary> [화면 7250] 원격검침유닛 - Rm 유닛 현장 해지 리스트 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_GetRmUnitInstallCancel")] SmartMeteringMobileRemoteManagementGetRmUnitInstallCancel = 7250,

		/// <summary> [화면 7251] 원격검침유닛 - Rm 유닛 현장 사용</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_RemoteManagement_SetRmUnitRecall")] SmartMeteringMobileRemoteManagementSetRmUnitRecall = 7251,

		/// <summary> [MOBILE 7301] 원격검침기 관리 - 검침기 관리 - 정보표시 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_GetMeterManagementTotalInformation")] SmartMeteringMobileMeterManagementGetMeterManagementTotalInformation = 7301,

		/// <summary> [화면 RIC-069' Mobile 원격검침기 관리 - 원격검침기 관리 - 진행사항 - 전체 상세 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_GetMeterJobStatusDetailAll")] SmartMeteringMobileMeterManagementGetMeterJobStatusDetailAll = 7311,

		/// <summary> [화면 RIC-069' Mobile 원격검침기 관리 - 원격검침기 관리 - 진행사항 - 진행상태 조회(검색) </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_GetMeterJobStatusDetailSearch")] SmartMeteringMobileMeterManagementGetMeterJobStatusDetailSearch = 7312,

		/// <summary> [화면 RIC-069' Mobile 원격검침기 관리 - 원격검침기 관리 - 진행사항 - 진행상태 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_GetMeterJobStatusDetailAround")] SmartMeteringMobileMeterManagementGetMeterJobStatusDetailAround = 7313,

		/// <summary> [화면 7316] 원격검침기 관리 - 원격검침기 관리 - 원격검침 수용가 정보 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_GetMeterJobInfo")] SmartMeteringMobileMeterManagementGetMeterJobInfo = 7316,

		/// <summary>[화면 7317] MOBILE - 원격검침기 관리 - 검침기 관리 - 진행사항 - 원격검침기 진행 상테 분포도</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_GetMeterJobStatusDistribution")] SmartMeteringMobileMeterManagementGetMeterJobStatusDistribution = 7317,

		/// <summary> [화면 RIC-081] Mobile 개별 원격검침기 정보 표시 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_GetMeterJobHistory")] SmartMeteringMobileMeterManagementGetMeterJobHistory = 7318,

		/// <summary> [화면 7318] 원격검침기 관리 - 원격검침기 관리 - 이력사항 - GIS</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_GetMeterJobHistoryGisInfo")] SmartMeteringMobileMeterManagementGetMeterJobHistoryGisInfo = 7319,

		/// <summary> [화면 RIC-081] Mobile 개별 원격검침기 정보 표시 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_SetMeterJobInfo")] SmartMeteringMobileMeterManagementSetMeterJobInfo = 7331,

		/// <summary> [화면 7332] 원격검침기 관리 - 원격검침기 관리 - 원격검침 수용가 이미지 등록 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_SetMeterJobImgInfo")] SmartMeteringMobileMeterManagementSetMeterJobImgInfo = 7332,


		/// <summary> [화면 7341] 원격검침기 관리 - 원격검침기 관리 - 원격검침기 교체 액션 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_MeterManagement_SetEquipJob")] SmartMeteringMobileMeterManagementSetEquipJob = 7341,

		/// <summary> [화면 7401] 소지금 관리 - 검침 - 검침 이력 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_GumchimManagement_GetMeteringHistory")] SmartMeteringMobileGumchimManagementGetMeteringHistory = 7401,

		/// <summary> [화면 7402] 소지금 관리 - 검침 - 검침 이력 조회 조건 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_GumchimManagement_GetMeteringHistoryCondition")] SmartMeteringMobileGumchimManagementGetMeteringHistoryCondition = 7402,

		/// <summary> [화면 7411] 소지금 관리 - 검침 - 주변 원격검침기</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_GumchimManagement_GetPublicMeterInfo")] SmartMeteringMobileGumchimManagementGetPublicMeterInfo = 7411,

		/// <summary> [화면 7421] 소지금 관리 – 검침 – 유량 알람 점검 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_GumchimManagement_GetMeteringAbnormalDetection")] SmartMeteringMobileGumchimManagementGetMeteringAbnormalDetection = 7421,
		
		/// <summary> [화면 7431] 소지금 관리 - 검침 - 직접 검침 등록 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_GumchimManagement_SetDirectMeteringData")] SmartMeteringMobileGumchimManagementSetDirectMeteringData = 7431,

		/// <summary> [아이폰 검침] 소지금 관리 - 검침 - 세대별 검침자료&#40;이동한국&#41; </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_GumchimManagement_GetTaxGumchimSendData")] SmartMeteringMobileGumchimManagementGetTaxGumchimSendData = 7432,

		/// <summary> 소지금 관리 - 검침 - 직접검침 검침 시작 시간 및 완료 검침 개수 조회</summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMeteringMobile_GumchimManagement_GetDirectMeteringRegistInfo")] SmartMeteringMobileGumchimManagementGetDirectMeteringRegistInfo = 7433,

		/// <summary> [화면 7501] 수용가 목록 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Gis_GetSuyonggaListByCoord")] SmartMeteringMobileGisGetSuyonggaListByCoord = 7501,

		/// <summary> [화면 RIC-079' GIS화면 : 원격검침기 정보 표시  </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Gis_GetDeviceMeterDetail")] SmartMeteringMobileGisGetDeviceMeterDetail = 7502,

		/// <summary> [화면 7503] 수용가 검침정보 조회 </summary>
		[Google.Protobuf.Reflection.OriginalName("SmartMetering_Mobile_Gis_GetRecentRefMiData")] SmartMeteringMobileGisGetRecentRefMiData = 7503,
    }
}
