/*
 * Backs the re-registration dialog's location fields and its command handlers. Coordinate setters
 * keep validity flags up to date. Commands are created on first access and bound to their On/Can
 * methods. The customer-search handlers open a search menu, wait for it to close, query the
 * re-registration detail for the chosen key and pass it to BuildTargetMeterUnitInfFrom. Other
 * handlers check a customer number for duplicates through MainVM and open sample or attached photo
 * viewers. State is shared through the backing fields, MainVM, Overlay and
 * AttatchedInputSectionVM.
 */
using LanvoRix;
using FensaTia.Localization;
using FensaTia;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;

namespace NorveVio
{
    using DataRow = Dictionary<string, object?>;

    public partial class ReRegistSiteInfoViewModel
        : DialogViewModel
    {
        #region Properties
        #region Properties - Location
        /// <summary>
        /// Plain notifying property: SetProperty raises PropertyChanged only when the new value
        /// differs from the stored one.
        /// </summary>
        public string AddressByOld
        {
            get => _addressByOld;
            set => SetProperty(ref _addressByOld, value);
        }

        /// <summary>
        /// Nullable original latitude. A real change also re-notifies HasErrorByLonLatOri, so
        /// bindings re-read that derived flag.
        /// </summary>
        public double? Lat
        {
            get => _lat;
            set
            {
                if (SetProperty(ref _lat, value))
                {
                    // Runs only when SetProperty returned true, so assigning the same value raises
                    // no extra notification.
                    OnPropertyChanged(nameof(HasErrorByLonLatOri));
                }
            }
        }

        /// <summary>
        /// Same as Lat: a change to the original longitude re-notifies HasErrorByLonLatOri.
        /// </summary>
        public double? Lon
        {
            get => _lon;
            set
            {
                if (SetProperty(ref _lon, value))
                {
                    OnPropertyChanged(nameof(HasErrorByLonLatOri));
                }
            }
        }

        public string AddressByMod
        {
            get => _addressByMod;
            set => SetProperty(ref _addressByMod, value);
        }

        public string AddressByModOld
        {
            get => _addressByModOld;
            set => SetProperty(ref _addressByModOld, value);
        }

        /// <summary>
        /// Modified latitude. After a real change, HasErrorByLonLat is recomputed from both
        /// modified coordinates, so the flag reflects the pair, not this value alone.
        /// </summary>
        public double LatByMod
        {
            get => _latByMod;
            set
            {
                if (SetProperty(ref _latByMod, value))
                {
                    // Any value at or below zero in either coordinate counts as an error. Example:
                    // LatByMod=37.5 with LonByMod=0 gives true. Then setting LonByMod=127.0 gives
                    // false. The flag is not recomputed when an identical value is assigned.
                    if (_latByMod <= 0 || _lonByMod <= 0)
                    {
                        HasErrorByLonLat = true;
                    }
                    else
                    {
                        HasErrorByLonLat = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors LatByMod with the same rule, so setting the two coordinates in either order ends
        /// with the same HasErrorByLonLat.
        /// </summary>
        public double LonByMod
        {
            get => _lonByMod;
            set
            {
                if (SetProperty(ref _lonByMod, value))
                {
                    if (_latByMod <= 0 || _lonByMod <= 0)
                    {
                        HasErrorByLonLat = true;
                    }
                    else
                    {
                        HasErrorByLonLat = false;
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Commands        
        /// <summary>
        /// Each command is built on first read and cached in its backing field through ??. Every
        /// binding therefore gets the same instance, pairing the On handler with its Can predicate.
        /// </summary>
        public ICommand ShowSuyonggaListCommand =>
            _showSuyonggaListCommand
            ?? (_showSuyonggaListCommand = new RelayCommand<object>(OnShowSuyonggaList, CanShowSuyonggaList));

        public ICommand SuyonggaNumDupCheckCommand =>
            _suyonggaNumDupCheckCommand
            ?? (_suyonggaNumDupCheckCommand = new RelayCommand<object>(OnSuyonggaNumDupCheck, CanSuyonggaNumDupCheck));

        public ICommand EditModeBySuyonggaToggleCommand =>
            _editModeBySuyonggaToggleCommand
            ?? (_editModeBySuyonggaToggleCommand = new RelayCommand<object>(OnEditModeBySuyonggaToggle, CanEditModeBySuyonggaToggle));

        public ICommand EditModeByMeterUnitToggleCommand =>
            _editModeByMeterUnitToggleCommand
            ?? (_editModeByMeterUnitToggleCommand = new RelayCommand<object>(OnEditModeByMeterUnitToggle, CanEditModeByMeterUnitToggle));

        public ICommand EditModeByPhotoToggleCommand =>
            _editModeByPhotoToggleCommand
            ?? (_editModeByPhotoToggleCommand = new RelayCommand<object>(OnEditModeByPhotoToggle, CanEditModeByPhotoToggle));

        /// <summary>
        /// Async commands await the Task returned by the handler. With the toolkit's default
        /// settings, the command cannot execute again while a run is still pending.
        /// </summary>
        public IAsyncRelayCommand<object> ShowSamplePhotoCommand =>
            _showSamplePhotoCommand
            ?? (_showSamplePhotoCommand = new AsyncRelayCommand<object>(OnShowSamplePhoto, CanShowSamplePhoto));

        public IAsyncRelayCommand<object> PhotoShowCommand =>
            _photoShowCommand
            ?? (_photoShowCommand = new AsyncRelayCommand<object>(OnPhotoShow, CanPhotoShow));

        /// <summary>
        /// The handler and predicate behind this command are private, so the command is the only
        /// way in from a binding.
        /// </summary>
        public ICommand MeterUnitInfoFromOtherSuyonggaCommand =>
            _meterUnitInfoFromOtherSuyonggaCommand
            ?? (_meterUnitInfoFromOtherSuyonggaCommand = new RelayCommand<object>(OnMeterUnitInfoFromOtherSuyongga, CanMeterUnitInfoFromOtherSuyongga));


        public ICommand MeterUnitInfoFromHistoryCommand =>
            _meterUnitInfoFromHistoryCommand
            ?? (_meterUnitInfoFromHistoryCommand = new RelayCommand<object>(OnMeterUnitInfoFromHistory, CanMeterUnitInfoFromHistory));

        #region Common
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// Base handling runs first, then the overlay is asked for the web manual menu with
        /// ManualLinkUrl as its last argument.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // Not awaited, so the method returns without waiting for the menu.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }
        #endregion

        #region Suyongga
        public bool CanShowSuyonggaList(object obj)
        {
            return true;
        }
        /// <summary>
        /// async void handler: any exception is caught and logged here, because nothing awaits it.
        /// The flow is to pick a customer in a modal search, query that customer's re-registration
        /// detail with IsForRegist set, check the returned keys and hand the detail to
        /// BuildTargetMeterUnitInfFrom.
        /// </summary>
        public async void OnShowSuyonggaList(object obj)
        {
            SuyonggaSearchViewModel? suyonggaSearchVM = null;
            try
            {
                LogUtil.AddLog($"수용가 목록: obj={obj}");

                suyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, true)
                {
                    IsSearchResultViewEmbedded = true,
                    OkContents = Res.common_Ok,
                    CancelContents = Res.common_Exit,
                };
                suyonggaSearchVM.IsSearchResultViewEmbedded = true;

                // Awaiting the menu resumes this method only after the search closes. IsOk then
                // tells whether the user confirmed a choice.
                await Overlay.RequestMenu(MenuType.수용가검색, suyonggaSearchVM, true);
                if (suyonggaSearchVM != null)
                {
                    if (suyonggaSearchVM.IsOk)
                    {
                        var suyName = suyonggaSearchVM.SuyName;
                        var suyPkMain = suyonggaSearchVM.SuyPkMain;
                        var reRegistKey = suyonggaSearchVM.ReRegistKey;


                        // A blank key from the search ends the handler before any query is sent.
                        if (string.IsNullOrWhiteSpace(suyPkMain))
                        {
                            // The toast is not awaited; the handler returns while it is shown.
                            this.Overlay.ToastAsync($"수용가 키가 유효하지 않습니다! {suyPkMain}/{suyName}");
                            return;
                        }

                        ReRegistSiteInfoQueryParameterDtoViewModel queryParameterDTO = new(null)
                        {
                            SuyPkMain = suyPkMain,
                            ReRegistKey = reRegistKey,
                            IsForRegist = true,
                        };
                        // A null result means the detail query failed, which leads to the retry
                        // toast in the else branch.
                        var detailVM = await QueryDetaiInfoAsync(queryParameterDTO);
                        if (detailVM != null)
                        {
                            var reRegistSiteInfoItem = detailVM.ReRegistSiteInfoItem;
                            if (reRegistSiteInfoItem == null)
                            {
                                this.Overlay.ToastAsync($"재등록 이력 상세조회 정보가 없습니다!");
                                return;
                            }

                            var oriSuyName = reRegistSiteInfoItem.OriSuyName;
                            var suyPkMainQ = reRegistSiteInfoItem.SuyPkMain;
                            var reRegistKeyQ = reRegistSiteInfoItem.ReRegistKey;

                            var applyDt = reRegistSiteInfoItem.ApplyDt;
                            var approvalStatus = reRegistSiteInfoItem.ApprovalStatus;

                            // A blank key in the queried detail also stops the handler, so
                            // BuildTargetMeterUnitInfFrom never sees it.
                            if (string.IsNullOrWhiteSpace(suyPkMainQ))
                            {
                                this.Overlay.ToastAsync($"수용가 키가 유효하지 않습니다! {suyPkMainQ}/{oriSuyName}");
                                return;
                            }

                            // A key mismatch only warns; processing continues with the queried
                            // detail.
                            if (suyPkMain != suyPkMainQ)
                            {
                                this.Overlay.ToastAsync($"수용가 키가 일치하지 않습니다! 기존={suyPkMain} / 조회={suyPkMainQ}");
                            }

                            // The re-registration key is compared only when the search supplied a
                            // non-blank one. A blank key from the search accepts whatever key the
                            // query returned.
                            if (!string.IsNullOrWhiteSpace(reRegistKey) && reRegistKey != reRegistKeyQ)
                            {
                                this.Overlay.ToastAsync($"재등록 키가 일치하지 않습니다! 기존={reRegistKey} / 조회={reRegistKeyQ}");
                            }

                            BuildTargetMeterUnitInfFrom(detailVM);
                        }
                        else
                        {
                            this.Overlay.ToastAsync($"재등록 이력 상세조회 실패! 잠시 후 재시도 해주세요");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Runs on every path, including the early returns and the catch, so the search
                // view model is always disposed.
                suyonggaSearchVM?.Dispose();
                suyonggaSearchVM = null;
            }
        }

        public bool CanSuyonggaNumDupCheck(object obj)
        {
            return true;
        }
        /// <summary>
        /// Checks whether SuyonggaManagementNumberInternal is already registered. Input is
        /// validated first, the query runs inside a progress wrapper, and the outcome message is
        /// shown as an alert afterward.
        /// </summary>
        public async void OnSuyonggaNumDupCheck(object obj)
        {
            try
            {
                if (!CanSuyonggaNumDupCheck(obj))
                {
                    return;
                }

                LogUtil.AddLog($"수용가번호 중복확인: obj={obj}");

                // Captured by the progress lambda, set inside it and read after the wrapper has
                // been awaited.
                string? errorLog = null;
                if (string.IsNullOrWhiteSpace(SuyonggaManagementNumberInternal))
                {
                    DialogManager.Alert(this.Overlay, $"수용가번호를 입력하세요");
                    return;
                }
                // The length must equal SuyonggaManagementNumberValidCount exactly; shorter or
                // longer input gets an alert and no query.
                if (SuyonggaManagementNumberInternal.Length != SuyonggaManagementNumberValidCount)
                {
                    // The N0 format prints the required count with group separators.
                    DialogManager.Alert(this.Overlay, $"수용가번호가 유효하지 않습니다({SuyonggaManagementNumberValidCount:N0}자리 숫자를 입력하세요)");
                    return;
                }

                await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");


                        progress?.Report(Res.common_Begin);

                        // The condition carries only the full customer number, SuyPkFull.
                        SuyonggaDupCheckConditionDtoViewModel suyonggaDupCheckConditionVM = new(null)
                        {
                            SuyPkFull = SuyonggaManagementNumberInternal,
                        };

                        var paginationQueryItem = new PaginationQueryItemViewModel<SuyonggaDupCheckConditionDtoViewModel>(PageMoveType.InitPage, 0, 1, 100, suyonggaDupCheckConditionVM)
                        {
                            AsAsync = false,
                        };

                        var dupCheckResult = await MainVM.FundamentalDataQuerySuyonggaDupCheck(paginationQueryItem);
                        var runResult = dupCheckResult.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            // Counts the rows that match the number; any row means the number is
                            // already in use.
                            var successList = dupCheckResult.ResultData.DataList.Count();

                            LogUtil.AddLog($"successList={successList}", LogType.DEBUG);

                            // Both outcomes put text into errorLog, so both the in-use and the
                            // available message are later logged at ERROR level and shown as
                            // alerts.
                            if (successList > 0)
                            {
                                errorLog = $"[{SuyonggaManagementNumber}]은(는) \r\n이미 사용중인 수용가 번호입니다.";
                            }
                            else
                            {
                                errorLog = "등록 가능한 수용가 번호 입니다.";
                            }
                        }
                        else
                        {
                            // On failure the message is built from the query's ErrorLog, the
                            // result code, the displayed error code and the reason.
                            errorLog = dupCheckResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End);
                    }
                    , Res.common_OnQuery
                );

                // Set once the query wrapper finishes, whether the number was free, taken or the
                // query failed. A validation return or an exception skips it.
                IsSuyonggaDupChecked = true;

                // Every outcome that produced text is logged and alerted; this includes the
                // success message.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(this.Overlay, errorLog);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region EditMode
        public bool CanEditModeBySuyonggaToggle(object obj)
        {
            return true;
        }
        // OnEditModeBySuyonggaToggle(object): the copy built is in ReRegistSiteInfoViewModel.EditModeAndMap.cs

        public bool CanEditModeByMeterUnitToggle(object obj)
        {
            return true;
        }
        // OnEditModeByMeterUnitToggle(object): the copy built is in ReRegistSiteInfoViewModel.EditModeAndMap.cs

        public bool CanEditModeByPhotoToggle(object obj)
        {
            return true;
        }
        // OnEditModeByPhotoToggle(object): the copy built is in ReRegistSiteInfoViewModel.EditModeAndMap.cs

        #endregion

        #region Suyongga
        public bool CanShowSamplePhoto(object obj)
        {
            return true;
        }
        /// <summary>
        /// Opens the sample-photo menu through MainVM, passing the meter-info-change management
        /// type as its last argument.
        /// </summary>
        public async Task OnShowSamplePhoto(object obj)
        {
            try
            {
                if (!CanShowSamplePhoto(obj))
                {
                    return;
                }

                LogUtil.AddLog($"사진 예시:");

                var mngType = MngTypeResult.계량기_정보변경;

                await MainVM.RequestMenu(MenuType.유지관리_작업사진촬영예시, null, false, null, MenuType.NONE, mngType);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public bool CanPhotoShow(object obj)
        {
            return true;
        }
        /// <summary>
        /// Opens the image viewer on a separate file section built for completed re-registration.
        /// That section is set to allow downloads and to disable item checking, and it is filled
        /// with the input section's current items.
        /// </summary>
        public async Task OnPhotoShow(object obj)
        {
            try
            {
                if (!CanPhotoShow(obj))
                {
                    return;
                }

                LogUtil.AddLog($"사진 보기:");

                // SelectedFileItem may be null (no photo selected); the viewer then opens with no
                // preselection.
                var selectedItem = AttatchedInputSectionVM.SelectedFileItem;

                var fileKey = selectedItem?.FileKey;
                var customKey = selectedItem?.CustomKey;

                // Built fresh on every call, so the viewer's settings never touch the input
                // section itself.
                var fileItemsDBVM = InitAttatchedFileSectionVM(false, MngType.현장정보_재등록, MngRst.완료);
                fileItemsDBVM.IsFileDownloadEnabled = true;
                fileItemsDBVM.IsFileCheckEnabled = false;
                fileItemsDBVM.IsFileCheckAllEnabled = false;


                // Items are paired by position: input item i replaces item i of the new section.
                // If the new section holds fewer items, ElementAt throws, and the catch only logs
                // it.
                for (int i = 0; i < AttatchedInputSectionVM.FileRawDataList.Count(); i++)
                {
                    var fileInfoDB = fileItemsDBVM.FileRawDataList.ElementAt(i);
                    var fileInfoInput = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
                    fileItemsDBVM.ReplaceFileItem(fileInfoInput, fileInfoDB);
                }

                // Maps the selection to the item with the same FileKey in the new section, so the
                // viewer preselects an item from the list it shows. No match gives null.
                selectedItem = selectedItem == null ? null : fileItemsDBVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);


                await Overlay.RequestMenu(MenuType.IMAGE_VIEW, fileItemsDBVM, false, null, MenuType.NONE, selectedItem);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        private bool CanMeterUnitInfoFromOtherSuyongga(object obj)
        {
            return true;
        }
        /// <summary>
        /// Same flow as OnShowSuyonggaList: a modal customer search, a detail query with
        /// IsForRegist set, key checks, then BuildTargetMeterUnitInfFrom. Here it is reached only
        /// through MeterUnitInfoFromOtherSuyonggaCommand.
        /// </summary>
        private async void OnMeterUnitInfoFromOtherSuyongga(object obj)
        {
            SuyonggaSearchViewModel? suyonggaSearchVM = null;
            try
            {
                if (!CanMeterUnitInfoFromOtherSuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($"타수용가 계량기정보: obj={obj}", LogType.DEBUG);


                suyonggaSearchVM = new SuyonggaSearchViewModel(MainVM.CustomerInfoVM, this, true)
                {
                    IsSearchResultViewEmbedded = true,
                    OkContents = Res.common_Ok,
                    CancelContents = Res.common_Exit,
                };
                suyonggaSearchVM.IsSearchResultViewEmbedded = true;

                await Overlay.RequestMenu(MenuType.수용가검색, suyonggaSearchVM, true);
                if (suyonggaSearchVM != null)
                {
                    if (suyonggaSearchVM.IsOk)
                    {
                        var suyName = suyonggaSearchVM.SuyName;
                        var suyPkMain = suyonggaSearchVM.SuyPkMain;
                        var reRegistKey = suyonggaSearchVM.ReRegistKey;

                        if (string.IsNullOrWhiteSpace(suyPkMain))
                        {
                            this.Overlay.ToastAsync($"수용가 키가 유효하지 않습니다! {suyPkMain}/{suyName}");
                            return;
                        }

                        ReRegistSiteInfoQueryParameterDtoViewModel queryParameterDTO = new(null)
                        {
                            SuyPkMain = suyPkMain,
                            ReRegistKey = reRegistKey,
                            IsForRegist = true,
                        };
                        // A null detail skips straight to the retry toast, with no key checks.
                        var detailVM = await QueryDetaiInfoAsync(queryParameterDTO);
                        if (detailVM != null)
                        {
                            var reRegistSiteInfoItem = detailVM.ReRegistSiteInfoItem;
                            if (reRegistSiteInfoItem == null)
                            {
                                this.Overlay.ToastAsync($"재등록 이력 상세조회 정보가 없습니다!");
                                return;
                            }

                            var oriSuyName = reRegistSiteInfoItem.OriSuyName;
                            var suyPkMainQ = reRegistSiteInfoItem.SuyPkMain;
                            var reRegistKeyQ = reRegistSiteInfoItem.ReRegistKey;

                            var applyDt = reRegistSiteInfoItem.ApplyDt;
                            var approvalStatus = reRegistSiteInfoItem.ApprovalStatus;

                            if (string.IsNullOrWhiteSpace(suyPkMainQ))
                            {
                                this.Overlay.ToastAsync($"수용가 키가 유효하지 않습니다! {suyPkMainQ}/{oriSuyName}");
                                return;
                            }

                            // As in OnShowSuyonggaList, a key mismatch only warns and the detail
                            // is still applied.
                            if (suyPkMain != suyPkMainQ)
                            {
                                this.Overlay.ToastAsync($"수용가 키가 일치하지 않습니다! 기존={suyPkMain} / 조회={suyPkMainQ}");
                            }

                            if (!string.IsNullOrWhiteSpace(reRegistKey) && reRegistKey != reRegistKeyQ)
                            {
                                this.Overlay.ToastAsync($"재등록 키가 일치하지 않습니다! 기존={reRegistKey} / 조회={reRegistKeyQ}");
                            }

                            BuildTargetMeterUnitInfFrom(detailVM);
                        }
                        else
                        {
                            this.Overlay.ToastAsync($"재등록 이력 상세조회 실패! 잠시 후 재시도 해주세요");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Disposes the search view model on every exit path, including early returns and
                // caught exceptions.
                suyonggaSearchVM?.Dispose();
                suyonggaSearchVM = null;
            }
        }

        #endregion
        #endregion
    }
}
