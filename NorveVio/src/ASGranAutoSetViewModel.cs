/*
 * Backs a dialog that loads all AS auto-approval setting items in one query, shows them through a
 * filtered collection view, lets the user change approval flags, and saves the approved ones in
 * one bulk update. LoadAsync builds the view over ASGranAutoSetItemList and then calls QueryAsync,
 * which clears and refills that same collection, so the view stays attached to it. Three combo
 * selections (project type, project, grant status) feed the view's Filter, and each of their
 * setters refreshes the view and recounts the visible items. Ok validates the list, asks for
 * confirmation, stamps every item with the current user and time, and sends only items whose
 * ApprovalStatus is 승인. Dispose releases the filter, the items and the combo lists.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using Res = FensaTia.Localization.Res;

namespace NorveVio
{
    /// <summary>
    /// 005. AS자동승인설정 화면 뷰모델
    /// </summary>
    public class ASGranAutoSetViewModel : DialogViewModel
    {

        #region 생성자, 소멸자

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public ASGranAutoSetViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS자동승인설정 VM";

            MainVM = ViewModelMain.Instance;

            // Captured once here; Ok later passes its UserID, UserSeqId and the object itself to
            // every item before saving.
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "AS자동승인 설정";

            // One placeholder entry is built and put at the head of all three project lists, so
            // every list holds the same instance; while it is selected, the view's Filter lets
            // every project through because IsDummy is true.
            var dummyItem = new ProjectInfoDtoViewModel(null)
            {
                ProjectName = "-----",
                ProjectType = (ProjectType)999,
                IsDummy = true,
            };

            // Each list is the placeholder followed by the matching MainVM list. A null source is
            // replaced by an empty one, so a null ProjectInfoList still yields a one-entry list
            // holding only the placeholder.
            ProjectListAll = new List<ProjectInfoDtoViewModel> { dummyItem }.Concat(MainVM.ProjectInfoList ?? []).ToList();
            ProjectListByRemoteUnit = new List<ProjectInfoDtoViewModel> { dummyItem }.Concat(MainVM.ProjectInfoListByRemoteUnit ?? []).ToList();
            ProjectListByMeterUnit = new List<ProjectInfoDtoViewModel> { dummyItem }.Concat(MainVM.ProjectInfoListByMeterUnit ?? []).ToList();
            // The full list is shown first and its first entry, the placeholder, is selected. The
            // view does not exist yet, so the setters' refresh calls do nothing at this point and
            // the visible count becomes 0.
            ProjectList = ProjectListAll;
            ProjectSelected = ProjectList.FirstOrDefault();

            ProjectSearchTypeList = [
                ProjectSearchType.전체,
                ProjectSearchType.원격단말기사업,
                ProjectSearchType.계량기사업,
            ];
            ProjectSearchTypeSelected = ProjectSearchTypeList.FirstOrDefault();

            // The list holds the cast 999 value, 0 and 미승인; the view's Filter treats the 999 entry
            // as matching every status.
            GrantList = [
                (ApprovalStatus)999,
                0,
                ApprovalStatus.미승인,
            ];
            // The backing field already starts at the cast 999 value, so this assignment does not
            // count as a change and triggers no refresh.
            GrantSelected = GrantList.FirstOrDefault();
        }

        #endregion


        #region 속성

        /// <summary>
        /// Shared main view model that supplies the project lists and runs both the get and the set
        /// queries for the settings.
        /// </summary>
        public ViewModelMain MainVM { get; init; }


        public UserItemInfo UserInfo { get; set; }


        public int TargetCount { get => _targetCount; set => SetProperty(ref _targetCount, value); }
        int _targetCount;


        /// <summary>
        /// Number of items the view currently shows; it is read back from the view after each
        /// selection change and set equal to the total after a query.
        /// </summary>
        public int FilteredSettingItemCount { get => _filteredSettingItemCount; set => SetProperty(ref _filteredSettingItemCount, value); }
        private int _filteredSettingItemCount;


        /// <summary>
        /// Number of items received by the last successful query, or 0 when the response or its
        /// item list is empty.
        /// </summary>
        public int SettingItemTotalCount { get => _settingItemTotalCount; set => SetProperty(ref _settingItemTotalCount, value); }
        private int _settingItemTotalCount;


        /// <summary>
        /// Items in the whole list, not only the filtered view, whose ApprovalStatus is 승인; it is
        /// recomputed after a query, an item selection and a bulk toggle.
        /// </summary>
        public int ApprovedItemCount { get => _approvedItemCount; set => SetProperty(ref _approvedItemCount, value); }
        private int _approvedItemCount;


        /// <summary>
        /// Created in LoadAsync over ASGranAutoSetItemList and null until then, which is why every
        /// use goes through a null check.
        /// </summary>
        public ICollectionView ASGranAutoSetItemListView { get => _aSGranAutoSetItemListView; set => SetProperty(ref _aSGranAutoSetItemListView, value); }
        ICollectionView _aSGranAutoSetItemListView;


        /// <summary>
        /// The single backing collection for the view. QueryAsync clears and refills it instead of
        /// replacing it, so the view built in LoadAsync keeps tracking it.
        /// </summary>
        public ObservableCollection<ASGranAutoSetItemDtoViewModel> ASGranAutoSetItemList { get => _aSGranAutoSetItemList; set => SetProperty(ref _aSGranAutoSetItemList, value); }
        ObservableCollection<ASGranAutoSetItemDtoViewModel> _aSGranAutoSetItemList = new();


        /// <summary>
        /// Disposed and cleared in Dispose along with the list items.
        /// </summary>
        public ASGranAutoSetItemDtoViewModel ASGranAutoSetItemSelected { get => _aSGranAutoSetItemSelected; set => SetProperty(ref _aSGranAutoSetItemSelected, value); }
        ASGranAutoSetItemDtoViewModel _aSGranAutoSetItemSelected;


        public IEnumerable<ProjectSearchType> ProjectSearchTypeList { get => _projectSearchTypeList; set => SetProperty(ref _projectSearchTypeList, value); }
        IEnumerable<ProjectSearchType> _projectSearchTypeList;


        public ProjectSearchType ProjectSearchTypeSelected
        {
            get => _projectSearchTypeSelected;
            set
            {
                // SetProperty returns true only when the value changed, so reselecting the same
                // type does no work.
                if (SetProperty(ref _projectSearchTypeSelected, value))
                {
                    // ProjectList points at one of three prebuilt lists; any value other than the
                    // two unit types falls back to the full list.
                    switch (_projectSearchTypeSelected)
                    {
                        case ProjectSearchType.원격단말기사업:
                            ProjectList = ProjectListByRemoteUnit;
                            break;
                        case ProjectSearchType.계량기사업:
                            ProjectList = ProjectListByMeterUnit;
                            break;
                        case ProjectSearchType.전체:
                        default:
                            ProjectList = ProjectListAll;
                            break;
                    }
                    // Every list starts with the shared placeholder, so this usually selects that
                    // same instance. When ProjectSelected was already the placeholder, its setter
                    // sees no change and does not refresh, which is why the refresh below also
                    // runs here.
                    ProjectSelected = ProjectList.FirstOrDefault();

                    // Refresh reruns the Filter with the new type. The visible count is then read
                    // back from the view, and the toggle command is told to requery whether it can
                    // run.
                    ASGranAutoSetItemListView?.Refresh();
                    FilteredSettingItemCount = ASGranAutoSetItemListView?.Count() ?? 0;
                    _fliteredItemsAllToggleCommand?.NotifyCanExecuteChanged();
                }
            }
        }
        ProjectSearchType _projectSearchTypeSelected;


        /// <summary>
        /// List bound to the project combo box; it is one of the three lists below and is swapped
        /// by the type setter.
        /// </summary>
        public IEnumerable<ProjectInfoDtoViewModel> ProjectList { get => _projectList; set => SetProperty(ref _projectList, value); }
        IEnumerable<ProjectInfoDtoViewModel> _projectList;


        public IEnumerable<ProjectInfoDtoViewModel> ProjectListAll { get => _projectListAll; set => SetProperty(ref _projectListAll, value); }
        IEnumerable<ProjectInfoDtoViewModel> _projectListAll;


        public IEnumerable<ProjectInfoDtoViewModel> ProjectListByRemoteUnit { get => _projectListByRemoteUnit; set => SetProperty(ref _projectListByRemoteUnit, value); }
        IEnumerable<ProjectInfoDtoViewModel> _projectListByRemoteUnit;


        public IEnumerable<ProjectInfoDtoViewModel> ProjectListByMeterUnit { get => _projectListByMeterUnit; set => SetProperty(ref _projectListByMeterUnit, value); }
        IEnumerable<ProjectInfoDtoViewModel> _projectListByMeterUnit;


        public ProjectInfoDtoViewModel ProjectSelected
        {
            get => _projectSelected;
            set
            {
                // A change of project reapplies the Filter; choosing the placeholder or null lets
                // every project through.
                if (SetProperty(ref _projectSelected, value))
                {
                    ASGranAutoSetItemListView?.Refresh();
                    FilteredSettingItemCount = ASGranAutoSetItemListView?.Count() ?? 0;
                    _fliteredItemsAllToggleCommand?.NotifyCanExecuteChanged();
                }
            }
        }
        ProjectInfoDtoViewModel _projectSelected;


        public IEnumerable<ApprovalStatus> GrantList { get => _grantList; set => SetProperty(ref _grantList, value); }
        IEnumerable<ApprovalStatus> _grantList;



        public ApprovalStatus GrantSelected
        {
            get => _grantSelected;
            set
            {
                // A change of grant status reapplies the Filter and recounts the visible items, as
                // the other two selection setters do.
                if (SetProperty(ref _grantSelected, value))
                {
                    ASGranAutoSetItemListView?.Refresh();
                    FilteredSettingItemCount = ASGranAutoSetItemListView?.Count() ?? 0;
                    _fliteredItemsAllToggleCommand?.NotifyCanExecuteChanged();
                }
            }
        }
        /// <summary>
        /// Starts at the same cast 999 value that the Filter treats as matching every status, so
        /// the view shows all statuses before any selection is made.
        /// </summary>
        ApprovalStatus _grantSelected = (ApprovalStatus)999;

        #endregion


        #region Command binding property

        /// <summary>
        /// Each command is created on first read and cached in its field. The selection setters
        /// notify only the toggle command's field, and only after it has been created.
        /// </summary>
        public ICommand ItemSelectCommand => _itemSelectCommand ??= new RelayCommand<object>(OnItemSelect, CanItemSelect);
        private RelayCommand<object> _itemSelectCommand = null;

        public ICommand FliteredItemsAllToggleCommand => _fliteredItemsAllToggleCommand ??= new RelayCommand<object>(OnFliteredItemsAllToggle, CanFliteredItemsAllToggle);
        private RelayCommand<object> _fliteredItemsAllToggleCommand = null;

        public ICommand ASCompanyStatusCommand => _aSCompanyStatusCommand ??= new RelayCommand<object>(OnASCompanyStatus, CanASCompanyStatus);
        private RelayCommand<object> _aSCompanyStatusCommand = null;

        public ICommand ASCompanyStatusOnMeterUnitCommand => _aSCompanyStatusOnMeterUnitCommand ??= new RelayCommand<object>(OnASCompanyStatusOnMeterUnit, CanASCompanyStatusOnMeterUnit);
        private RelayCommand<object> _aSCompanyStatusOnMeterUnitCommand = null;
        #endregion


        #region 이벤트 핸들러

        /// <summary>
        /// 설명서 열기 버튼 처리
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// 설명서 열기 버튼 처리
        /// </summary>
        /// <param name="obj"></param>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, the manual page is requested from Overlay with
            // ManualLinkUrl as its load parameter; the returned task is not awaited.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        /// <summary>
        /// 항목 선택시 승인된 항목 갯수를 갱신한다
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanItemSelect(object obj)
        {
            return true;
        }
        /// <summary>
        /// Recounts approved items only when the command argument is a setting item; other
        /// arguments are only logged. For example, with 5 items of which 2 have ApprovalStatus 승인,
        /// ApprovedItemCount becomes 2 whatever the current filter shows.
        /// </summary>
        private void OnItemSelect(object obj)
        {
            try
            {
                if (!CanItemSelect(obj))
                    return;

                LogUtil.AddLog($"항목선택: obj={obj}");


                if (obj is ASGranAutoSetItemDtoViewModel)
                {
                    ApprovedItemCount = ASGranAutoSetItemList.IsNullOrEmpty() ? 0
                        : ASGranAutoSetItemList.Count(i => i.ApprovalStatus == ApprovalStatus.승인);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with type, message and stack and are not rethrown, so a
                // failure leaves the count as it was.
                LogUtil.AddLog($"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}", LogType.ERROR);
            }
        }



        /// <summary>
        /// 목록의 모든 항목설정/해제를 토글한다
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanFliteredItemsAllToggle(object obj)
        {
            return true;
        }
        /// <summary>
        /// Applies one approval value to every item the view currently shows and leaves
        /// filtered-out items untouched.
        /// </summary>
        private void OnFliteredItemsAllToggle(object obj)
        {
            try
            {
                if (!CanFliteredItemsAllToggle(obj))
                    return;

                LogUtil.AddLog($"필터된 항목 전체 설정/해제 토글: obj={obj}");

                if (ASGranAutoSetItemListView is null)
                    return;

                // The visible items are copied into a list first, so changing IsApproved cannot
                // disturb the enumeration even if the change would affect the filter.
                var items = ASGranAutoSetItemListView.Cast<ASGranAutoSetItemDtoViewModel>().ToList();

                // When nothing is visible, the user is told to adjust the three combo boxes and no
                // item changes.
                if (ASGranAutoSetItemListView.Count() == 0)
                {
                    Overlay.ToastAsync("현재 필터링된 대상 항목이 없습니다" +
                        "\r\n장비타입, 사업선택, 승인여부 콤보 박스를 이용해 대상을 선택하세요", NotiLevel.NORMAL);
                    return;
                }

                // 하나라도 true 이면 false, 아니면 true 로 변경
                var allAreTrue = items.Any(i => i.IsApproved);
                // The value is true when any visible item is approved, so the toggle clears all
                // flags when at least one is set and sets all of them only when none is set. For
                // example, 3 visible items with 1 approved all become unapproved, and pressing
                // again approves all 3. DeferRefresh holds back view refreshes until the using
                // block ends.
                using (ASGranAutoSetItemListView.DeferRefresh())
                {
                    foreach (var item in items)
                    {
                        item.IsApproved = !allAreTrue;
                    }
                }

                // The count is taken from ApprovalStatus over the whole list after the flags have
                // been set.
                ApprovedItemCount = ASGranAutoSetItemList.IsNullOrEmpty() ? 0
                    : ASGranAutoSetItemList.Count(i => i.ApprovalStatus == ApprovalStatus.승인);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}", LogType.ERROR);
            }
        }



        /// <summary>
        /// 단말기 AS업체 설정현황
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanASCompanyStatus(object obj)
        {
            return true;
        }
        /// <summary>
        /// This is an async void command handler, so the try block keeps any exception from the
        /// awaited menu request inside the method, because no caller awaits it.
        /// </summary>
        private async void OnASCompanyStatus(object obj)
        {
            try
            {
                if (!CanASCompanyStatus(obj))
                    return;

                LogUtil.AddLog($"단말기 AS업체 설정현황: obj={obj}");

                await Overlay.RequestMenu(MenuType.AS업체설정현황);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// 계량기 AS업체 설정현황
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanASCompanyStatusOnMeterUnit(object obj)
        {
            return true;
        }
        private async void OnASCompanyStatusOnMeterUnit(object obj)
        {
            try
            {
                if (!CanASCompanyStatusOnMeterUnit(obj))
                    return;

                LogUtil.AddLog($"계량기 AS업체 설정현황: obj={obj}");

                // Same flow as OnASCompanyStatus but requests the meter variant of the status
                // menu.
                await Overlay.RequestMenu(MenuType.AS업체설정현황_계량기);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// 확인
        /// DialogViewModel.CommandOk 에 바인딩 되어 있음
        /// DialogViewModel.Ok 만 오버라이딩
        /// </summary>
        /// <param name="obj"></param>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog(OkContents);

                // Taken once, so every item stamped in this save carries the same timestamp.
                var now = DateTime.Now;

                #region 설정값 검증

                // Saving is refused with an alert when there are no items at all.
                if (ASGranAutoSetItemList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, "AS자동 승인 설정 목록이 없습니다!");
                    return;
                }

                // AS업체 유효체크
                string invalidASCompanyListString = ASGranAutoSetItemList.Where(i => i.AsCompanyId <= 0).Select(i => i.ItemTooltipDisplay).AggregatedPrint(true, ",", 1);
                // Any item whose AsCompanyId is zero or negative blocks the save; the
                // ItemTooltipDisplay texts of those items are joined into the alert.
                if (!string.IsNullOrWhiteSpace(invalidASCompanyListString))
                {
                    DialogManager.Alert(Overlay, $"유효하지 않은 AS업체가 있습니다!\r\n- 미지정 항목: {invalidASCompanyListString}\r\n\r\n- ");
                    return;
                }


                // 설정되지 않은 항목 유효체크
                List<string> revisionList = new ();


                if (!revisionList.IsNullOrEmpty())
                {
                    var revisedContent = revisionList.AggregatedPrint(false, ",", 5);
                    var messageContent = $"[유지보수 업체 정보가 없습니다]" +
                        $"\r\n- 대상 항목: {revisedContent}" +
                        "\r\n\r\n- (단말기/계량기) AS업체 설정 화면에서 AS업체를 지정하세요" +
                        "\r\n- 또는, 재설정을 선택해 AS업체를 일괄 재 지정하세요";
                    Overlay.ToastAsync(messageContent, NotiLevel.URGENT);
                    return;
                }

                #endregion


                #region 확인 메시지 샌딩

                // Nothing is saved unless the user answers YES; any other answer leaves the dialog
                // open with its edits.
                var result = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);
                Console.WriteLine($"확인메시지 결과={result}");
                if (result == DialogReturnType.YES)
                {
                    // Set inside the progress lambda and read after it completes, so a failed
                    // query keeps the dialog open with an alert.
                    string errorLog = null;

                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: " +
                            $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin);

                        IEnumerable<ASGranAutoSetItemDtoViewModel> approvedTargets = [];
                        if (!ASGranAutoSetItemList.IsNullOrEmpty())
                        {
                            // Every item, approved or not, receives the user id, seq id, shared
                            // timestamp and user info through UpdateBaseDmlData, but only approved
                            // items are sent below.
                            foreach (var i in ASGranAutoSetItemList)
                                i?.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);

                            // This Where is deferred; it is enumerated only when the bulk update
                            // reads it, after all items have been stamped.
                            approvedTargets =
                                ASGranAutoSetItemList.Where(i => i.ApprovalStatus == ApprovalStatus.승인);
                        }
                        // 승인되지 않는 것은 별도로 업데이트 하지 않아 기존 값을 유지함

                        progress?.Report("저장");

                        // A single BULK_UPDATE call carries the approved items; items with any
                        // other status are not sent.
                        var sendResult = await MainVM.DataQuerySetAsAutoApprovalSetting(approvedTargets, SetType.BULK_UPDATE);

                        RunResult qr = sendResult.QueryResult;
                        // A successful query can still report per-item failures. A nonempty
                        // FailList gives an alert with both counts (for example 8 sent with 1
                        // failed shows 성공 7 / 실패 1); otherwise a success message is shown. In both
                        // cases errorLog stays null, so base.Ok runs afterwards.
                        if (qr.IsSuccess)
                        {
                            var successList = sendResult.ResultData.SuccessList;
                            var failList = sendResult.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");

                            if (failList.Any())
                                DialogManager.Alert(Overlay, $"자동 승인 설정 일부 저장 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                            else
                                DialogManager.DisplayMessage(Overlay, "자동 승인 설정 저장 성공");
                        }
                        else
                        {
                            // On failure, the result code, error code display and reason are
                            // appended to the error text from the result; a separator line is
                            // added only when that text already had content.
                            errorLog = sendResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                        }

                        progress?.Report(Res.common_End);

                    }, "저장");


                    // Only an empty errorLog lets base.Ok run; otherwise the error is logged and
                    // shown, and the dialog stays open.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }
                    else
                    {
                        base.Ok(obj);
                    }
                    

                }
                #endregion

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}", LogType.ERROR);

                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                // LogStr and IsBusy are reset on every exit path, including the early returns and
                // a NO answer.
                LogStr = "";
                IsBusy = false;
            }
        }


        /// <summary>
        /// 취소
        /// DialogViewModel.CommandCancel 에 바인딩 되어 있음
        /// DialogViewModel.Cancel 만 오버라이딩
        /// </summary>
        /// <param name="obj"></param>
        public override void Cancel(object obj)
        {
            // The base cancel runs only on YES, so declining the prompt keeps the dialog and its
            // unsaved changes.
            var result = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2,
                iconType: MessageBoxIconType.INFO);
            if (result == DialogReturnType.YES)
                base.Cancel(obj);
        }

        #endregion


        #region 이벤트러너, 도우미 함수

        /// <summary>
        /// 비지니스로직 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


        /// <summary>
        /// 뷰모델 로드
        /// </summary>
        /// <returns></returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // The view is created after the base load and before the query, so the items the query
            // adds reach it through the collection's change notifications.
            ASGranAutoSetItemListView = new ListCollectionView(ASGranAutoSetItemList);
            // An item is kept only when all three checks pass, and any non-item object is dropped.
            // Example: type 계량기사업, placeholder project and grant 미승인 show only items whose
            // ProjectSearchType is 계량기사업 and whose ApprovalStatus is 미승인.
            ASGranAutoSetItemListView.Filter = (obj) =>
            {
                if (obj is ASGranAutoSetItemDtoViewModel i)
                {
                    // Passes when no real project is chosen (null or the placeholder) or when the
                    // item's ProjectId matches the selected one.
                    var ok0 = ProjectSelected is null || ProjectSelected.IsDummy || i.ProjectId == ProjectSelected.ProjectId;
                    var ok1 = ProjectSearchTypeSelected == ProjectSearchType.전체 || i.ProjectSearchType == ProjectSearchTypeSelected;
                    // The selected grant is compared as a nullable int against 999; that value
                    // passes every status.
                    var ok2 = (int?)GrantSelected == 999 || i.ApprovalStatus == GrantSelected;
                    return ok0 && ok1 && ok2;
                }
                return false;
            };

            await QueryAsync(null);
        }

        /// <summary>
        /// 뷰모델 재로드
        /// </summary>
        /// <returns></returns>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }


        /// <summary>
        /// 메세지 만들기
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The shared MessagingManager instance is assigned after the base setup has run.
            MessagingService = MessagingManager.Instance;
        }


        /// <summary>
        /// 화면 종료시 후처리
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before the base teardown, so the view, items and lists are released
            // first.
            Dispose();

            base.Destroyed();
        }


        // IDisposable 구현
        /// <summary>
        /// 해제 시점 지정
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // disposedValue guards against repeated cleanup, and the managed cleanup runs only
            // when disposing is true.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // 컬렉션뷰 해제
                    if (ASGranAutoSetItemListView is not null)
                        ASGranAutoSetItemListView.Filter = null;
                    // The Filter is cleared before the view is dropped, which releases the lambda
                    // that captures this view model.
                    ASGranAutoSetItemListView = null;
                    if (!ASGranAutoSetItemList.IsNullOrEmpty())
                    {
                        // Each item is disposed before the collection is cleared and the property
                        // set to null.
                        foreach (var item in ASGranAutoSetItemList)
                            item?.Dispose();
                        ASGranAutoSetItemList?.Clear();
                        ASGranAutoSetItemList = null;
                    }
                    ASGranAutoSetItemSelected?.Dispose();
                    ASGranAutoSetItemSelected = null;

                    // 콤보박스 항목 리스트
                    if (!ProjectList.IsNullOrEmpty())
                        ProjectList = null;
                    ProjectSelected = null;
                    if (!ProjectSearchTypeList.IsNullOrEmpty())
                        ProjectSearchTypeList = null;
                    ProjectSearchTypeList = null;
                    if (!GrantList.IsNullOrEmpty())
                        GrantList = null;
                }
            }

            // The base disposal runs whether or not this level did its cleanup.
            base.Dispose(disposing);
        }

        #endregion


        #region 데이터 Query 처리 함수

        /// <summary>
        /// 조회 쿼리
        /// </summary>
        /// <param name="queryParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object queryParam = null)
        {
            try
            {
                // LogStr carries error text out of the progress lambda and is checked after the
                // lambda finishes.
                LogStr = null;

                string errorLog = null;

                await RunActionInProgressAsync(async progress =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin);


                    #region Query 처리

                    // 1. 조회 설정 클래스 객체 생성
                    var dto = new ASGranAutoSetQueryParameterDtoViewModel(null)
                    {
                        ProjectSelectedId = 0, // 전체
                        ProjectSearchTypeSelected = ProjectSearchType.전체, // 전체
                        GrantSelected = (ApprovalStatus)999, // 전체
                    };


                    // 2-1. 설정 조회: AS자동승인설정 조회
                    var pivot = new PaginationQueryItemViewModel<ASGranAutoSetQueryParameterDtoViewModel>(PageMoveType.InitPage, 0, 1, int.MaxValue, dto);
                    // The request is built from fixed parameters (project id 0, type 전체, the cast
                    // 999 grant) with int.MaxValue among the pagination arguments, so the
                    // on-screen selections never change what is fetched; filtering is left to the
                    // view.
                    pivot.AsAsync = false;



                    // 2-2. 설정 쿼리 응답 수신
                    var result = await MainVM.DataQueryGetAsAutoApprovalSetting(pivot, true);



                    // 3. 설정 쿼리 결과 수신해 값 확인 및 갱신
                    var qr = result.QueryResult;
                    // On success, the collection is cleared first, so a null or empty response
                    // leaves an empty list, all three counts at 0 and a toast.
                    if (qr.IsSuccess)
                    {
                        ASGranAutoSetItemList.Clear();

                        var receivedResponse = result.ResultData;
                        if (receivedResponse is null)
                        {
                            SettingItemTotalCount = 0;
                            FilteredSettingItemCount = 0;
                            ApprovedItemCount = 0;
                            Overlay.ToastAsync("응답 설정 객체가 NULL입니다", NotiLevel.URGENT);
                        }
                        else
                        {
                            IEnumerable<ASGranAutoSetItemDtoViewModel> receivedItems = receivedResponse.Items;
                            if (receivedItems.IsNullOrEmpty())
                            {
                                SettingItemTotalCount = 0;
                                FilteredSettingItemCount = 0;
                                ApprovedItemCount = 0;
                                Overlay.ToastAsync("응답 설정 항목이 없습니다", NotiLevel.IMPORTANT);
                            }
                            else
                            {
                                // The received items go into the same collection the view watches,
                                // and the visible count starts equal to the total.
                                ASGranAutoSetItemList.AddRange(receivedItems);

                                SettingItemTotalCount = receivedItems.Count();
                                FilteredSettingItemCount = SettingItemTotalCount;
                                ApprovedItemCount = receivedItems.Count(i => i.ApprovalStatus == ApprovalStatus.승인);
                            }
                        }
                    }
                    else
                    {
                        // A failed query leaves the current list untouched and puts the combined
                        // error text into LogStr.
                        errorLog = result.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                            errorLog = $"{errorLog}\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";
                        else
                            errorLog += $"\r\n---------------\r\n- {qr.ResultCode}({Res.common_ErrorCode}: {qr.ResultErrorCodeDisplay})\r\n- {qr.Reason}";

                        LogStr = errorLog;
                    }

                    #endregion


                    progress?.Report(Res.common_End);

                }, Res.common_OnQuery);


                // An error recorded in the lambda is logged and shown in an alert once the
                // progress run has ended.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n" +
                    $"{ex.Message}\r\n" +
                    $"{ex.StackTrace}", LogType.ERROR);

                IsBusy = false;
            }
            finally
            {
                // The finally block clears LogStr and IsBusy on every path, after any alert above
                // has been shown.
                LogStr = "";
                IsBusy = false;
            }
        }



        #endregion
    }
}
