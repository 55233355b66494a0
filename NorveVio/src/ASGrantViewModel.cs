/*
 * Collects a batch of AS items and approves them all in one save. LoadAsync converts the incoming
 * items and groups them, and Ok then checks them, rewrites them and sends them to be saved.
 * LoadAsync splits the items by their unit kind: remote-unit, meter or unspecified. Within each
 * kind it groups them by type display name, and each group gets the company list that the
 * constructor built for that kind. Ok rejects the batch if any group has no valid company or the
 * note breaks its length limits, then asks for confirmation. On YES it updates each item's status,
 * note, company and modifier fields, submits the whole list through MainVM and broadcasts a reload
 * message. LoadAsync must run before Ok, because Ok reads only ASGrantRejectGroupItemList.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// The approval note is typed into the inherited ContentsVM. Ok checks it against the limits
    /// set in the constructor and copies it into every item's ReqContent.
    /// </summary>
    public class ASGrantViewModel : CommonTextContentsInputViewModel
    {
        #region 생성자
        public ASGrantViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Label that identifies this view model; it is kept in the inherited WhoAmI property.
            WhoAmI = "AS승인 수용 VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "AS승인 수용";

            OkContents = "승인";

            // The note may be empty, because the minimum is 0. A note longer than 200 characters
            // is rejected in Ok.
            ContentsVM.ContentsLabel = "승인첨언";
            ContentsVM.ContentsMaxLength = 200;
            ContentsVM.ContentsMinLength = 0;

            //유지보수업체 초기화
            CompanyInfoDtoViewModel dummy = new(null);
            // Marked as a placeholder entry whose name shows only dashes.
            dummy.CompanyName = "-----";
            dummy.IsDummy = true;

            //단말기 처리할 유지보수 업체목록
            var tempAsCompanyList = MainVM.ManufacturerCompanyByRemoteUnitList.DistinctBy(i => i.CompanyId).OrderBy(i => i.DeviceType).ThenBy(i => i.CompanyName);
            // The query is assigned without ToList, so it is evaluated each time the list is
            // enumerated, not once here.
            ASCompanyList = tempAsCompanyList;
            // No company is preselected for any of the three lists.
            ASCompanySelected = null;

            //계량기 처리할 유지보수 업체목록
            var tempAsCompanyByMeterList = MainVM.ManufacturerCompanyByMeterUnitList.DistinctBy(i => i.CompanyId).OrderBy(i => i.DeviceType).ThenBy(i => i.CompanyName);
            ASCompanyByMeterUnitList = tempAsCompanyByMeterList;
            ASCompanyByMeterUnitSelected = null;

            //미지정 처리할 유지보수 업체목록
            var tempAsCompanyTotalList = ASCompanyList.Union(ASCompanyByMeterUnitList).DistinctBy(i => i.CompanyId).OrderBy(i => i.DeviceType).ThenBy(i => i.CompanyName);
            ASCompanyTotalList = tempAsCompanyTotalList;
            ASCompanyTotalSelected = null;
        }
        #endregion

        #region 속성 - 기본
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        #endregion

        #region 속성 - 화면지시사항
        int _targetCount;
        /// <summary>
        /// Number of input items passed to LoadAsync, counted before any are converted or filtered.
        /// </summary>
        public int TargetCount
        {
            get => _targetCount;
            set
            {
                SetProperty(ref _targetCount, value);
            }
        }
        #endregion

        #region 공통 상태 표시 |> AS승인수용그룹>AS업체 선택
        #region AS항목 그룹 목록        
        IEnumerable<ASGrantRejectGroupItemViewModel> _aSGrantRejectGroupItemList;
        /// <summary>
        /// Groups built by LoadAsync: remote-unit groups first, then meter groups, then unspecified
        /// ones. Ok validates and submits every item in every group.
        /// </summary>
        public IEnumerable<ASGrantRejectGroupItemViewModel> ASGrantRejectGroupItemList
        {
            get => _aSGrantRejectGroupItemList;
            set
            {
                SetProperty(ref _aSGrantRejectGroupItemList, value);
            }
        }
        #endregion

        #region 현재선택
        ASGrantRejectGroupItemViewModel _aSGrantRejectGroupItemListSelected;
        public ASGrantRejectGroupItemViewModel ASGrantRejectGroupItemSelected
        {
            get => _aSGrantRejectGroupItemListSelected;
            set
            {
                SetProperty(ref _aSGrantRejectGroupItemListSelected, value);
            }
        }
        #endregion

        #region AS처리요청여부: true(※유지보수처리요청) / false(※사설AS)
        /// <summary>
        /// Defaults to true, meaning the request goes to the maintenance company.
        /// </summary>
        bool _isRequestTargetASCompany = true;
        public bool IsRequestTargetASCompany
        {
            get => _isRequestTargetASCompany;
            set
            {
                SetProperty(ref _isRequestTargetASCompany, value);
            }
        }
        #endregion

        #region AS업체 목록        
        IEnumerable<CompanyInfoDtoViewModel> _aSCompanyList;
        public IEnumerable<CompanyInfoDtoViewModel> ASCompanyList
        {
            get => _aSCompanyList;
            set
            {
                SetProperty(ref _aSCompanyList, value);
            }
        }
        #endregion

        #region AS업체 선택
        CompanyInfoDtoViewModel _aSCompanySelected;
        public CompanyInfoDtoViewModel ASCompanySelected
        {
            get => _aSCompanySelected;
            set
            {
                SetProperty(ref _aSCompanySelected, value);
            }
        }
        #endregion

        #region 계량기 > AS업체 목록        
        IEnumerable<CompanyInfoDtoViewModel> _aSCompanyByMeterUnitList;
        public IEnumerable<CompanyInfoDtoViewModel> ASCompanyByMeterUnitList
        {
            get => _aSCompanyByMeterUnitList;
            set
            {
                SetProperty(ref _aSCompanyByMeterUnitList, value);
            }
        }
        #endregion

        #region 계량기 > AS업체 선택        
        CompanyInfoDtoViewModel _aSCompanyByMeterUnitSelected;
        public CompanyInfoDtoViewModel ASCompanyByMeterUnitSelected
        {
            get => _aSCompanyByMeterUnitSelected;
            set
            {
                SetProperty(ref _aSCompanyByMeterUnitSelected, value);
            }
        }
        #endregion

        #region 미지정된 통합 AS업체 목록
        IEnumerable<CompanyInfoDtoViewModel> _aSCompanyTotalList;
        public IEnumerable<CompanyInfoDtoViewModel> ASCompanyTotalList
        {
            get => _aSCompanyTotalList;
            set
            {
                SetProperty(ref _aSCompanyTotalList, value);
            }
        }
        #endregion

        #region 미지정된 항목에 일괄 보정할 AS업체 선택        
        CompanyInfoDtoViewModel _aSCompanyTotalSelected;
        public CompanyInfoDtoViewModel ASCompanyTotalSelected
        {
            get => _aSCompanyTotalSelected;
            set
            {
                SetProperty(ref _aSCompanyTotalSelected, value);
            }
        }
        #endregion
        #endregion

        #region 공통 명령        
        #region AS업체 현황조회 |> AS승인
        RelayCommand<object>? _aSCompanyStatusCommand;
        /// <summary>
        /// The command is created the first time it is read and reused after that.
        /// CanASCompanyStatus always returns true, so the command is always enabled.
        /// </summary>
        public ICommand ASCompanyStatusCommand => _aSCompanyStatusCommand ?? (_aSCompanyStatusCommand = new RelayCommand<object>(OnASCompanyStatus, CanASCompanyStatus));
        bool CanASCompanyStatus(object obj)
        {
            return true;
        }
        /// <summary>
        /// This is async void, so an exception would not reach the caller. The catch logs it
        /// instead.
        /// </summary>
        async void OnASCompanyStatus(object obj)
        {
            try
            {
                if(!CanASCompanyStatus(obj))
                {
                    return ;
                }

                LogUtil.AddLog($"단말기 AS업체 설정현황: obj={obj}");

                // Opens the company settings view for remote units in the overlay.
                await this.Overlay.RequestMenu(MenuType.AS업체설정현황);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        RelayCommand<object>? _aSCompanyStatusOnMeterUnitCommand;
        /// <summary>
        /// Same lazy creation as ASCompanyStatusCommand, but it opens the settings view for meters.
        /// </summary>
        public ICommand ASCompanyStatusOnMeterUnitCommand => _aSCompanyStatusOnMeterUnitCommand ?? (_aSCompanyStatusOnMeterUnitCommand = new RelayCommand<object>(OnASCompanyStatusOnMeterUnit, CanASCompanyStatusOnMeterUnit));
        bool CanASCompanyStatusOnMeterUnit(object obj)
        {
            return true;
        }
        async void OnASCompanyStatusOnMeterUnit(object obj)
        {
            try
            {
                if (!CanASCompanyStatusOnMeterUnit(obj))
                {
                    return;
                }

                LogUtil.AddLog($"계량기 AS업체 설정현황: obj={obj}");

                // Shows the meter variant of the company settings menu.
                await this.Overlay.RequestMenu(MenuType.AS업체설정현황_계량기);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }   
        #endregion
        #endregion

        #region 관리자 매뉴얼
        /// <summary>
        /// 사용자 도움말 보기 가능여부
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// 사용자 도움말 보기 실제 수행 (매뉴얼 화면 호출)
        /// </summary>
        /// <param name="obj"></param>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Opens the manual in a web menu, loaded with ManualLinkUrl. The returned task is not
            // awaited.
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }
        #endregion

        #region 공통 확인 처리: AS처리요청
        /// <summary>
        /// Validates the batch, confirms with the user, submits every item and closes on success.
        /// Any exit, including the early returns, passes through finally, which clears LogStr and
        /// IsBusy.
        /// </summary>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($"{OkContents ?? ""}");

                //1) 입력검증
                var user = this.UserInfo;

                // One timestamp is taken here, so every item in the batch gets the same ModifyTime
                // and update time.
                var now = DateTime.Now;

                var seType = SetType.UPDATE;
                var seDetailType = BoardDmlDetailType.요청_승인;

                //Group AS 전부 미지정인 경우 차단
                if (this.ASGrantRejectGroupItemList.IsNullOrEmpty())
                {
                    DialogManager.Alert(this.Overlay, "AS 승인 그룹 목록이 없습니다!");
                    return;
                }

                //Group AS 미지정인 경우 알림
                string unknownASCompany = null;
                // Joins the AsTypeDisplay values of the groups flagged IsAsCompanyInvalid with
                // commas. For example, two such groups give a text like "A,B", and that text is
                // named in the alert.
                var rlt = this.ASGrantRejectGroupItemList.Where(i => i.IsAsCompanyInvalid)?.Select(i => i.AsTypeDisplay)?.AggregatedPrint(true, ",");
                unknownASCompany = rlt;
                // If any group lacks a valid company, nothing is saved and the user is told to
                // assign one or use reset.
                if (!string.IsNullOrWhiteSpace(unknownASCompany))
                {
                    DialogManager.Alert(this.Overlay, $"AS업체 미지정 항목이 있습니다!\r\n- 미지정 항목: {unknownASCompany}\r\n\r\n- (단말기/계량기) AS업체 설정 화면에서 AS업체를 지정하세요\r\n- 또는, 재설정을 선택해 AS업체를 일괄 재 지정하세요");
                    return;
                }

                //검증>확인첨언
                if (ContentsVM.IsContentsExists)
                {
                    // The length checks run only when the note exists. A 201-character note fails
                    // here because the limit is 200.
                    if (ContentsVM.ContentsMaxLength < ContentsVM.Contents.Length)
                    {
                        DialogManager.Alert(this.Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsVM.ContentsMaxLength}");
                        return;
                    }
                    // With the minimum at 0, this check cannot fail, since a length is never
                    // negative.
                    if (ContentsVM.ContentsMinLength > ContentsVM.Contents.Length)
                    {
                        DialogManager.Alert(this.Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsVM.ContentsMinLength}");
                        return;
                    }
                }

                var reason = ContentsVM.Contents;
                // Decides whether the note is appended after the fixed prefix in each item's
                // ReqContent.
                bool hasReason = !String.IsNullOrEmpty(reason);

                //AS업체 검증>단말기>과제목록
                var invalidTaskItemNameList = new List<string>();

                if (!invalidTaskItemNameList.IsNullOrEmpty())
                {
                    var invalidTaskItem = invalidTaskItemNameList.AggregatedPrint(false, ",", 5);
                    var invalidMsg = $"[유지보수 업체 정보가 없습니다]";
                    invalidMsg += $"\r\n- 대상 항목: {invalidTaskItem}\r\n\r\n- (단말기/계량기) AS업체 설정 화면에서 AS업체를 지정하세요\r\n- 또는, 재설정을 선택해 AS업체를 일괄 재 지정하세요";

                    this.Overlay.ToastAsync(invalidMsg, NotiLevel.URGENT);
                    return;
                }

                // Nothing below runs unless the answer is YES. Any other answer falls through to
                // return and then to the finally block.
                var dialogRlt = DialogManager.ConfirmSave(
                    this.Overlay,
                    Res.common_SaveAsk
                );
                Console.WriteLine($"확인메시지 결과={dialogRlt}");
                if (dialogRlt == DialogReturnType.YES)
                {
                    //2) 실 처리
                    string errorLog = null;
                    // errorLog is set inside this lambda and read after the await, which lets the
                    // outcome decide between showing an error and closing.
                    await base.RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report(Res.common_Begin ?? "");

                        // The items are changed in place. These objects are the same ones
                        // collected into aSItemList below and submitted.
                        foreach (var groupItem in ASGrantRejectGroupItemList)
                        {
                            foreach (var vmi in groupItem.ASGrantRejectItemList)
                            {
                                if (vmi is AfterServiceItemDtoViewModel asItem)
                                {
                                    // Every approved item is set to the waiting status. Its
                                    // ReqContent is replaced, with or without the note.
                                    asItem.AsStatus = AsStatus.대기;
                                    asItem.ReqContent = $"승인첨언:";
                                    if (hasReason)
                                    {
                                        asItem.ReqContent = $"승인첨언:" + reason;
                                    }

                                    //재지정 대상 AS업체로 프로세스 진행
                                    if (groupItem.IsRequestTargetASCompanyReset)
                                    {
                                        asItem.CompanyId = groupItem.CompanyIdForReset;
                                    }

                                    //수정자보정
                                    asItem.ModifyTime = now;
                                    // Stamps the current user and the shared timestamp on the item
                                    // before it is saved.
                                    asItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
                                }
                            }
                        }
                        // Flattens all groups into one list, so the whole batch is submitted in a
                        // single call.
                        var aSItemList = this.ASGrantRejectGroupItemList.SelectMany(i => i.ASGrantRejectItemList)?.ToList();

                        if (aSItemList.IsNullOrEmpty())
                        {
                            DialogManager.Alert(this.Overlay, "AS 목록이 없습니다!");
                            return;
                        }
                        
                        progress?.Report("승인");
                        // The batch is submitted as an UPDATE with the approval detail type.
                        var import = await this.MainVM.DataQueryMaintenanceManagementAfterServiceRegister(aSItemList, true, false, seType, seDetailType);
                        var rlt = import.QueryResult;

                        // A successful call may still hold failed items. That case only raises an
                        // alert; errorLog stays empty, so the dialog still closes.
                        if (rlt.IsSuccess)
                        {
                            var importASItemList = import.ResultData.SuccessList;
                            var importFailASItemList = import.ResultData.FailList;

                            LogUtil.AddLog($"successList={importASItemList.Count()} / failList={importFailASItemList.Count()}");
                            if (importFailASItemList.Any())
                            {
                                DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {importASItemList.Count()} / 실패: {importFailASItemList.Count()}");
                            }

                            // Reload targets are the current menu, the last visited menu and the
                            // AS request board, with NONE when a menu is missing. Distinct removes
                            // repeats, so if the current and last menus match, two targets remain.
                            // The sender is the AS approval menu.
                            var msg = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { this.MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, this.MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, MenuType.유지관리종합정보_AS요청게시판 }.Distinct().ToList(), MenuType.AS요청승인);
                            // Relies on MessagingService, which InitMessaging assigns.
                            this.MessagingService.SendMessage(msg);
                        }
                        else
                        {
                            errorLog = import.ErrorLog;
                            if (String.IsNullOrWhiteSpace(errorLog))
                            {
                                // When the call gives no error log, the message is built from the
                                // result code, the error code display and the reason.
                                errorLog = $"{errorLog}\r\n- {rlt.ResultCode}({Res.common_ErrorCode}: {rlt.ResultErrorCodeDisplay})\r\n- {rlt.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {rlt.ResultCode}({Res.common_ErrorCode}: {rlt.ResultErrorCodeDisplay})\r\n- {rlt.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, "승인", true);
                    // A failure keeps the dialog open and shows the error. Otherwise SimpleOk
                    // finishes the dialog.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(this.Overlay, errorLog);
                    }
                    else
                    {
                        base.SimpleOk(obj);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                //4) 마무리
                LogStr = "";
                // Runs after the catch as well, so IsBusy is cleared even when an exception was
                // logged.
                IsBusy = false;

            }
        }
        #endregion

        #region 공통 취소
        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }
        #endregion

        #region 초기화
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);


        }
        #endregion

        #region 로드
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs first. Groups are built only when loadParam is a sequence of
            // SuyonggaTotalInfoDtoViewModel; any other value leaves the group list as it was.
            await base.LoadAsync(loadParam: loadParam, caller: caller);

            
            if (loadParam is IEnumerable<SuyonggaTotalInfoDtoViewModel> param)
            {
                
                this.TargetCount = param is not null ? param.Count() : 0;
                // Each input is converted from its AfterServiceItem into a new AS item view model.
                // The copies, not the inputs, are what Ok changes and submits.
                var aSItemList = param?.Select(i => AfterServiceItemDtoViewModel.From(i.AfterServiceItem)).ToList();
                // With nothing to convert, a toast is shown and no groups are built.
                if (aSItemList.IsNullOrEmpty())
                {
                    this.Overlay.ToastAsync("원본 AS 객체가 없습니다!", NotiLevel.NORMAL);
                    return;
                }

                #region AS Group 리스트        
                // 목록 구분
                var aSItemRemoteList = aSItemList.Where(i => i.AsTypeCodeInfo != null && i.IsAsReqTypeRemoteUnit == true);
                var aSItemMeterList = aSItemList.Where(i => i.AsTypeCodeInfo != null && i.IsAsReqTypeRemoteUnit == false);
                var aSItemTotalList = aSItemList.Where(i => i.AsTypeCodeInfo != null && i.IsAsReqTypeRemoteUnit == null);

                // 공통 그룹
                #region 단말기
                List<ASGrantRejectGroupItemViewModel> remoteGroupList = new List<ASGrantRejectGroupItemViewModel>();
                if (aSItemRemoteList.IsNullOrEmpty())
                {
                   
                    // An empty kind is normal. The toast appears only in debug mode.
                    if(this.IsDebugMode)
                    {
                        this.Overlay.ToastAsync("단말기 대상 AS 항목이 없습니다!", NotiLevel.NORMAL);
                    }
                }
                else
                {
                    

                    //AS Group 분리
                    // Items are grouped by the display name of their type code, so two codes
                    // sharing a display name end up in one group.
                    foreach (var groupItem in aSItemRemoteList.GroupBy(i => i.AsTypeCodeInfo.MstDisplayName))
                    {
                        // Each remote-unit group gets this view model as its parent and is offered
                        // the remote-unit company list.
                        remoteGroupList.Add(new ASGrantRejectGroupItemViewModel(this)
                        {
                            ASGrantRejectItemList = groupItem.ToList(),
                            ASCompanyList = this.ASCompanyList,
                        });
                    }
                }
                #endregion
                #region 계량기
                List<ASGrantRejectGroupItemViewModel> meterGroupList = new List<ASGrantRejectGroupItemViewModel>();
                if (aSItemMeterList.IsNullOrEmpty())
                {
                    if (this.IsDebugMode)
                    {
                        this.Overlay.ToastAsync("계량기 대상 AS 항목이 없습니다!", NotiLevel.NORMAL);
                    }
                }
                else
                {
                    

                    //AS Group 분리
                    foreach (var groupItem in aSItemMeterList.GroupBy(i => i.AsTypeCodeInfo.MstDisplayName))
                    {
                        // Meter groups are offered the meter company list.
                        meterGroupList.Add(new ASGrantRejectGroupItemViewModel(this)
                        {
                            ASGrantRejectItemList = groupItem.ToList(),
                            ASCompanyList = this.ASCompanyByMeterUnitList,
                        });
                    }
                }
                #endregion
                #region 미지정
                List<ASGrantRejectGroupItemViewModel> totalGroupList = new List<ASGrantRejectGroupItemViewModel>();
                if (aSItemTotalList.IsNullOrEmpty())
                {
                    if (this.IsDebugMode)
                    {
                        this.Overlay.ToastAsync("미지정(기타) 대상 AS 항목이 없습니다!", NotiLevel.NORMAL);
                    }
                }
                else
                {

                    

                    //AS Group 분리
                    foreach (var groupItem in aSItemTotalList.GroupBy(i => i.AsTypeCodeInfo.MstDisplayName))
                    {
                        // Unspecified groups are offered the combined list, so any company from
                        // either kind can be chosen.
                        totalGroupList.Add(new ASGrantRejectGroupItemViewModel(this)
                        {
                            ASGrantRejectItemList = groupItem.ToList(),
                            ASCompanyList = this.ASCompanyTotalList,
                        });
                    }
                }
                #endregion
                // Joins the three kinds in a fixed order: remote units, then meters, then
                // unspecified. For example, 2 remote groups and 1 meter group give 3 groups, with
                // the meter group last.
                this.ASGrantRejectGroupItemList = [..(remoteGroupList ?? []), ..(meterGroupList ?? []), ..(totalGroupList ?? [])];
                // ToList stores the groups as a List, so the IList branch in Dispose can clear
                // them.
                this.ASGrantRejectGroupItemList = this.ASGrantRejectGroupItemList?.ToList();

                #endregion
            }
        }
        #endregion

        #region 재로드
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The stored LoadParam is reused and the argument is ignored.
            await base.ReLoadAsync(this.LoadParam, caller: caller);
        }
        #endregion

        #region 메시지 전달처리 초기화
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Uses the shared messaging singleton that Ok sends its reload message through.
            this.MessagingService = MessagingManager.Instance;
        }
        #endregion

        #region 폐기

        public override void Destroyed()
        {
            // Releases this view model's lists and groups before the base teardown.
            Dispose();
            base.Destroyed();
        }

        #region 비관리 리소스 정리


        protected override void Dispose(bool disposing)
        {
            // disposedValue guards the release, so the lists and groups are released only on the
            // first call; base.Dispose is still called on every call.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Dropping these lists releases the LINQ queries built in the constructor,
                    // which read the MainVM lists.
                    ASCompanyList = null;
                    ASCompanySelected = null;
                    ASCompanyByMeterUnitList = null;
                    ASCompanyByMeterUnitSelected = null;
                    ASCompanyTotalList = null;
                    ASCompanyTotalSelected = null;

                    if (!ASGrantRejectGroupItemList.IsNullOrEmpty())
                    {
                        var GroupCnt = ASGrantRejectGroupItemList.Count();
                        // Each group is disposed by index through ElementAtOrDefault. Null entries
                        // are skipped.
                        for (int i=0;i< GroupCnt;i++)
                        {
                            var GroupItem = ASGrantRejectGroupItemList.ElementAtOrDefault(i);
                            if(GroupItem != null)
                            {
                                GroupItem.Dispose();
                                GroupItem = null;
                            }
                        }
                        // Only a mutable list can be cleared. The ToList in LoadAsync makes this
                        // apply to groups built there.
                        if (ASGrantRejectGroupItemList is IList<ASGrantRejectGroupItemViewModel> GroupList)
                        {
                            GroupList.Clear(); //list
                        }

                        ASGrantRejectGroupItemList = null;
                    }
                    
                    // The selected group is disposed separately from the group list.
                    ASGrantRejectGroupItemSelected?.Dispose();
                    ASGrantRejectGroupItemSelected = null;
                    
                }
            }

            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
