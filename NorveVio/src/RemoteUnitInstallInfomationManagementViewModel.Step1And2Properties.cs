/*
 * Holds the first two validation steps of the remote unit install-completion dialog as bindable
 * properties, and loads them from a record. Assigning InstallCompleteInfomationManagementInfo
 * spreads the record out through the individual property setters. Those setters drive the checks:
 * the date, reading and serial fields set the Step 2 error flags, and each error flag setter
 * recomputes IsStep1Success or IsStep2Success from all the flags of its step. The success setters
 * then rebuild the error-type lists, raise change notices for the derived summary properties and
 * call RefreshSaveType. Every check lives in a setter, so assigning a backing field directly skips
 * it.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NorveVio
{
    public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// Loads a record into the dialog, and only when the value actually changed. A record with
        /// result info is copied property by property so that each setter runs its own check. A
        /// null record, or one without result info, clears only the comm test list and leaves every
        /// other property with its earlier value.
        /// </summary>
        public RemoteUnitInstallInfomationManagementDtoViewModel InstallCompleteInfomationManagementInfo
        {
            get => _installCompleteInfomationManagementInfo;
            set
            {
                if (SetProperty(ref _installCompleteInfomationManagementInfo, value))
                {
                    if (_installCompleteInfomationManagementInfo is not null)
                    {
                        RemoteUnitInstallResultInfoDtoViewModel? remoteUnitInstallResultInfo = _installCompleteInfomationManagementInfo.RemoteUnitInstallResultInfo;
                        if (remoteUnitInstallResultInfo is not null)
                        {
                            // BuildStatusNow is updated only when the record carries SuyonggaInfo;
                            // otherwise it keeps the status it had before.
                            if (_installCompleteInfomationManagementInfo.SuyonggaTotalInfo?.SuyonggaInfo is not null)
                            {
                                BuildStatusNow = _installCompleteInfomationManagementInfo.SuyonggaTotalInfo.SuyonggaInfo.BuildStatus;
                            }
                            // The key before installation comes from the install result, while the
                            // current key comes from the customer's remote unit info and is null
                            // when that info is absent.
                            BeforeRemoteUnitKeyFromBasic = remoteUnitInstallResultInfo.BeforeRemoteUnitKey;
                            RemoteUnitKeyFromBasic = _installCompleteInfomationManagementInfo.SuyonggaTotalInfo?.RemoteUnitInfo?.RemoteUnitKey;
                            // The three dates are set in this order. MeteringDate's setter first
                            // evaluates both time checks against whatever receive and test dates
                            // are still held. The ReceiveDate and TestDate setters then redo the
                            // check each one feeds, so both time flags match the new record once
                            // all three are set.
                            MeteringDate = remoteUnitInstallResultInfo.MeteringDate;
                            ReceiveDate = remoteUnitInstallResultInfo.ReceiveDate;
                            TestDate = remoteUnitInstallResultInfo.TestDate;
                            // A null reading sets HasErrorByNoMeteringData in the MeteringValue
                            // setter.
                            MeteringValue = remoteUnitInstallResultInfo.MeteringValue;
                            // A null manual reading sets HasErrorByManualMeterValue in its setter,
                            // the same way a null automatic reading is handled just above.
                            MeteringValueByManual = remoteUnitInstallResultInfo.MeteringValueByManual;
                            _ = _installCompleteInfomationManagementInfo.LastMonthTaxMeterDate;
                            _ = _installCompleteInfomationManagementInfo.LastMonthTaxMeterValue;
                            _ = _installCompleteInfomationManagementInfo.TwoMonthAgoTaxMeterDate;
                            _ = _installCompleteInfomationManagementInfo.TwoMonthAgoTaxMeterValue;
                            // Setting TestMeterSerialNo also derives TestMeterSerialNoInternal for
                            // the current CustomerSite.
                            TestMeterSerialNo = remoteUnitInstallResultInfo.TestMeterSerialNo;
                            SuyMeterSerialNo = remoteUnitInstallResultInfo.SuyMeterSerialNo;
                            // The tooltip puts the serial from the install result and the serial
                            // from the customer's meter unit info on two labelled lines joined by
                            // CRLF. A missing meter unit leaves the second label with nothing
                            // after it.
                            SuyMeterSerialNoToolTip = "- 단말기설치정보: " + remoteUnitInstallResultInfo.SuyMeterSerialNo + "\r\n- 수용가계량기정보: " + _installCompleteInfomationManagementInfo.SuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber;
                            RmUnitTestResultDetail = remoteUnitInstallResultInfo.RmUnitTestResultDetail;
                            RemoteUnitInstallCommTestResultInfoList = _installCompleteInfomationManagementInfo.RemoteUnitInstallCommTestResultInfoList;
                            // The Ori fields fill the base address and coordinates, and the Last
                            // fields fill the modified ones; GisY is taken as latitude and GisX as
                            // longitude.
                            Address = remoteUnitInstallResultInfo.OriSuyAddr1;
                            AddressByOld = remoteUnitInstallResultInfo.OriSuyAddr2;
                            Lat = remoteUnitInstallResultInfo.OriGisY;
                            Lon = remoteUnitInstallResultInfo.OriGisX;
                            AddressByMod = remoteUnitInstallResultInfo.LastSuyAddr1;
                            AddressByModOld = remoteUnitInstallResultInfo.LastSuyAddr2;
                            LatByMod = remoteUnitInstallResultInfo.LastGisY;
                            LonByMod = remoteUnitInstallResultInfo.LastGisX;
                            // The incoming file list is materialized once, and
                            // InitAttatchedFilesVM(false) resets the attached file view model
                            // before any incoming files are merged into it.
                            var fileList = _installCompleteInfomationManagementInfo.SuyonggaMaintenanceAttatchedFileList.ToList();
                            InitAttatchedFilesVM(false);
                            if (!fileList.IsNullOrEmpty())
                            {
                                // Incoming files can only be placed into existing slots, so having
                                // files to place with no slots at all throws.
                                if (AttatchedFilesVM.FileRawDataList.IsNullOrEmpty())
                                {
                                    throw new Exception("AttatchedFilesVM.FileRawDataList is EMPTY!");
                                }

                                var count = fileList.Count();
                                for (int i = 0; i < count; i++)
                                {
                                    LogUtil.AddLog($"i={i}");
                                    var newItem = fileList.ElementAt(i);
                                    // A null entry is logged with its position and skipped, so the
                                    // remaining files are still merged.
                                    if (newItem is null)
                                    {
                                        LogUtil.AddLog($"newItem({i}) is NULL!", LogType.ERROR);
                                        continue;
                                    }

                                    // Each incoming file replaces the slot with the same
                                    // FileIndex, and a file whose index has no slot is dropped
                                    // without a log entry. Example: incoming indices 1 and 3
                                    // against slots 1, 2 and 3 replace slots 1 and 3 and leave
                                    // slot 2 as InitAttatchedFilesVM set it.
                                    var oldItem = AttatchedFilesVM.FileRawDataList.FirstOrDefault(i => i is not null && i.FileIndex == newItem.FileIndex);
                                    if (oldItem is not null)
                                    {
                                        AttatchedFilesVM.ReplaceFileItem(newItem, oldItem);
                                    }
                                }
                            }
                            else
                            {
                                {
                                    // With no files at all the photo errors are raised: all five
                                    // photo flags in AS work photo mode, only the first otherwise.
                                    // When files exist, these flags are not touched here.
                                    if (AsWorkPhotoRegister)
                                    {
                                        HasErrorByPhoto1 = HasErrorByPhoto2 = HasErrorByPhoto3 = HasErrorByPhoto4 = HasErrorByPhoto5 = true;
                                    }
                                    else
                                    {
                                        HasErrorByPhoto1 = true;
                                    }
                                }
                            }

                            // A reply reason code marks the AS fault reason as needed and selects
                            // the list entry whose MstCode matches; an unknown code selects null.
                            // A blank code leaves IsAsFaultReasonNeeded and the current selection
                            // as they were.
                            var asFaultReasonSelected = _installCompleteInfomationManagementInfo.AfterServiceItemInfo?.ReplyReasonCode;
                            if (!string.IsNullOrWhiteSpace(asFaultReasonSelected))
                            {
                                IsAsFaultReasonNeeded = true;
                                AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault(i => i.MstCode == asFaultReasonSelected);
                            }

                            var abnormalItemSelect = remoteUnitInstallResultInfo.AbnormalItemSelect;
                            if (!string.IsNullOrWhiteSpace(abnormalItemSelect))
                            {
                                // The same lookup is used for the abnormal item: an unmatched code
                                // selects null and a blank one keeps the earlier selection, while
                                // AbnormalContent below is always copied.
                                AbnormalItemSelect = AbnormalItemList.FirstOrDefault(i => i.MstCode == abnormalItemSelect);
                            }
                            AbnormalContent = remoteUnitInstallResultInfo.AbnormalContent;
                        }
                        else
                        {
                            RemoteUnitInstallCommTestResultInfoList = null;
                        }
                    }
                    else
                    {
                        RemoteUnitInstallCommTestResultInfoList = null;
                    }
                }
            }
        }

        /// <summary>
        /// Raises a change notice for MngTypeBySave only when the build status actually changes, so
        /// bindings on that property re-read it.
        /// </summary>
        public BuildStatus BuildStatusNow
        {
            get => _buildStatusNow;
            set
            {
                if (SetProperty(ref _buildStatusNow, value))
                {
                    OnPropertyChanged(nameof(MngTypeBySave));
                }
            }
        }

        /// <summary>
        /// Raises a change notice for MngTypeBySave only when the type actually changes, just as
        /// BuildStatusNow does.
        /// </summary>
        public MngType MngTypeNow
        {
            get => _mngTypeNow;
            set
            {
                if (SetProperty(ref _mngTypeNow, value))
                {
                    OnPropertyChanged(nameof(MngTypeBySave));
                }
            }
        }

        /// <summary>
        /// Overall Step 1 result, where null means not evaluated, true means passed and false means
        /// failed. The setter runs in full on every assignment, even when the value is unchanged,
        /// so the error list, the IsStep1QuerySuccess notice and RefreshSaveType are redone each
        /// time a Step 1 flag is set.
        /// </summary>
        public bool? IsStep1Success
        {
            get => _isStep1Success;
            set
            {
                SetProperty(ref _isStep1Success, value);
                if (_isStep1Success is null or true)
                {
                    ErrorByStep1List = Enumerable.Empty<InstallCompletionInfoErrorType>();
                }
                else
                {
                    // On failure the list holds one entry per set flag, in this fixed order.
                    // Example: keyword and type mismatch errors give a two-entry list with the
                    // keyword entry first.
                    List<InstallCompletionInfoErrorType> errorByStep1List = new List<InstallCompletionInfoErrorType>();
                    if (HasErrorByRemoteUnitSearchNotDone) errorByStep1List.Add(InstallCompletionInfoErrorType.단말기정보조회미수행);
                    if (HasErrorByKeyword) errorByStep1List.Add(InstallCompletionInfoErrorType.단말기조회키워드이상);
                    if (HasErrorByUnregisteredRemoteUnit) errorByStep1List.Add(InstallCompletionInfoErrorType.미등록단말기사용);
                    if (HasErrorByRemoteUnitAlreadyUsed) errorByStep1List.Add(InstallCompletionInfoErrorType.다른수용가에서사용중인단말기);
                    if (HasErrorByEtcAsStep1) errorByStep1List.Add(InstallCompletionInfoErrorType.기타오류_STEP1);
                    if (HasErrorByRemoteUnitTypeMismatch) errorByStep1List.Add(InstallCompletionInfoErrorType.단말기타입불일치);
                    ErrorByStep1List = errorByStep1List;
                }
                OnPropertyChanged(nameof(IsStep1QuerySuccess));
                RefreshSaveType(BuildStatus.NONE);
            }
        }

        /// <summary>
        /// Narrower than IsStep1Success, because it ignores the search-not-done and type mismatch
        /// flags; it can therefore be true while IsStep1Success is false. Each read also caches the
        /// result in _isStep1QuerySuccess.
        /// </summary>
        public bool IsStep1QuerySuccess
        {
            get
            {
                _isStep1QuerySuccess = !HasErrorByKeyword
                                        && !HasErrorByUnregisteredRemoteUnit
                                        && !HasErrorByRemoteUnitAlreadyUsed
                                        && !HasErrorByEtcAsStep1
                                    ;
                return _isStep1QuerySuccess;
            }
        }

        public RunResult RunResultAsStep1
        {
            get => _runResultAsStep1;
            set => SetProperty(ref _runResultAsStep1, value);
        }

        public IEnumerable<InstallCompletionInfoErrorType> ErrorByStep1List
        {
            get => _errorByStep1List;
            set => SetProperty(ref _errorByStep1List, value);
        }

        /// <summary>
        /// Each Step 1 error flag setter recomputes IsStep1Success from the backing fields of all
        /// six flags, whether or not its own value changed. IsStep1Success comes out true only when
        /// every flag is false, and never null from here.
        /// </summary>
        public bool HasErrorByRemoteUnitSearchNotDone
        {
            get => _hasErrorByRemoteUnitSearchNotDone;
            set
            {
                SetProperty(ref _hasErrorByRemoteUnitSearchNotDone, value);
                IsStep1Success = _hasErrorByRemoteUnitSearchNotDone is false
                        && _hasErrorByKeyword is false
                        && _hasErrorByUnregisteredRemoteUnit is false
                        && _hasErrorByRemoteUnitAlreadyUsed is false
                        && _hasErrorByEtcAsStep1 is false
                        && _hasErrorByRemoteUnitTypeMismatch is false
                    ;
            }
        }

        public bool HasErrorByKeyword
        {
            get => _hasErrorByKeyword;
            set
            {
                SetProperty(ref _hasErrorByKeyword, value);
                IsStep1Success = _hasErrorByRemoteUnitSearchNotDone is false
                        && _hasErrorByKeyword is false
                        && _hasErrorByUnregisteredRemoteUnit is false
                        && _hasErrorByRemoteUnitAlreadyUsed is false
                        && _hasErrorByEtcAsStep1 is false
                        && _hasErrorByRemoteUnitTypeMismatch is false
                    ;
            }
        }

        public bool HasErrorByUnregisteredRemoteUnit
        {
            get => _hasErrorByUnregisteredRemoteUnit;
            set
            {
                SetProperty(ref _hasErrorByUnregisteredRemoteUnit, value);
                IsStep1Success = _hasErrorByRemoteUnitSearchNotDone is false
                        && _hasErrorByKeyword is false
                        && _hasErrorByUnregisteredRemoteUnit is false
                        && _hasErrorByRemoteUnitAlreadyUsed is false
                        && _hasErrorByEtcAsStep1 is false
                        && _hasErrorByRemoteUnitTypeMismatch is false
                    ;
            }
        }

        public bool HasErrorByRemoteUnitAlreadyUsed
        {
            get => _hasErrorByRemoteUnitAlreadyUsed;
            set
            {
                SetProperty(ref _hasErrorByRemoteUnitAlreadyUsed, value);
                IsStep1Success = _hasErrorByRemoteUnitSearchNotDone is false
                        && _hasErrorByKeyword is false
                        && _hasErrorByUnregisteredRemoteUnit is false
                        && _hasErrorByRemoteUnitAlreadyUsed is false
                        && _hasErrorByEtcAsStep1 is false
                        && _hasErrorByRemoteUnitTypeMismatch is false
                    ;
            }
        }

        public bool HasErrorByEtcAsStep1
        {
            get => _hasErrorByEtcAsStep1;
            set
            {
                SetProperty(ref _hasErrorByEtcAsStep1, value);
                IsStep1Success = _hasErrorByRemoteUnitSearchNotDone is false
                        && _hasErrorByKeyword is false
                        && _hasErrorByUnregisteredRemoteUnit is false
                        && _hasErrorByRemoteUnitAlreadyUsed is false
                        && _hasErrorByEtcAsStep1 is false
                        && _hasErrorByRemoteUnitTypeMismatch is false
                    ;
            }
        }

        public bool HasErrorByRemoteUnitTypeMismatch
        {
            get => _hasErrorByRemoteUnitTypeMismatch;
            set
            {
                SetProperty(ref _hasErrorByRemoteUnitTypeMismatch, value);
                IsStep1Success = _hasErrorByRemoteUnitSearchNotDone is false
                        && _hasErrorByKeyword is false
                        && _hasErrorByUnregisteredRemoteUnit is false
                        && _hasErrorByRemoteUnitAlreadyUsed is false
                        && _hasErrorByEtcAsStep1 is false
                        && _hasErrorByRemoteUnitTypeMismatch is false
                    ;
            }
        }

        public bool UseInstalledRemoteUnit
        {
            get => _useInstalledRemoteUnit;
            set => SetProperty(ref _useInstalledRemoteUnit, value);
        }

        public MisMatchType DisplayTypeMisMatch
        {
            get => _displayTypeMisMatch;
            set => SetProperty(ref _displayTypeMisMatch, value);
        }

        public string? RemoteUnitKeyFromBasic
        {
            get => _remoteUnitKeyFromBasic;
            set => SetProperty(ref _remoteUnitKeyFromBasic, value);
        }

        public string? BeforeRemoteUnitKeyFromBasic
        {
            get => _beforeRemoteUnitKeyFromBasic;
            set => SetProperty(ref _beforeRemoteUnitKeyFromBasic, value);
        }

        /// <summary>
        /// Step 2 counterpart of IsStep1Success, with the same null, true and false meaning. It
        /// also runs in full on every assignment, so the notices for IsStep2QuerySuccess and for
        /// the computed HasErrorByTime and HasErrorByMeterValue are raised here even when the
        /// success value stays the same.
        /// </summary>
        public bool? IsStep2Success
        {
            get => _isStep2Success;
            set
            {
                SetProperty(ref _isStep2Success, value);
                if (_isStep2Success is null or true)
                {
                    ErrorByStep2List = Enumerable.Empty<InstallCompletionInfoErrorType>();
                }
                else
                {
                    // The list holds one entry per set Step 2 flag, in a fixed order: the comm
                    // failure and other error first, then the two time checks, then the two
                    // reading checks, then the serial mismatch.
                    List<InstallCompletionInfoErrorType> errorByStep2List = new List<InstallCompletionInfoErrorType>();
                    if (HasErrorByCommTestReceiveFailed) errorByStep2List.Add(InstallCompletionInfoErrorType.서버로수신된데이터없음);
                    if (HasErrorByEtcAsStep2) errorByStep2List.Add(InstallCompletionInfoErrorType.기타오류_STEP2);

                    if (HasErrorByReceiveTime) errorByStep2List.Add(InstallCompletionInfoErrorType.수신시간이상);
                    if (HasErrorByMeteringResetTime) errorByStep2List.Add((InstallCompletionInfoErrorType)_receiveTimeErrorCriterion);

                    if (HasErrorByNoMeteringData) errorByStep2List.Add(InstallCompletionInfoErrorType.서버수신데이터에검침값없음);
                    if (HasErrorByManualMeterValue) errorByStep2List.Add(InstallCompletionInfoErrorType.현장지침미입력);
                    if (HasErrorByThingNumberMismatch) errorByStep2List.Add(InstallCompletionInfoErrorType.시험_요금시스템기물번호불일치);
                    ErrorByStep2List = errorByStep2List;
                }
                OnPropertyChanged(nameof(IsStep2QuerySuccess));
                OnPropertyChanged(nameof(HasErrorByTime));
                OnPropertyChanged(nameof(HasErrorByMeterValue));
                RefreshSaveType(BuildStatus.NONE);
            }
        }

        /// <summary>
        /// Only the comm-test failure and the other-error flag count here, so time, reading and
        /// serial errors do not make this false. Each read also caches the value in
        /// _isStep2QuerySuccess.
        /// </summary>
        public bool IsStep2QuerySuccess
        {
            get
            {
                _isStep2QuerySuccess = !HasErrorByCommTestReceiveFailed
                                        && !HasErrorByEtcAsStep2
                                    ;
                return _isStep2QuerySuccess;
            }
        }

        public bool IsStep2CommTestDone
        {
            get => _isStep2CommTestDone;
            set => SetProperty(ref _isStep2CommTestDone, value);
        }

        public RunResult RunResultAsStep2
        {
            get => _runResultAsStep2;
            set => SetProperty(ref _runResultAsStep2, value);
        }

        public IEnumerable<InstallCompletionInfoErrorType> ErrorByStep2List
        {
            get => _errorByStep2List;
            set => SetProperty(ref _errorByStep2List, value);
        }

        /// <summary>
        /// Unlike the Step 1 flags, each Step 2 flag setter recomputes IsStep2Success only when its
        /// own value actually changed. Reassigning the same value therefore raises no notices and
        /// does not call RefreshSaveType.
        /// </summary>
        public bool HasErrorByCommTestReceiveFailed
        {
            get => _hasErrorByCommTestReceiveFailed;
            set
            {
                if (SetProperty(ref _hasErrorByCommTestReceiveFailed, value))
                {
                    IsStep2Success = _hasErrorByCommTestReceiveFailed is false
                            && _hasErrorByEtcAsStep2 is false
                            && _hasErrorByReceiveTime is false
                            && _hasErrorByMeteringResetTime is false
                            && _hasErrorByNoMeteringData is false
                            && _hasErrorByManualMeterValue is false
                            && _hasErrorByThingNumberMismatch is false
                        ;
                }
            }
        }

        public bool HasErrorByEtcAsStep2
        {
            get => _hasErrorByEtcAsStep2;
            set
            {
                if (SetProperty(ref _hasErrorByEtcAsStep2, value))
                {
                    IsStep2Success = _hasErrorByCommTestReceiveFailed is false
                            && _hasErrorByEtcAsStep2 is false
                            && _hasErrorByReceiveTime is false
                            && _hasErrorByMeteringResetTime is false
                            && _hasErrorByNoMeteringData is false
                            && _hasErrorByManualMeterValue is false
                            && _hasErrorByThingNumberMismatch is false
                        ;
                }
            }
        }

        /// <summary>
        /// True when either time check failed. It is computed on every read and cached in
        /// _hasErrorByTime, and its change notice comes from the IsStep2Success setter rather than
        /// from the two flags.
        /// </summary>
        public bool HasErrorByTime => _hasErrorByTime = _hasErrorByReceiveTime
                                || _hasErrorByMeteringResetTime
                            ;

        public bool HasErrorByReceiveTime
        {
            get => _hasErrorByReceiveTime;
            set
            {
                if (SetProperty(ref _hasErrorByReceiveTime, value))
                {
                    IsStep2Success = _hasErrorByCommTestReceiveFailed is false
                            && _hasErrorByEtcAsStep2 is false
                            && _hasErrorByReceiveTime is false
                            && _hasErrorByMeteringResetTime is false
                            && _hasErrorByNoMeteringData is false
                            && _hasErrorByManualMeterValue is false
                            && _hasErrorByThingNumberMismatch is false
                        ;
                }
            }
        }

        public bool HasErrorByMeteringResetTime
        {
            get => _hasErrorByMeteringResetTime;
            set
            {
                if (SetProperty(ref _hasErrorByMeteringResetTime, value))
                {
                    IsStep2Success = _hasErrorByCommTestReceiveFailed is false
                            && _hasErrorByEtcAsStep2 is false
                            && _hasErrorByReceiveTime is false
                            && _hasErrorByMeteringResetTime is false
                            && _hasErrorByNoMeteringData is false
                            && _hasErrorByManualMeterValue is false
                            && _hasErrorByThingNumberMismatch is false
                        ;
                }
            }
        }

        /// <summary>
        /// True when either the automatic or the manual reading is missing. Like HasErrorByTime, it
        /// is recomputed on every read and cached in its field, and it is notified from the
        /// IsStep2Success setter.
        /// </summary>
        public bool HasErrorByMeterValue => _hasErrorByMeterValue = _hasErrorByNoMeteringData
                                    || _hasErrorByManualMeterValue
                                ;

        public bool HasErrorByNoMeteringData
        {
            get => _hasErrorByNoMeteringData;
            set
            {
                if (SetProperty(ref _hasErrorByNoMeteringData, value))
                {
                    IsStep2Success = _hasErrorByCommTestReceiveFailed is false
                            && _hasErrorByEtcAsStep2 is false
                            && _hasErrorByReceiveTime is false
                            && _hasErrorByMeteringResetTime is false
                            && _hasErrorByNoMeteringData is false
                            && _hasErrorByManualMeterValue is false
                            && _hasErrorByThingNumberMismatch is false
                        ;
                }
            }
        }

        public bool HasErrorByManualMeterValue
        {
            get => _hasErrorByManualMeterValue;
            set
            {
                if (SetProperty(ref _hasErrorByManualMeterValue, value))
                {
                    IsStep2Success = _hasErrorByCommTestReceiveFailed is false
                            && _hasErrorByEtcAsStep2 is false
                            && _hasErrorByReceiveTime is false
                            && _hasErrorByMeteringResetTime is false
                            && _hasErrorByNoMeteringData is false
                            && _hasErrorByManualMeterValue is false
                            && _hasErrorByThingNumberMismatch is false
                        ;
                }
            }
        }

        public bool HasErrorByThingNumberMismatch
        {
            get => _hasErrorByThingNumberMismatch;
            set
            {
                if (SetProperty(ref _hasErrorByThingNumberMismatch, value))
                {
                    IsStep2Success = _hasErrorByCommTestReceiveFailed is false
                            && _hasErrorByEtcAsStep2 is false
                            && _hasErrorByReceiveTime is false
                            && _hasErrorByMeteringResetTime is false
                            && _hasErrorByNoMeteringData is false
                            && _hasErrorByManualMeterValue is false
                            && _hasErrorByThingNumberMismatch is false
                        ;
                }
            }
        }

        public MisMatchType MeterSerialNoMisMatch
        {
            get => _meterSerialNoMisMatch;
            set => SetProperty(ref _meterSerialNoMisMatch, value);
        }

        /// <summary>
        /// Setting the metering time re-runs both time checks. Either check is cleared to false
        /// when one of its two dates is null.
        /// </summary>
        public DateTime? MeteringDate
        {
            get => _meteringDate;
            set
            {
                SetProperty(ref _meteringDate, value);
                if (_receiveDate is not null && _meteringDate is not null)
                {
                    // Receive-time check: it is an error when the receipt comes more than
                    // _receiveTimeErrorCriterion hours after metering. Example with a criterion of
                    // 2: metering at 10:00 and receipt at 12:30 leave 0.5 h over the limit, an
                    // error; receipt at exactly 12:00 leaves zero, which passes.
                    HasErrorByReceiveTime = _receiveDate - _meteringDate - TimeSpan.FromHours(_receiveTimeErrorCriterion) > TimeSpan.Zero;
                }
                else
                {
                    HasErrorByReceiveTime = false;
                }

                if (_testDate is not null && _meteringDate is not null)
                {
                    // Reset-time check: it is an error when metering is more than one hour after
                    // the test time. Example: a test at 09:00 and metering at 10:30 leave 0.5 h
                    // over, an error; metering at 09:40, or any time before the test, passes.
                    HasErrorByMeteringResetTime = _meteringDate - _testDate - TimeSpan.FromHours(1) > TimeSpan.Zero;
                }
                else
                {
                    HasErrorByMeteringResetTime = false;
                }
            }
        }

        /// <summary>
        /// Only the receive-time check depends on this date, so only that flag is re-evaluated
        /// here.
        /// </summary>
        public DateTime? ReceiveDate
        {
            get => _receiveDate;
            set
            {
                SetProperty(ref _receiveDate, value);
                if (_receiveDate is not null && _meteringDate is not null)
                {
                    HasErrorByReceiveTime = _receiveDate - _meteringDate - TimeSpan.FromHours(_receiveTimeErrorCriterion) > TimeSpan.Zero;
                }
                else
                {
                    HasErrorByReceiveTime = false;
                }
            }
        }

        /// <summary>
        /// Only the reset-time check uses the test date, so the receive-time flag is left as it is.
        /// </summary>
        public DateTime? TestDate
        {
            get => _testDate;
            set
            {
                SetProperty(ref _testDate, value);
                if (_testDate is not null && _meteringDate is not null)
                {
                    HasErrorByMeteringResetTime = _meteringDate - _testDate - TimeSpan.FromHours(1) > TimeSpan.Zero;
                }
                else
                {
                    HasErrorByMeteringResetTime = false;
                }
            }
        }

        /// <summary>
        /// A missing automatic reading is a Step 2 error. Any value, including zero, clears it.
        /// </summary>
        public double? MeteringValue
        {
            get => _meteringValue;
            set
            {
                SetProperty(ref _meteringValue, value);
                if (_meteringValue is null)
                {
                    HasErrorByNoMeteringData = true;
                    return;
                }

                HasErrorByNoMeteringData = false;
            }
        }

        /// <summary>
        /// The same rule applies to the manually entered reading: null sets
        /// HasErrorByManualMeterValue, and any number, including zero, clears it.
        /// </summary>
        public double? MeteringValueByManual
        {
            get => _meteringValueByManual;
            set
            {
                SetProperty(ref _meteringValueByManual, value);
                if (_meteringValueByManual is null)
                {
                    HasErrorByManualMeterValue = true;
                    return;
                }

                HasErrorByManualMeterValue = false;
            }
        }

        /// <summary>
        /// TestMeterSerialNoInternal is re-derived from the raw serial on every assignment, using
        /// ExtractMeterUnitSerialNumber with the current CustomerSite. A null serial yields null
        /// without calling the extractor.
        /// </summary>
        public string? TestMeterSerialNo
        {
            get => _testMeterSerialNo;
            set
            {
                SetProperty(ref _testMeterSerialNo, value);
                TestMeterSerialNoInternal = _testMeterSerialNo?.ExtractMeterUnitSerialNumber(CustomerSite);
            }
        }
    }
}
