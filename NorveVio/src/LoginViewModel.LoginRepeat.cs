/*
 * Runs the login dialog's sign-in command from input checks through the switch to the main window.
 * OnLogin validates the selected customer, ID and password, then awaits RunLogIn and branches on
 * its QueryResult. On success it builds the main view models, awaits a fixed chain of
 * reference-data refreshes on MainVM, opens the main window and closes the dialog. On failure it
 * records lock details, may probe the VPN server, and shows a message. Progress goes to
 * LoginGuideMessage, step outcomes to LoginResultMessage, and LogStr is reused as scratch text.
 * IsBusy, IsJobSuccess and IsOverlayVisible track state, and the finally block always clears busy
 * and overlay state.
 */
using AutoUpdaterDotNET;
using Grpc.Core;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using FenteTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
	/// <summary>
	/// 로그인창 뷰모델
	/// </summary>
	public partial class LoginViewModel : DialogViewModel
	{
		/// <summary>
		/// 로그인창 안에서의 로그인 함수
		/// </summary>
		private async Task OnLogin(object p)
		{
			#pragma warning disable CS0162
			// Every path, including early returns and thrown exceptions, ends in the finally
			// block, which clears IsBusy, LogStr and IsOverlayVisible. Later steps can therefore
			// return without undoing the overlay themselves.
			try
			{
				//로그인
				if (!CanLogin(p))
					return;

				// The thread id and background flag are logged so it can be seen which thread the
				// command started on, before any await moves the continuation.
				LogUtil.AddLog($"OnLogin:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})",
					LogType.DEBUG, LogSrcType.PC);

				#region 초기화

				// Both messages from any previous attempt are cleared first, so stale text from an
				// earlier failure is not shown beside the new attempt.
				LoginGuideMessage = null;
				LoginResultMessage = null;

				LogUtil.AddLog("Login Start..", LogType.INFO, LogSrcType.PC);
				// IsBusy is raised before validation, so each validation failure below has to
				// lower it again before returning.
				IsBusy = true;
				IsJobSuccess = true;

				//지자체가 선택되지 않음
				if (CustomerInfo == default)
				{
					// With no customer selected, there is no server to contact, so the attempt
					// stops with an alert before any network call.
					IsJobSuccess = false;
					IsBusy = false;
					DialogManager.Alert(Overlay, Res.common_SelectConnectionServer);
					return;
				}
				//User ID
				else if (string.IsNullOrWhiteSpace(UserId))
				{
					IsJobSuccess = false;
					IsBusy = false;
					DialogManager.Alert(Overlay, Res.common_EnterUesrID);
					return;
				}
				//User Password
				else if (string.IsNullOrWhiteSpace(UserPassword))
				{
					IsJobSuccess = false;
					IsBusy = false;
					DialogManager.Alert(Overlay, Res.common_EnterPassword);
					return;
				}

				// msg is built twice: once for the ID range and once for the password range. The
				// field label is prefixed only when that check fails.
				string msg;

				//입력자수 체크 추가(ID) - 09.19  (College 11.02 복사)
				msg = $" {Res.common_InvalidLength}{Environment.NewLine}" +
					$"{string.Format(Res.common_MinMaxRange, 2, 80)}";

				// The alert text and the BetweenInclusive call use the same bounds, 2 and 80. An
				// ID of 1 character is rejected, and one of 80 characters goes on to the password
				// check.
				if (!Util.BetweenInclusive(UserId.Length, 2, 80))
				{
					IsJobSuccess = false;
					IsBusy = false;
					msg = $"{Res.common_UserId}{msg}";
					DialogManager.Alert(Overlay, msg);
					return;
				}

				//입력자수 체크 추가(Password) - 09.19  (College 11.02 복사)
				msg = $" {Res.common_InvalidLength}{Environment.NewLine}" +
					$"{string.Format(Res.common_MinMaxRange, 4, 80)}";

				// The password bounds are 4 and 80. A 3-character password stops here, and UserId
				// has already passed its own check.
				if (!Util.BetweenInclusive(UserPassword.Length, 4, 80))
				{
					IsJobSuccess = false;
					IsBusy = false;
					msg = $"{Res.common_Password}{msg}";
					DialogManager.Alert(Overlay, msg);
					return;
				}



				#endregion

				#region 요청 로그입력


				// This rewrite applies only on the Alpha and Beta sites. There, trimmed ID and
				// password must each have a CountOfDigits result of 7 or 8, the two results must
				// be equal, and the ID must contain the password. In that case UserPassword is
				// replaced by GeneratePasswordFromCellPhoneNumber applied to "010" plus the
				// trimmed password.
				if (
					MainVM.CustomerSite == ServerCode.Alpha ||
					MainVM.CustomerSite == ServerCode.Beta
					)
				{
					string strId = UserId.Trim();
					int numIdLength = strId.CountOfDigits();
					if (numIdLength >= 7 && numIdLength <= 8)
					{
						string strPass = UserPassword.Trim();
						int numPassLength = strPass.CountOfDigits();
						if (numPassLength >= 7 && numPassLength <= 8
							&& numIdLength == numPassLength && strId.Contains(strPass))
						{
							string strConvPass = $"010{strPass}".GeneratePasswordFromCellPhoneNumber();
							// The converted value is written back to UserPassword, so RunLogIn
							// below sends the converted text and not what was typed.
							UserPassword = strConvPass;
						}
					}
				}



				//대상서버 설정 - Done
				App.Current.CommunicationService.UserID = UserId;
				// The request message is shown in the overlay, which becomes visible here and
				// stays so until the finally block hides it.
				LogStr = Res.common_OnLoginRequest ?? "";
				LoginGuideMessage = LogStr;
				IsJobSuccess = true;
				IsOverlayVisible = true;

				// The cached menu and bookmark lists are emptied when the user or server differs
				// from the last session, or no last server is recorded. Menus from another account
				// or server are then never reused. The same condition resets CurrentTotalMenuItem
				// before the main window opens.
				if (LastUserId != UserId ||
					LastServerCode == ServerCode.NONE ||
					LastServerCode != MainVM.AppConfig.LastServerCode)
				{
					MainVM.AppConfig.MenuList = Enumerable.Empty<MenuItemInfo<MenuType>>();
					MainVM.AppConfig.BookmarkMenuList = Enumerable.Empty<MenuItemInfo<MenuType>>();
					MainVM.AppConfig.MenuByMobileList = Enumerable.Empty<MenuItemInfo<MenuTypeMobile>>();
					MainVM.AppConfig.BookmarkMenuByMobileList = Enumerable.Empty<MenuItemInfo<MenuTypeMobile>>();
				}


				// The stored LoginToken is passed with the credentials. qResult is taken from this
				// call and is later reassigned by every refresh step, so in the failure branch it
				// still holds the login result.
				var dataQueryResult = await RunLogIn(UserId, UserPassword,
						loginToken: LoginToken);

				QueryResult qResult = dataQueryResult.QueryResult;
				LoginResultInfo lResult = dataQueryResult.ResultData;


				// These locals keep their defaults when the result or its status object is null.
				// The failure branch tests uInfo against default to decide whether lock details
				// exist.
				UserLoginStatusInfo uInfo = default;

				int userSeqId = default;
				string loginToken = default;
				DateTime loginDateTime = default;

				NodeType nodeType = default;
				int loginTryCnt = default;
				int loginLockMinute = default;
				LoginStatusCode loginStatusCode = default;
				string note = default;
				DateTime lockClearDateTime = default;

				if (lResult != default)
				{
					uInfo = lResult.UserLoginStatus;
					if (uInfo != default)
					{
						userSeqId = uInfo.UserSeqId;
						loginToken = uInfo.LoginToken;
						loginDateTime = uInfo.LoginDateTime;

						nodeType = uInfo.NodeType; //로그인하는 클라이언트 계정 타입

						//로그인 시도 횟수/로그인 제한 시간(분)/로그인 가능 시간(Now+LimitMinute) - 09.18 (last update 11-02)
						loginTryCnt = uInfo.LoginTryCnt;
						loginLockMinute = uInfo.LoginLockMinute; //IsSuccess==false인 경우, 로그인잠금시간(분)
						loginStatusCode = uInfo.LoginStatusCode;
						note = uInfo.Note;
						lockClearDateTime = uInfo.LockClearDateTime;


						// The token is logged only as "***" or empty, so it never reaches the log
						// text, while the other status fields are written in full.
						LogStr = $"Login Result: LoginStatusCode={loginStatusCode}" +
							$"/NodeType={nodeType.GetDisplayAttributeInfo(DisplayAttrType.ResKeyString)}" +
							$"/UserSeqId ={userSeqId}" +
							$"/LoginToken={(string.IsNullOrEmpty(loginToken) ? "" : "***")}" +
							$"/LoginDateTime={loginDateTime:yyyy-MM-dd HH:mm:ss}" +
							$"/LoginTryCnt={loginTryCnt}" +
							$"/LoginLockMinute={loginLockMinute}" +
							$"/LockClearDateTime={lockClearDateTime:yyyy-MM-dd HH:mm:ss}" +
							$"/Note={note}";

						LogUtil.AddLog(LogStr, LogType.DEBUG, LogSrcType.PC);

						// The detailed status line is shown as the result message, and LogStr is
						// cleared so the next step starts from empty scratch text.
						LoginResultMessage = LogStr;
						LogStr = null;
					}
				}





				// A single chained assignment copies the login outcome into
				// AppConfig.IsLoginCompleted, IsLoginSuccess and IsJobSuccess. The later checks
				// that fail after this line do not reset IsLoginCompleted.
				MainVM.AppConfig.IsLoginCompleted = IsLoginSuccess = IsJobSuccess = dataQueryResult.QueryResult.IsSuccess;
				if (dataQueryResult.QueryResult.IsSuccess)
				{
					// IsVpnConnected is set true on success only for customers that use VPN. For
					// others, the flag keeps its previous value.
					if (this.CustomerInfo.IsUseVpn)
					{
						IsVpnConnected = true;
					}


					// A successful login clears the stored failure count and sets the failure time
					// to UnixEpoch, so earlier lock bookkeeping does not carry over.
					MainVM.AppConfig.LoginFailCount = 0;
					MainVM.AppConfig.LoginFailTime = DateTime.UnixEpoch;

					// User ID and token for the communication service are taken from AppConfig
					// here, not from the typed UserId, so later service calls use whatever
					// AppConfig holds at this point.
					App.Current.CommunicationService.UserID = MainVM.AppConfig.UserInfo.UserID;
					App.Current.CommunicationService.LoginToken = MainVM.AppConfig.LoginToken;



					#region 지자체 보유 업체 정보 만들기
					// The company list is replaced with a single entry with CompanyId 0 and the
					// operation-PC device type. The following RefreshCompanyInfo call also asks
					// for OperationSmartMeteringSystemPC.
					MainVM.CompanyByOperationSWList = new List<ProjectCompanyInfoDtoViewModel>
					{
						new ProjectCompanyInfoDtoViewModel(MainVM?.IsFileSizeShrinkDisabled ?? false, this)
						{
							CompanyId = 0,
							CompanyName = Res.common_Quarelix,
							CompanyAddress = Res.common_QuarelixAddress,
							CompanyDesc = "스마트 미터링 시스템 운영 프로그램 개발사",
							DeviceType = DeviceType.OperationSmartMeteringSystemPC,
						}
					};
					#endregion


					// The success message is shown before the long initialization begins, while
					// the guide message switches to the init text.
					LogStr = Res.common_LoginRequestSuccess ?? "";
					LoginResultMessage = LogStr;

					#region 초기화 - DONE

					LogStr = Res.common_OnInit ?? "";
					LoginGuideMessage = LogStr;


					// userInfo is captured once and used for the division check, search view
					// models, interest groups and the default menu choice.
					var userInfo = MainVM.AppConfig.UserInfo;

					#region 권한

					#region AuthorityTarget==1인 경우, 사업소ID 필수
					// A single-division account that is not a super administrator must carry a
					// positive DivisionID. For example, DivisionID 0 with AuthorityTarget
					// SingleDivision stops the login here, after config is saved.
					if (MainVM.AppConfig.AuthorityTarget == AuthorityTarget.SingleDivision &&
						MainVM.AppConfig.AuthorityType != AuthorityType.슈퍼관리자 &&
						userInfo.DivisionID <= 0)
					{
						IsJobSuccess = false;

						LogStr = $"사용자 사업소ID 비정상! \r\nDivisionID = {userInfo.DivisionID} / AuthorityType = {MainVM.AppConfig.AuthorityType} / AuthorityTarget = {MainVM.AppConfig.AuthorityTarget}";
						LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);


						LoginResultMessage = LogStr;

						//환경설정 저장
						App.Current.AppSaveConfig(false);
						IsBusy = false;
						return;
					}
					#endregion

					#endregion


					//Default 필터 설정 - 상단에 지정된 코드는 Default로 채우기
					#region Default 필터 설정

					RefreshColumnFilterData();

					#endregion

					// IsJobSuccess is set back to true before the reference-data phase, so the
					// earlier checks' state does not leak into it.
					IsJobSuccess = true;
					LogStr = $"{Res.common_QueryFundamentalInfo} {Res.common_Begin}";
					LoginGuideMessage = LogStr;

					#region 단일서버만 쓰는 경우, 이 기준서버(지자체/관리자서버)는 Default Server가 무조건 탑재되어 있어야 함
					// These calls must run before the selected customer node is read below. The
					// config save and function menu creation happen between them regardless of the
					// node check outcome.
					MainVM.CreateOverallVM();
					MainVM.CreateSubPanelVM(MainVM.CustomerSite, null);

					//환경설정 저장
					App.Current.AppSaveConfig(false);
					MainVM.CreateFunctionMenuViewModel(isLogout: false);
					#endregion

					CustomerInfoViewModel si = MainVM.HierarchicalCustomerInfoVM?.SelectedCustomerNode?.Payload;

					// A null node means no customer is selected in the hierarchy. The login is
					// halted because every later query depends on its CustomerCode.
					if (si is null)
					{
						IsJobSuccess = false;

						string infoAsError;
						infoAsError = $"지자체 정보 없음:MainVM.HierarchicalCustomerInfoVM.CustomerList is NULL or EMPTY!\r\n" +
							$"진입불가: CreateCommonViewModels() 호출 실패의 경우!! (MainVM.Ini~ 에서)";
						LogStr = infoAsError ?? "";
						LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);


						LoginResultMessage = LogStr;

						//환경설정 저장
						App.Current.AppSaveConfig(false);
						IsBusy = false;
						return;
					}
					else if (this.CustomerInfo.CustomerSite != si.CustomerSite)
					{
						//로그인 창의 지자체콤보 선택값(this.CustomerInfo.CustomerSite), 트리에서 선택된 지자체(si.CustomerSite) 달라서 Contract.xml 등 날라가는 문제-2025.03.
						string msgNoti = $"고객사 정보 불일치! 고객사를 다시 선택해 주세요! \r\nCustomerInfo.CustomerSite={CustomerInfo.CustomerSite} / MainVM.HierarchicalCustomerInfoVM.SelectedCustomerNode={si.CustomerSite}";

						// The customer picked in the dialog and the customer selected in the tree
						// must be the same site. A mismatch stops the login with a toast. Unlike
						// the other exits here, this path does not save config.
						LogUtil.AddLog(msgNoti, LogType.ERROR, LogSrcType.PC);
						IsJobSuccess = false;

						LoginResultMessage = msgNoti;
						Overlay.ToastAsync(msgNoti);
						IsBusy = false;
						return;
					}


					#region 사업소 정보 조회
					LoginGuideMessage = "사업소 조회";
					RunResult result;
					// Every required step below follows the same pattern. It awaits a MainVM
					// refresh, stores the RunResult in qResult, and on failure shows ErrorLog,
					// lowers IsBusy, saves config and returns before any later step runs.
					result = await MainVM.RefreshDivisionInfo(si.CustomerCode);
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_DivisionInfoQuery} {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = $"{qResult.ErrorLog} on {si.CustomerSiteName}({si.CustomerCode})";
						IsJobSuccess = false;
						IsBusy = false; //사업소 정보 오류라면 깔끔하게 로그인 종료
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion

					#region 트리를 명시적으로 사업소로 감

					// The tree filter is switched to division level before the selected customer's
					// child nodes are counted and used for the query division.
					MainVM.HierarchicalCustomerInfoVM.SelectedTargetFilterType = TargetFilterType.Division;
					#endregion


					#region 쿼리사업소 필터 지정
					//일반/스케줄 계기교체 데이터 쿼리로 접근하는 경우, 사업소ID 아직 미설정 상태라면 기초정보 조회때 누락발생, 여기서 쿼리조건 추가

					int divisionCount = MainVM.HierarchicalCustomerInfoVM.SelectedCustomerNode.ChildrenNodeItems.Count();

					// An account that is neither multi-division, super administrator nor
					// administrator may see only one division. With 2 or more child nodes, it
					// throws, and the catch block shows the exception type, message and stack.
					if (MainVM.AppConfig.AuthorityTarget != AuthorityTarget.MultipleDivision &&     //다중사업소가 아니고
							MainVM.AppConfig.AuthorityType != AuthorityType.슈퍼관리자 &&           //슈퍼관리자가 아니고
							MainVM.AppConfig.AuthorityType != AuthorityType.관리자 &&                //관리자가 아닌데
							divisionCount > 1)                                                      //사업소 숫자가 1보다 크면?
					{
						throw new Exception($"슈퍼관리자/관리자 권한아님! 사업소 숫자가 1보다 큼! 단일 사업소만 조회가능해야함!: AuthorityType = {MainVM.AppConfig.AuthorityType} / AuthorityTarget = {MainVM.AppConfig.AuthorityTarget} / divisionCount={divisionCount}");
					}

					// With exactly one child, its DivisionId becomes QueryDivisionId. With zero
					// children, First throws and the catch block reports it. With 3 children and
					// administrator rights, QueryDivisionId is 0.
					if (divisionCount <= 1) //1개만 있으면
					{
						TreeViewItemViewModel node = MainVM.HierarchicalCustomerInfoVM.SelectedCustomerNode.ChildrenNodeItems.First();
						int queryDivisionSeqId = (node as TreeViewItemByDivisionInfoViewModel).Payload.DivisionId;

						MainVM.QueryDivisionId = queryDivisionSeqId;
					}
					else //사업소가 많으면?
					{
						MainVM.QueryDivisionId = 0;
					}
					#endregion


					#region 계량기 모델/제조사 조회
					LoginGuideMessage = "계량기 모델/제조사 조회";
					// Model and caliber data are loaded without a division argument, while later
					// steps are filtered by QueryDivisionId.
					result = await MainVM.RefreshMeterUnitModelInfo();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_ModelInfoQuery} {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion


					#region 계량기 구경 조회
					LoginGuideMessage = "계량기 구경 조회";
					result = await MainVM.RefreshMeterCaliberInfo();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_CaliberInfoQuery} {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion





					//RT 각종 단가 조회(단말기, 요금제: 마스터 서버)
					#region 단말기 단가 조회
					LoginGuideMessage = "단말기 단가 조회";
					result = await MainVM.RefreshCommChargeInfo();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"단말기 단가 조회 {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion



					#region 검침원 조회
					LoginGuideMessage = "검침원 조회";
					// QueryDivisionId, set above, is passed here. The meter-man, block, SiGunGu,
					// LogGov and division user queries all take the value chosen by the
					// division-count rule.
					result = await MainVM.RefreshMeterManInfo(MainVM.QueryDivisionId);
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_MeterManInfoQuery} {Res.common_Success}";
						// A successful step may still return ErrorLog text. It is appended to the
						// success message instead of failing the login.
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion


					#region 블록 조회
					LoginGuideMessage = "블록 조회";
					result = await MainVM.RefreshBlockInfo(MainVM.QueryDivisionId);
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_BlockInfoQuery} {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion


					#region 시군구 조회
					LoginGuideMessage = "시군구 조회";
					result = await MainVM.RefreshSiGunGuCode(MainVM.QueryDivisionId);
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_SiGunGuInfoQuery} {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion


					#region 행정구역 조회
					LoginGuideMessage = "행정구역 조회";
					result = await MainVM.RefreshLogGovCode(MainVM.QueryDivisionId);
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_AdminAreaInfoQuery} {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion


					#region 사업/업체 매핑정보 조회
					LoginGuideMessage = "사업/업체 매핑정보 조회";
					result = await MainVM.RefreshProjectCompanyAllocationInfo();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_ProjectCompanyAllocationInfoQuery} {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion


					#region 사업 정보 조회(사업/업체 매핑정보 전부 쿼리하기)
					LoginGuideMessage = "사업 정보 조회";
					result = await MainVM.RefreshProjectInfo();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_ProjectInfoQuery} {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion


					#region 업체정보 조회
					LoginGuideMessage = "업체정보 조회";
					// The company query is limited to these five device types. RefreshCompanyInfo
					// receives the list as built here.
					var listDeviceType = new List<DeviceType>()
					{
						DeviceType.ReomteUnitType,
						DeviceType.RiskyMeterTerminalType,
						DeviceType.MeterType,

						DeviceType.MobileType,
						DeviceType.OperationSmartMeteringSystemPC,
					};
					result = await MainVM.RefreshCompanyInfo(listDeviceType);
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_CompanyInfoQuery} {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion

					#region 업체 타입정보(통신타입/프로토콜타입) 조회
					LoginGuideMessage = "업체 타입정보(통신타입/프로토콜타입) 조회";
					result = await MainVM.RefreshCompanyByTypeInfo();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_ProjectCompanyTypeInfoQuery} {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion


					#region 사용자 조회
					LoginGuideMessage = "사용자 조회";
					// Users are loaded in four passes: all users, users of the query division,
					// remote-unit company users, and meter-unit company users. Each pass is
					// required, and a failure in any of them ends the login.
					result = await MainVM.RefreshUserListAll();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_UserInfoQuery}(전체사용자) {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}

					result = await MainVM.RefreshUserListByDivision(MainVM.QueryDivisionId);
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_UserInfoQuery}(지자체 사용자) {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}

					result = await MainVM.RefreshUserListByRemoteUnitCompany();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_UserInfoQuery}(단말기 업체 사용자) {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}

					result = await MainVM.RefreshUserListByMeterUnitCompany();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_UserInfoQuery}(계량기 업체 사용자) {Res.common_Success}";
						if (!string.IsNullOrWhiteSpace(qResult.ErrorLog))
							LoginResultMessage += $"\r\n{qResult.ErrorLog}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion


					#region 공통 코드 조회
					LoginGuideMessage = "공통 코드 조회";
					// The common code query is the last step whose failure returns. Search view
					// models, interest groups and everything after are only reached when all
					// reference data above loaded.
					result = await MainVM.RefreshCommonCode();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"{Res.common_CommonCodeQuery} {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion

					#region 권한별 공개 수용가 리스트 - 사업 설정으로 전체 조회 가능여부 설정
					//수용가 조회 범위 Default 설정(사업있든, 공개범위 필터 일단 쿼리하여 추가함)
					MainVM.SuyonggaSearchVM = new SuyonggaSearchViewModel(CustomerInfo, MainVM, isSuyonggaListNarrowWasteCollectorsDirectPay: false)
					{
						AsCompanyRole = userInfo.AsCompanyRole
					};
					// Two separate search view models are built with the same customer, MainVM and
					// role arguments: one for the main view and one for the mini view.
					MainVM.MiniViewSuyonggaSearchVM = new SuyonggaSearchViewModel(CustomerInfo, MainVM, isSuyonggaListNarrowWasteCollectorsDirectPay: false)
					{
						AsCompanyRole = userInfo.AsCompanyRole
					};
					#endregion

					#region 관심그룹 메뉴화면VM 만들기
					// The interest group view model is created before its data is refreshed for
					// the logged-in user's UserSeqId.
					MainVM.CreateInterestGroupManagementViewModel();
					#endregion

					#region 관심그룹 조회
					LoginGuideMessage = "관심그룹 조회";
					result = await MainVM.RefreshInterestGroup(userInfo.UserSeqId);
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"관심그룹 조회 {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
						IsBusy = false;
						//환경설정 저장
						App.Current.AppSaveConfig(false);
						return;
					}
					#endregion


					#region 장비 조회
					LoginGuideMessage = "장비정보 조회";
					// From here on, failures only set IsJobSuccess to false and show ErrorLog. The
					// login continues, and the later IsJobSuccess = true overwrites any such soft
					// failure.
					result = await MainVM.RefreshDeviceInfo();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"장비정보 조회 {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
					}
					#endregion
					#region 장비타입별 레이어 조회
					LoginGuideMessage = "레이어 조회";
					// Layer and layer attribute loads are also non-blocking. Their failure message
					// stays visible only until the next step replaces LoginResultMessage.
					result = await MainVM.RefreshLayerInfo();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"레이어 조회 {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
					}
					#endregion
					LoginGuideMessage = "레이어 속성 조회";
					result = await MainVM.RefreshLayerAttInfo();
					qResult = result;
					if (qResult.IsSuccess)
					{
						LoginResultMessage = $"레이어 속성 조회 {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = qResult.ErrorLog;
						IsJobSuccess = false;
					}


					#region Default 필터 설정 - 상단에 지정된 코드는 Default로 채우기

					LoginGuideMessage = "조회 필터 초기화(시작/종료일)";
					// Each filter refresh returns a result with IsSuccess and ErrorLog. Like the
					// device and layer steps, a failure is reported but does not stop the
					// sequence.
					var dic = await MainVM.RefreshQueryFilterByCommonDateTime(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(시작/종료일) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}




					LoginGuideMessage = "조회 필터 초기화(검침원)";
					dic = await MainVM.RefreshQueryFilterByDateTimeBeginEndWithDivisionAndMeterman(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(검침원) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}


					LoginGuideMessage = "조회 필터 초기화(행정구역)";
					dic = await MainVM.RefreshQueryFilterByDistrictAndBlock(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(행정구역) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}


					LoginGuideMessage = "조회 필터 초기화(원격단말기)";
					dic = await MainVM.RefreshQueryFilterByRemoteUnit(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(원격단말기) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}



					LoginGuideMessage = "조회 필터 초기화(계량기)";
					dic = await MainVM.RefreshQueryFilterByMeterUnit(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(계량기) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}


					LoginGuideMessage = "조회 필터 초기화(수용가정보)";
					dic = await MainVM.RefreshQueryFilterBySuyonggaInfo(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(수용가정보) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}




					LoginGuideMessage = "조회 필터 초기화(교체목록일괄등록업로드이력)";
					dic = await MainVM.RefreshQueryFilterByChangeListBatchRegisterUploadHistory(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(교체목록일괄등록업로드이력) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}



					LoginGuideMessage = "조회 필터 초기화(설치변경요청관리)";
					dic = await MainVM.RefreshQueryFilterByInstallTransferRequestManagement(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(설치변경요청관리) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}



					LoginGuideMessage = "조회 필터 초기화(설치현황 상세내역: 수용가정보+원격단말기 정보)";
					dic = await MainVM.RefreshQueryFilterByInstallStatusDetail(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(설치현황 상세내역: 수용가정보+원격단말기 정보) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}




					LoginGuideMessage = "조회 필터 초기화(AS업체설정현황-단말기)";
					dic = await MainVM.RefreshQueryFilterByAsCompanyStatusOnRemoteUnit(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(AS업체설정현황-단말기) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}


					LoginGuideMessage = "조회 필터 초기화(AS업체설정현황-계량기)";
					dic = await MainVM.RefreshQueryFilterByAsCompanyStatusOnMeterUnit(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(AS업체설정현황-계량기) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}



					LoginGuideMessage = "조회 필터 초기화(사업별수용가등록관리)";
					dic = await MainVM.RefreshQueryFilterByRegisterSuyongga(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(사업별수용가등록관리) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}


					LoginGuideMessage = "조회 필터 초기화(계량기작업등록관리)";
					dic = await MainVM.RefreshQueryFilterByRegisterMeterUnitWork(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(계량기작업등록관리) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}


					LoginGuideMessage = "조회 필터 초기화(과금정보)";
					dic = await MainVM.RefreshQueryFilterByChargeInfo(CustomerInfo);
					if (dic.IsSuccess)
					{
						LoginResultMessage = $"조회 필터 초기화(과금정보) {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						LoginResultMessage = dic.ErrorLog;
						IsJobSuccess = false;
					}


					#endregion





					LoginGuideMessage = "통신현황 급락기준 설정값 조회";
					// The fetched value seeds the sharp-decline view model. If ResultData is null,
					// or the query fails, the constructor gets 3, so CommStatusSharpDeclineVM is
					// always assigned before the main window opens.
					var data = await MainVM.GetCommunicationDropThread(false);
					if (data.QueryResult.IsSuccess)
					{
						var sharpDeclineVM = new CommunicationStatusSharpDeclineViewModel(data?.ResultData ?? 3);
						sharpDeclineVM.InitiaizeVM(nameof(OnLogin));
						MainVM.CommStatusSharpDeclineVM = sharpDeclineVM;

						LoginResultMessage = $"통신현황 급락기준 설정값 조회 {Res.common_Success}";
						IsJobSuccess = true;
					}
					else
					{
						var sharpDeclineVM = new CommunicationStatusSharpDeclineViewModel(3);
						sharpDeclineVM.InitiaizeVM(nameof(OnLogin));
						MainVM.CommStatusSharpDeclineVM = sharpDeclineVM;

						LoginResultMessage = data.ErrorLog;
						IsJobSuccess = false;
					}
					#endregion


					#region 정상 처리다 - 로그인창 닫는 처리 처리 - Done
					// IsJobSuccess is forced true once the sequence is done, regardless of which
					// soft steps above reported failure.
					IsJobSuccess = true;

					LogStr = $"{Res.common_QueryFundamentalInfo} {Res.common_End}";
					LoginGuideMessage = LogStr;

					//환경설정 저장
					App.Current.AppSaveConfig(false);

					// The TestDummyValue site is replaced by its LatestServer value before the
					// main window is created.
					if (MainVM.CustomerSite == ServerCode.TestDummyValue)
					{
						MainVM.CustomerSite = ServerCode.TestDummyValue.LatestServer();
					}

					IsBusy = false;
					LogUtil.AddLog(@"LoginWindow Closing... MainWindow Calling....", LogType.INFO, LogSrcType.PC);
					LogStr = Res.common_EnteringMainWindow ?? "";
					LoginGuideMessage = LogStr;

					// A short pause lets the entering message show before the window switch.
					await Task.Delay(100);
					MenuType defaultOpenMenu = MenuType.유지관리종합정보_유지관리게시판;

					// The same changed-user or changed-server test that cleared the menus also
					// drops the remembered menu item, so the default choice below applies.
					if (LastUserId != UserId ||
							LastServerCode == ServerCode.NONE ||
							LastServerCode != MainVM.AppConfig.LastServerCode)
					{
						MainVM.CurrentTotalMenuItem = default;
					}


					// With no remembered menu, AS-company users open the maintenance board and
					// other users open the installation overview. A remembered menu is kept only
					// when AllMenuList contains it. For example, a remembered menu missing from
					// that list falls back by the same role rule.
					if (MainVM.CurrentTotalMenuItem == default || MainVM.CurrentTotalMenuItem.MenuID == MenuType.NONE)
					{
						if (userInfo.AsCompanyRole)
						{
							defaultOpenMenu = MenuType.유지관리종합정보_유지관리게시판;
						}
						else
						{
							defaultOpenMenu = MenuType.설치현황종합정보;
						}
					}
					else
					{
						defaultOpenMenu = MainVM.CurrentTotalMenuItem.MenuID;
						if (!MainVM.AllMenuList.IsNullOrEmpty())
						{
							var raw = MainVM.AllMenuList.Select(v => v.MenuID);
							if (!raw.IsNullOrEmpty() && !raw.Contains(defaultOpenMenu))
							{
								if (userInfo.AsCompanyRole)
								{
									defaultOpenMenu = MenuType.유지관리종합정보_유지관리게시판;
								}
								else
								{
									defaultOpenMenu = MenuType.설치현황종합정보;
								}
							}
						}
					}




					// The result of the MAIN request is cast to Window and made the application's
					// main window before the login window is closed. The application therefore
					// still has a main window after the dialog goes.
					Window iMainWindow = (Window)await Overlay.RequestMenu(MenuType.MAIN,
							loadParam: defaultOpenMenu, caller: nameof(OnLogin));
					Application.Current.MainWindow = iMainWindow;


					// A new alarm task is started only when none exists or the previous one has
					// completed, so repeated logins do not run two alarm loops.
					if (MainVM.TaskMiniViewAlarm == null || MainVM.TaskMiniViewAlarm.IsCompleted)
					{
						MainVM.IsMiniViewAlarmRun = true;
						MainVM.TaskMiniViewAlarm = Task.Run(MainVM.ActionMiniViewAlarm);
					}



					// The close request goes through Overlay first, then OnCloseRequested closes
					// the dialog. The finally block still runs after these calls.
					await Overlay.RequestMenu(MenuType.CLOSE_WINDOW, caller: nameof(OnLogin));

					OnCloseRequested();
					#endregion
				}
				else
				{
					// This base text uses the result code, error code display and reason. The
					// lock-info block below may extend it, and the exception checks may replace
					// it.
					LogStr = $"{qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";

					// Lock details exist only when the server returned a status object. They
					// update the stored failure time, try count and lock release time.
					if (uInfo != default) //로그인 상태 정보가 있는 경우
					{
						MainVM.AppConfig.LoginFailTime = DateTime.Now;
						MainVM.AppConfig.LoginFailCount = loginTryCnt;
						MainVM.AppConfig.LoginLockReleaseTime = lockClearDateTime;

						// The lock length in minutes becomes a TimeSpan for display. For example,
						// 90 minutes shows as 1 hour and 30 minutes in the ExceedsRetryChanceCount
						// message.
						LoginLockReleaseTimeSpan = TimeSpan.FromMinutes(loginLockMinute);

						LogStr = $"{loginStatusCode}";
						// Only ExceedsRetryChanceCount gets the extended lock message. Every other
						// status code keeps just its name, and the server's code and reason are
						// appended below.
						switch (loginStatusCode)
						{
							case LoginStatusCode.ExceedsRetryChanceCount:
								LogStr = $"{loginStatusCode}\r\n{Res.common_CanNotLogin}" +
									$"\r\n- {Res.common_ExceedsRetryChanceCount}({Res.common_LockOnUI})" +
									$"\r\n- {Res.common_ReleaseLockOnUI} at {MainVM.AppConfig.LoginLockReleaseTime.ToString("yyyy년MM월dd일HH시mm분")}" +
									$"\r\n- {LoginLockReleaseTimeSpan.Hours} {Res.common_Hours} {LoginLockReleaseTimeSpan.Minutes} {Res.common_Minute} {Res.common_After}{Res.common_CanRetry}";
								break;
						}

						// The fallback applies only if the status code text is blank. Otherwise,
						// the server's result code and reason are appended after the status text.
						if (string.IsNullOrWhiteSpace(LogStr))
						{
							LogStr = $"{qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
						}
						else
							LogStr += $"\r\n- {qResult.ResultCode}({Res.common_ErrorCode}: {qResult.ResultErrorCodeDisplay})\r\n- {qResult.Reason}";
					}
					//VPN 연결시 기준서버 접속불가 및 차단을 대비한 구문
					//------------------------------------------
					#region Tcp Check - VPN에 문제가 있는지 체크
					//VPN 회선이고 지자체에 맞는 서버를 선택하지 않고 로그인 했을 때 VPN 연결이 필요하다고 정보 띄어줌

					else if (CustomerInfo.IsUseVpn)
					{
						// The VPN probe runs only when no login status object came back. The first
						// VPN list entry is used only to confirm the list is not empty, and the
						// probe then targets AccessServerUrl and AccessServerPort.
						string serverUrl = CustomerInfo.VpnServerList?.FirstOrDefault();
						if (serverUrl != null)
						{
							serverUrl = CustomerInfo.AccessServerUrl;
							int port = CustomerInfo.AccessServerPort;

							// StripHttpProtocolPart is applied to the URL before the TCP connect,
							// which takes a host and port, with 1500 as the third argument.
							serverUrl = serverUrl.StripHttpProtocolPart();

							bool isAlive = await Util.IsNetworkReacheableByTcpConnect(serverUrl, port, 1500);
							if (!isAlive)
							{
								LogUtil.AddLog($"{Res.common_NeedVPN} ({serverUrl})", LogType.ERROR, LogSrcType.PC);
							}
							// The probe outcome overwrites IsVpnConnected, which later decides
							// whether the VPN message replaces the normal failure text.
							IsVpnConnected = isAlive;
						}
						else
						{
							LogUtil.AddLog($"IsUseVpn is TRUE. But VPN ServerList is EMPTY!", LogType.ERROR, LogSrcType.PC);
						}

					}
					#endregion

					//ExceptionObject - RpcException
					if (qResult.ExceptionObject is not null)
					{
						// Timeout or cancellation from the RPC layer, and
						// OperationCanceledException, replace the message with a no-response
						// notice. Other RPC status codes keep the text built above.
						if (qResult.ExceptionObject is RpcException ex)
						{
							if (ex.StatusCode == StatusCode.DeadlineExceeded) LogStr = "메인서비스 응답이 없습니다(서버접속에 실패하였습니다).\r\n서버 구동 상태를 확인하세요(타임아웃).";
							else if (ex.StatusCode == StatusCode.Cancelled) LogStr = "메인서비스 응답이 없습니다(서버접속에 실패하였습니다).\r\n서버 구동 상태를 확인하세요(취소).";
						}
						else if (qResult.ExceptionObject is OperationCanceledException)
						{
							LogStr = "메인서비스 응답이 없습니다(서버접속에 실패하였습니다).\r\n서버 구동 상태를 확인하세요.";
						}
					}

					// The full failure text is logged and shown in the result area, while the
					// guide line shows only the generic failure label.
					LogUtil.AddLog($"{Res.common_LoginFailed}\r\n{LogStr}", LogType.ERROR, LogSrcType.PC);
					LoginGuideMessage = Res.common_LoginFailed ?? "";
					LoginResultMessage = LogStr;

					//환경설정 저장
					App.Current.AppSaveConfig(false);
					IsBusy = false;


					// For VPN customers whose IsVpnConnected is false, the dialog shows the VPN
					// notice instead of LogStr. IsVpnConnected may still hold a value from an
					// earlier attempt if no probe ran here.
					if (CustomerInfo.IsUseVpn && !this.IsVpnConnected) //VPN인 경우 로그인 실패시 VPN연결해야 된다는 정보 추가
					{
						LoginGuideMessage = $"{LoginGuideMessage} - {Res.common_NeedVPN}";
						DialogManager.DisplayMessage(Overlay, "VPN 보안 로그인이 필요합니다.\r\nVPN 회선 연결 후 사용 가능합니다.");
					}
					else
					{
						DialogManager.DisplayMessage(Overlay, LogStr);
					}
				}

				#endregion
			}
			catch (Exception e)
			{
				// Any exception from the steps above, including the division-count throw and the
				// First call on an empty child list, lands here and is shown with its type,
				// message and stack.
				IsJobSuccess = false;
				LogStr = $"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}";
				LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
				DialogManager.DisplayMessage(Overlay, LogStr);

			}
			finally
			{
				// These resets run on every path, including after the login window has been closed
				// on success.
				IsBusy = false;
				LogStr = null;
				IsOverlayVisible = false;
			}
			#pragma warning restore CS0162
		}

	}
}
