/*
 * Decides which confirm and section edit buttons the site re-registration dialog shows, based on
 * approval state, edit mode and the user's authority. It also handles map clicks: it reverse-looks
 * up the clicked coordinates, stores them as the modified location, and flags points that fall
 * outside the site's administrative area. Three toggle handlers switch one section each (customer
 * info, meter unit info, work photos) into editing and hide that section's edit button. The
 * toggles clear the same visibility flags that UpdateGrantStatusAndEditMode sets.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;
using System;
using System.Windows;


namespace NorveVio
{
    public partial class ReRegistSiteInfoViewModel : DialogViewModel
    {
        #region "권한 / 편집모드에 따른 버튼 표시"

        /// <summary>
        /// 승인 상태, 편집 모드, 사용자 권한에 따라 확인 버튼과 정보수정 버튼의 표시 여부를 정한다.
        /// </summary>
        private void UpdateGrantStatusAndEditMode(ApprovalStatus grantStatus, EditModeType editMode)
        {
            // Sets all three section edit-button flags together, so every branch leaves the three
            // sections in the same state.
            void SetEditButtonsVisible(bool isVisible)
            {
                IsEditOnSuyonggaInfoVisible = isVisible;
                IsEditOnMeterUnitInfoVisible = isVisible;
                IsEditOnMeterUnitPhotoVisible = isVisible;
            }

            bool isModify = editMode == EditModeType.MODIFY;

            // High-council users skip the approval and ownership checks: the OK button always
            // shows, and edit buttons depend only on whether the mode is MODIFY.
            if (UserInfo.AsHighCouncil)
            {
                IsOkButtonVisible = true;
                SetEditButtonsVisible(isModify);
                return;
            }

            // For all other users outside MODIFY mode, the dialog is view-only, with OK shown and
            // no edit buttons.
            if (!isModify)
            {
                IsOkButtonVisible = true;
                SetEditButtonsVisible(false);
                return;
            }

            // Once the item is approved, users other than high-council get neither OK nor edit
            // buttons, even in MODIFY mode.
            if (grantStatus == ApprovalStatus.승인)
            {
                IsOkButtonVisible = false;
                SetEditButtonsVisible(false);
                return;
            }

            // A null worker selection counts as not own work. For example, a field worker with no
            // worker selected sees no edit buttons.
            bool isOwnWork = MeterUnitWorkerSelected is not null && MeterUnitWorkerSelected.UserSeqId == UserInfo.UserSeqId;

            if (UserInfo.AsCompanyRole)
            {
                // Operators always get edit buttons. OK follows the IsEditMode property, not the
                // editMode argument.
                if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.운영자)
                {
                    IsOkButtonVisible = IsEditMode;
                    SetEditButtonsVisible(true);
                    return;
                }

                // Field workers may edit only work whose selected worker is themselves, and never
                // see OK.
                if (UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.현장작업자)
                {
                    IsOkButtonVisible = false;
                    SetEditButtonsVisible(isOwnWork);
                    return;
                }

                // Any other company authority type gets no buttons.
                IsOkButtonVisible = false;
                SetEditButtonsVisible(false);
                return;
            }

            // Users without a company role fall back to the same own-work rule as field workers.
            IsOkButtonVisible = false;
            SetEditButtonsVisible(isOwnWork);
        }

        #endregion

        #region "지도 수정"

        /// <summary>
        /// Runs when the map reports a new clicked point with its coordinates and both address
        /// forms.
        /// </summary>
        private async void MapClickPointChanged(object? sender, LatLonChangedEventArgs e)
        {
            LanvoRix.LogUtil.AddLog($"MapClickPointChanged /  ThreadId={System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground={System.Threading.Thread.CurrentThread.IsBackground}", LogType.DEBUG);
            string? errorLog = null;
            // Latitude is used as the Y coordinate and longitude as X throughout the stored
            // values.
            double gisY = e.Latitude;
            double gisX = e.Longitude;
            string gisSuyAddr2 = e.Address;
            string gisSuyAddr1 = e.NewAddress;

            LanvoRix.LogUtil.AddLog($"{gisY}/{gisX}/{gisSuyAddr1}({gisSuyAddr2})");

            // 현재 접속사 이름 획득
            string testSiteName = MainVM.CustomerSiteGroupName;
            // Two site group names are replaced by other site names before the lookup, so the
            // region check runs against the replacement site.
            if (testSiteName == "시연")
            {
                testSiteName = "부천";
            }
            else if (testSiteName == "개발서버")
            {
                testSiteName = "고양";
            }

            // Tuple positions as used here: Item1 is lookup success, Item2 is result text for
            // logs, Item5 is whether the point lies inside the site's area, and Item6 is whether a
            // match came through the override list.
            System.ValueTuple<bool, string, string, string, bool, bool> restData = await AlraVio.UtilMap.GetAddressFromLatLonAsync(gisY, gisX, testSiteName, ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList);
            var resLog = restData.Item2;

            if (restData.Item1) // 지도 -> 지번 주소 조회 성공
            {
                // The modified address and coordinates are stored as soon as the lookup succeeds,
                // even when the point is outside the area; HasErrorByBorderCross then marks that
                // case.
                AddressByMod = gisSuyAddr1;
                AddressByModOld = gisSuyAddr2;
                LatByMod = gisY;
                LonByMod = gisX;

                if (restData.Item5) // 조회된 위치 -> 선택한 지역 사이트 내 위치하는지
                {
                    HasErrorByBorderCross = false; // 행정구역 통과 시, false로 해제
                    MapVM.Title = null; // 지도에서 "위치를 조정하세요" 제거

                    // When the match came from the override list, the list's entries are logged
                    // and shown as an informational toast.
                    if (restData.Item6)
                    {
                        string isMatchOverrideLog = $"isMatchOverride: {ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList.AggregatedPrint(true, ",", 1, "항목")}";
                        LanvoRix.LogUtil.AddLog(isMatchOverrideLog, LogType.INFO);
                        // Toast 팝업
                        BeginInvoke(() => { Overlay.ToastAsync(isMatchOverrideLog); });
                    }
                }
                else // 지도에서 클릭한 지역이 행정구역을 벗어나면 예외처리 메시지
                {
                    //지도 조정하세요 출력
                    HasErrorByBorderCross = true;
                    // The map title stays set until a later click lands inside the area and clears
                    // it.
                    MapVM.Title = "위치를 조정하세요";
                    errorLog = $"선택한 위치는 행정구역({testSiteName})을 벗어납니다.다시 선택해 주세요.\r\n- 조회결과:{resLog}";
                    LanvoRix.LogUtil.AddLog(errorLog, LogType.ERROR);
                    // Toast 팝업
                    BeginInvoke(() => Overlay.ToastAsync(errorLog, NotiLevel.URGENT));
                }
            }
            else
            {
                // On lookup failure, the previously stored modified address, coordinates and
                // border flag are left as they were.
                errorLog = $"위치 조회 실패!\r\n- {resLog}";
                LanvoRix.LogUtil.AddLog(errorLog, LogType.ERROR);

                // Toast 팝업
                BeginInvoke(() => Overlay.ToastAsync(errorLog, NotiLevel.URGENT));
            }
        }

        #endregion

        #region 계량기 등장착 정보 / 편집모드 On / Off

        public async void OnEditModeBySuyonggaToggle(object? obj)
        {
            try
            {
                // Returns quietly when the command's can-execute check refuses.
                if (!CanEditModeBySuyonggaToggle(obj))
                    return;

                LogUtil.AddLog($"정보수정 토글 : 수용가   (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.INFO);
                // Turns the section into editing and hides its button, so the toggle is not
                // offered again while editing.
                IsEditModeOnSuyonggaInfo = true;
                IsEditOnSuyonggaInfoVisible = false;
            }
            catch (Exception e)
            {
                // Exceptions are logged with type, message and stack trace and not rethrown.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        public async void OnEditModeByMeterUnitToggle(object? obj)
        {
            try
            {
                if (!CanEditModeByMeterUnitToggle(obj))
                    return;

                LogUtil.AddLog($"정보수정 토글 : 계량기   (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.INFO);
                // Same pattern as the customer toggle, for the meter unit section.
                IsEditModeOnMeterUnitInfo = true;
                IsEditOnMeterUnitInfoVisible = false;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        public async void OnEditModeByPhotoToggle(object? obj)
        {
            try
            {
                if (!CanEditModeByPhotoToggle(obj))
                    return;

                LogUtil.AddLog($"정보수정 토글 : 작업사진   (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.INFO);
                // Same pattern for the work-photo section.
                IsEditModeOnMeterUnitPhoto = true;
                IsEditOnMeterUnitPhotoVisible = false;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        // OnMeterUnitInfoFromHistory(object): the copy built is in ReRegistSiteInfoViewModel.OkAndLifecycle.cs

        #endregion
    }
}
