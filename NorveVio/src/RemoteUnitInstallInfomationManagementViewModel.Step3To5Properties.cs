/*
 * Holds the bindable properties behind the install steps labelled 3, 4 and 5, plus the checks that
 * decide whether each step is complete. A communication-test parse result is spread into date,
 * value, serial-number and detail properties, and the test meter's serial number is compared with
 * the customer-site meter number to set a mismatch flag. Each step has separate error flags whose
 * setters recompute IsStep3Success, IsStep4Success or IsStep5Success. Each of those setters
 * rebuilds the step's list of InstallCompletionInfoErrorType values and calls RefreshSaveType. All
 * state changes go through SetProperty, so bound views see every derived update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using AlraVio;
using DorleZo;
using FenteTro;

namespace NorveVio
{
    public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel
    {

        /// <summary>
        /// [시험기 시리얼번호] 내부값
        /// </summary>
        public string TestMeterSerialNoInternal
        {
            get { return _testMeterSerialNoInternal; }
            set
            {
                // The return value of SetProperty is ignored, so the mismatch check runs on every
                // assignment, even when the value is unchanged.
                SetProperty(ref _testMeterSerialNoInternal, value);

                // Two blank values, for example null and "  ", count as matching, and the mismatch
                // flag is cleared.
                if (string.IsNullOrWhiteSpace(_testMeterSerialNoInternal)
                    && string.IsNullOrWhiteSpace(_suyMeterSerialNoInternal))
                {
                    HasErrorByThingNumberMismatch = false;
                }
                else
                {
                    // The != comparison is ordinal and case-sensitive: "AB12" and "ab12" set the
                    // mismatch flag. One blank value and one filled value also set it, for example
                    // "" against "AB12".
                    if (_testMeterSerialNoInternal != _suyMeterSerialNoInternal)
                    {
                        HasErrorByThingNumberMismatch = true;
                    }
                    else
                    {
                        HasErrorByThingNumberMismatch = false;
                    }
                }
            }
        }

        /// <summary>
        /// 수용가 정보상의 수도미터번호
        /// </summary>
        public string? SuyMeterSerialNo
        {
            get { return _suyMeterSerialNo; }
            set
            {
                // The raw number is stored first, then reduced to its internal form. The reduction
                // depends on CustomerSite, so CustomerSite must already be set for the derived
                // value to match it.
                SetProperty(ref _suyMeterSerialNo, value);
                // A null source yields a null internal value. If the test serial is also blank,
                // the mismatch flag is cleared.
                SuyMeterSerialNoInternal = _suyMeterSerialNo?.ExtractMeterUnitSerialNumber(CustomerSite, false);
            }
        }

        /// <summary>
        /// [수도미터번호] 내부값
        /// </summary>
        public string? SuyMeterSerialNoInternal
        {
            get { return _suyMeterSerialNoInternal; }
            set
            {
                // Uses the same rule as TestMeterSerialNoInternal, so the flag is correct
                // whichever of the two internal values is assigned last.
                SetProperty(ref _suyMeterSerialNoInternal, value);

                if (string.IsNullOrWhiteSpace(_testMeterSerialNoInternal)
                    && string.IsNullOrWhiteSpace(_suyMeterSerialNoInternal))
                {
                    HasErrorByThingNumberMismatch = false;
                }
                else
                {
                    if (_testMeterSerialNoInternal != _suyMeterSerialNoInternal)
                    {
                        HasErrorByThingNumberMismatch = true;
                    }
                    else
                    {
                        HasErrorByThingNumberMismatch = false;
                    }
                }
            }
        }

        /// <summary>
        /// [수도미터번호] 툴팁
        /// </summary>
        public string? SuyMeterSerialNoToolTip
        {
            get { return _suyMeterSerialNoToolTip; }
            set { SetProperty(ref _suyMeterSerialNoToolTip, value); }
        }

        /// <summary>
        /// [통신테스트 수신 분석결과 DTO]
        /// </summary>
        public RemoteUnitCommTestResultByParseResultInfoDtoViewModel? RemoteUnitCommTestResultByParseResultInfo
        {
            get { return _remoteUnitCommTestResultByParseResultInfo; }
            set
            {
                // The fan-out runs only when a different instance is assigned. Assigning the same
                // reference again leaves every dependent property untouched.
                if (SetProperty(ref _remoteUnitCommTestResultByParseResultInfo, value))
                {
                    _ = _remoteUnitCommTestResultByParseResultInfo;

                    // Assigning null to this property sets the date, value and serial properties
                    // below to null, through the ?. chains.
                    MeteringDate = _remoteUnitCommTestResultByParseResultInfo?.ParseResult?.LastMeterDate;
                    ReceiveDate = _remoteUnitCommTestResultByParseResultInfo?.ParseResult?.RcvDate;
                    TestDate = _remoteUnitCommTestResultByParseResultInfo?.TestDate;
                    MeteringValue = _remoteUnitCommTestResultByParseResultInfo?.ParseResult?.LastMeterVlu;
                    TestMeterSerialNo = _remoteUnitCommTestResultByParseResultInfo?.ParseResult?.MeterSerialNo;

                    // InstallCompleteInfomationManagementInfo is dereferenced without ?., so it
                    // must be non-null before a test result is assigned, or this throws
                    // NullReferenceException. Reassigning the customer meter number makes its
                    // internal value and the mismatch flag recompute along with the new test
                    // result.
                    SuyMeterSerialNo = InstallCompleteInfomationManagementInfo.SuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber;

                    // Assigning the detail runs its switch, which sets the receive-failed and
                    // step-2 error flags. Assigning the list rebuilds the text shown for it.
                    RmUnitTestResultDetail = _remoteUnitCommTestResultByParseResultInfo?.RmUnitTestResultDetail;
                    RemoteUnitInstallCommTestResultInfoList = _remoteUnitCommTestResultByParseResultInfo?.RmUnitInstallCommTestResultList;

                    _ = _remoteUnitCommTestResultByParseResultInfo?.CommTestResultVerify; // 검증레벨 분석결과
                    _ = _remoteUnitCommTestResultByParseResultInfo?.CommTestResultRcv; // 검침레벨 분석결과
                    _ = _remoteUnitCommTestResultByParseResultInfo?.CommTestResultMeter; // 계량레벨 분석결과
                }
            }
        }

        /// <summary>
        /// 원격검침단말기 설치통신테스트 결과 목록
        /// </summary>
        public IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel>? RemoteUnitInstallCommTestResultInfoList
        {
            get { return _remoteUnitInstallCommTestResultInfoList; }
            set
            {
                if (SetProperty(ref _remoteUnitInstallCommTestResultInfoList, value))
                {
                    // A null or empty list clears the display text instead of printing an empty
                    // table.
                    if (_remoteUnitInstallCommTestResultInfoList != null && !_remoteUnitInstallCommTestResultInfoList.IsNullOrEmpty())
                    {
                        // Each item is projected to its name, value and hex text only. The rows
                        // are joined by AggregatedPrint with Environment.NewLine and the label
                        // "항목", so other fields of the item never reach the display.
                        RemoteUnitInstallCommTestResultInfoListDisplay = _remoteUnitInstallCommTestResultInfoList.Select(i => new { ItemName = i.ItemName, ItemValue = i.ItemValue, ItemHex = i.ItemHex }).AggregatedPrint(true, Environment.NewLine, 1, "항목");
                    }
                    else
                    {
                        // Keeps the display from showing text left over from a previous test when
                        // the new list is missing.
                        RemoteUnitInstallCommTestResultInfoListDisplay = null;
                    }
                }
            }
        }

        /// <summary>
        /// (표시용) 원격검침단말기 설치통신테스트 결과 목록 
        /// </summary>
        public string? RemoteUnitInstallCommTestResultInfoListDisplay
        {
            get { return _remoteUnitInstallCommTestResultInfoListDisplay; }
            set { SetProperty(ref _remoteUnitInstallCommTestResultInfoListDisplay, value); }
        }

        /// <summary>
        /// 원격검침단말기 설치통신테스트 결과 (상세내역)
        /// </summary>
        public RemoteUnitTestResultDetailInfoDtoViewModel? RmUnitTestResultDetail
        {
            get { return _rmUnitTestResultDetail; }
            set
            {
                if (SetProperty(ref _rmUnitTestResultDetail, value))
                {
                    // Both the error flags and the display text are recomputed only when a
                    // different detail object is assigned.
                    if (_rmUnitTestResultDetail != null)
                    {
                        // Reads the property rather than the field. The ! is justified by the null
                        // check just above.
                        RmUnitTestResult t = RmUnitTestResultDetail!.RmUnitTestResult;

                        // 설치/통신테스트 결과에 따른 예외값 파라매터
                        switch (t)
                        {
                            // Only 수신성공 clears both flags. The other cases each set one flag and
                            // leave the other as it was.
                            case RmUnitTestResult.수신성공:

                                HasErrorByCommTestReceiveFailed = false; // 통신성공의 경우 수신실패대신, 
                                HasErrorByEtcAsStep2 = false; // 기타사유(상세사유로 넘어가는) AS처리사유 불요의 경우
                                break;
                            // HasErrorByEtcAsStep2 is not touched here, so a value set by an
                            // earlier 기타오류 result stays set.
                            case RmUnitTestResult.수신실패:

                                HasErrorByCommTestReceiveFailed = true;
                                break;
                            // HasErrorByCommTestReceiveFailed is not touched here, so it keeps its
                            // previous value.
                            case RmUnitTestResult.기타오류:

                                HasErrorByEtcAsStep2 = true; // 기타사유(상세사유로 넘어가는) AS처리사유 불요
                                break;

                            // Matches the enum's zero value, which is not one of the three named
                            // cases above, and treats it like a receive failure.
                            case default(RmUnitTestResult):
                                HasErrorByCommTestReceiveFailed = true;
                                break;
                        }

                        string detailedResult;
                        // The result's display-attribute text always forms the first line. Summary
                        // and detail are each appended on their own line only when not blank.
                        var mainResult = t.GetDisplayAttributeInfo();
                        var summary = RmUnitTestResultDetail.SummaryMessage;
                        var detail = RmUnitTestResultDetail.DetailedMessage;

                        // Example: display text "A", summary "timeout" and a blank detail give
                        // "A\r\ntimeout". The detail adds nothing.
                        detailedResult = mainResult;
                        if (!string.IsNullOrWhiteSpace(summary)) detailedResult += "\r\n" + summary;
                        if (!string.IsNullOrWhiteSpace(detail)) detailedResult += "\r\n" + detail;

                        RmUnitTestResultDetailDisplay = detailedResult;
                    }
                    else
                    {
                        // A missing detail counts as a receive failure and clears the step-2 flag,
                        // matching the 수신성공 branch for that flag only.
                        HasErrorByCommTestReceiveFailed = true;
                        HasErrorByEtcAsStep2 = false;

                        RmUnitTestResultDetailDisplay = null;
                    }
                }
            }
        }

        /// <summary>
        /// (표시용) 원격검침단말기 설치통신테스트 결과 (상세내역) 
        /// </summary>
        public string? RmUnitTestResultDetailDisplay
        {
            get { return _rmUnitTestResultDetailDisplay; }
            set { SetProperty(ref _rmUnitTestResultDetailDisplay, value); }
        }

        /// <summary>
        /// 수신데이터 입력패널 상태
        /// </summary>
        public bool IsReceiveDataViewEnabled
        {
            get { return _isReceiveDataViewEnabled; }
            set { SetProperty(ref _isReceiveDataViewEnabled, value); }
        }

        /// <summary>
        /// 설치과정 3단계 - 설치완료단계
        /// </summary>
        public bool IsStep3Success
        {
            get { return _isStep3Success; }
            set
            {
                // SetProperty's result is ignored, so the error list is rebuilt and
                // RefreshSaveType is called even when the same value is assigned again.
                SetProperty(ref _isStep3Success, value);

                if (_isStep3Success == true)
                {
                    // A successful step gets an empty, non-null list, so consumers can enumerate
                    // it without a null check.
                    ErrorByStep3List = Enumerable.Empty<InstallCompletionInfoErrorType>();
                }
                else
                {
                    // The list is built from the current values of the two flags, which their
                    // setters have already stored before calling here. Example: a missing
                    // corrected longitude sets HasErrorByLonLat, and the list becomes [좌표정보오류].
                    var errEnumList = new List<InstallCompletionInfoErrorType>();
                    if (HasErrorByLonLat == true) { errEnumList.Add(InstallCompletionInfoErrorType.좌표정보오류); }
                    if (HasErrorByBorderCross == true) { errEnumList.Add(InstallCompletionInfoErrorType.주소_좌표의타지역설정); }

                    ErrorByStep3List = errEnumList;
                }

                // Each step-success setter calls RefreshSaveType with the same arguments, so the
                // save type is recomputed after any step 3, 4 or 5 change.
                RefreshSaveType(BuildStatus.NONE, null, null, MngType.NONE);
            }
        }

        /// <summary>
        /// (내부용) 설치완료단계 오류목록
        /// </summary>
        public IEnumerable<InstallCompletionInfoErrorType>? ErrorByStep3List
        {
            get { return _errorByStep3List; }
            set { SetProperty(ref _errorByStep3List, value); }
        }

        /// <summary>
        /// (내부용) 설치완료단계 수용가 위경도 오류
        /// </summary>
        public bool HasErrorByLonLatOri
        {
            get
            {
                // Zero or negative coordinates count as errors as well as missing ones. For
                // example, Lat = 0 and Lon = 127 return true.
                if (Lat != null && Lat > 0 && Lon != null && Lon > 0)
                {
                    // The getter computes the result on each read and stores it in the backing
                    // field. Lat and Lon raise change notifications so bindings read it again.
                    return _hasErrorByLonLatOri = false;
                }
                else
                {
                    return _hasErrorByLonLatOri = true;
                }
            }
        }

        /// <summary>
        /// (내부용) 설치완료단계 위경도 오류 여부 (최종보정)
        /// </summary>
        public bool HasErrorByLonLat
        {
            get { return _hasErrorByLonLat; }
            set
            {
                if (SetProperty(ref _hasErrorByLonLat, value))
                {
                    // Step 3 succeeds only when both its flags are clear. This runs only on an
                    // actual change, and HasErrorByBorderCross is read through its property, which
                    // is already up to date.
                    IsStep3Success = !_hasErrorByLonLat && !HasErrorByBorderCross;
                }
            }
        }

        /// <summary>
        /// (내부용) 설치완료단계 위경도 오류 여부 (경계선 체크)
        /// </summary>
        public bool HasErrorByBorderCross
        {
            get { return _hasErrorByBorderCross; }
            set
            {
                if (SetProperty(ref _hasErrorByBorderCross, value))
                {
                    // Mirror of the longitude/latitude check, so step 3 stays consistent whichever
                    // of the two flags changes last.
                    IsStep3Success = !_hasErrorByBorderCross && !HasErrorByLonLat;
                }
            }
        }

        /// <summary>
        /// (내부용) 설치완료단계 주소(전체, 지번 우선)
        /// </summary>
        public string? Address
        {
            get { return _address; }
            set { SetProperty(ref _address, value); }
        }

        /// <summary>
        /// (내부용) 설치완료단계 주소(전체, 지번 우선) 이전값
        /// </summary>
        public string? AddressByOld
        {
            get { return _addressByOld; }
            set { SetProperty(ref _addressByOld, value); }
        }

        /// <summary>
        /// (내부용) 설치완료단계 주소 위도
        /// </summary>
        public double? Lat
        {
            get { return _lat; }
            set
            {
                if (SetProperty(ref _lat, value))
                {
                    // HasErrorByLonLatOri has no setter, so changes to it must be announced by
                    // name from both coordinate setters.
                    OnPropertyChanged(nameof(HasErrorByLonLatOri));
                }
            }
        }

        /// <summary>
        /// (내부용) 설치완료단계 주소 경도
        /// </summary>
        public double? Lon
        {
            get { return _lon; }
            set
            {
                if (SetProperty(ref _lon, value))
                {
                    OnPropertyChanged(nameof(HasErrorByLonLatOri));
                }
            }
        }

        /// <summary>
        /// (내부용) 설치완료단계 주소((보정작업을 위한) 보정주소)
        /// </summary>
        public string? AddressByMod
        {
            get { return _addressByMod; }
            set { SetProperty(ref _addressByMod, value); }
        }

        /// <summary>
        /// (내부용) 설치완료단계 주소(보정작업을 위한) 보정주소 이전값)
        /// </summary>
        public string? AddressByModOld
        {
            get { return _addressByModOld; }
            set { SetProperty(ref _addressByModOld, value); }
        }

        /// <summary>
        /// (내부용) 설치완료단계 주소 (보정작업을 위한) 보정위도
        /// </summary>
        public double? LatByMod
        {
            get { return _latByMod; }
            set
            {
                if (SetProperty(ref _latByMod, value))
                {
                    // The corrected coordinates, not Lat and Lon, decide HasErrorByLonLat. Both
                    // must be non-null and greater than zero. Example: LatByMod = 37.5 with
                    // LonByMod still null sets the flag.
                    if (_latByMod != null && _latByMod > 0 && _lonByMod != null && _lonByMod > 0)
                    {
                        HasErrorByLonLat = false;
                    }
                    else
                    {
                        HasErrorByLonLat = true;
                    }
                }
            }
        }

        /// <summary>
        /// (내부용) 설치완료단계 주소 (보정작업을 위한) 보정경도
        /// </summary>
        public double? LonByMod
        {
            get { return _lonByMod; }
            set
            {
                if (SetProperty(ref _lonByMod, value))
                {
                    // Same rule as LatByMod, so the flag is right after either coordinate is
                    // corrected.
                    if (_latByMod != null && _latByMod > 0 && _lonByMod != null && _lonByMod > 0)
                    {
                        HasErrorByLonLat = false;
                    }
                    else
                    {
                        HasErrorByLonLat = true;
                    }
                }
            }
        }

        /// <summary>
        /// (내부용) 설치완료단계 주소&위경도 보정을 위한 지도뷰 ViewModel
        /// </summary>
        public QuarelixMapViewModel? MapVM
        {
            get { return _mapVM; }
            set { SetProperty(ref _mapVM, value); }
        }

        /// <summary>
        /// 설치과정 4단계 - 설치증빙단계
        /// </summary>
        public bool IsStep4Success
        {
            get { return _isStep4Success; }
            set
            {
                // As in step 3, the list rebuild and RefreshSaveType run on every assignment,
                // changed or not.
                SetProperty(ref _isStep4Success, value);

                if (_isStep4Success == true)
                {
                    ErrorByStep4List = Enumerable.Empty<InstallCompletionInfoErrorType>();
                }
                else
                {
                    var errEnumList = new List<InstallCompletionInfoErrorType>();
                    // A missing photo 1 always reports an error, labelled 증적사진미등록 when
                    // AsWorkPhotoRegister is true and 작업사진미등록 otherwise.
                    if (HasErrorByPhoto1 == true)
                    {
                        if (this.AsWorkPhotoRegister == true)
                        {
                            errEnumList.Add(InstallCompletionInfoErrorType.증적사진미등록);
                        }
                        else
                        {
                            errEnumList.Add(InstallCompletionInfoErrorType.작업사진미등록);
                        }
                    }
                    // Photos 2 to 5 add errors only when AsWorkPhotoRegister is true, and each
                    // adds the same 증적사진미등록 value. So missing photos 1 and 3 give that value twice
                    // in the list.
                    if (HasErrorByPhoto2 == true) { if (this.AsWorkPhotoRegister == true) { errEnumList.Add(InstallCompletionInfoErrorType.증적사진미등록); } }
                    if (HasErrorByPhoto3 == true) { if (this.AsWorkPhotoRegister == true) { errEnumList.Add(InstallCompletionInfoErrorType.증적사진미등록); } }
                    if (HasErrorByPhoto4 == true) { if (this.AsWorkPhotoRegister == true) { errEnumList.Add(InstallCompletionInfoErrorType.증적사진미등록); } }
                    if (HasErrorByPhoto5 == true) { if (this.AsWorkPhotoRegister == true) { errEnumList.Add(InstallCompletionInfoErrorType.증적사진미등록); } }

                    ErrorByStep4List = errEnumList;
                }

                // HasErrorByPhotoUpload is computed with no setter, so its change is announced
                // each time step 4 is re-evaluated.
                this.OnPropertyChanged(nameof(HasErrorByPhotoUpload));
                RefreshSaveType(BuildStatus.NONE, null, null, MngType.NONE);
            }
        }

        /// <summary>
        /// (내부용) 설치완료단계 오류목록
        /// </summary>
        public IEnumerable<InstallCompletionInfoErrorType>? ErrorByStep4List
        {
            get { return _errorByStep4List; }
            set { SetProperty(ref _errorByStep4List, value); }
        }

        /// <summary>
        /// (내부용) 원격검침단말기 사진 첨부 필수규정
        /// </summary>
        public bool HasErrorByPhotoUpload
        {
            // ORs all five photo flags whatever the value of AsWorkPhotoRegister, and caches the
            // result in the backing field.
            get => _hasErrorByPhotoUpload = this.HasErrorByPhoto1
                                         || this.HasErrorByPhoto2 
                                         || this.HasErrorByPhoto3 
                                         || this.HasErrorByPhoto4 
                                         || this.HasErrorByPhoto5;
        }

        #region [원격검침단말기 사진 첨부]

        /// <summary>
        /// (내부용) 원격검침단말기 사진1 첨부 필수규정 여부 (최종보정)
        /// </summary>
        public bool HasErrorByPhoto1
        {
            get { return _hasErrorByPhoto1; }
            set
            {
                if (SetProperty(ref _hasErrorByPhoto1, value))
                {
                    // The success rule depends on AsWorkPhotoRegister: when it is true, all five
                    // photo flags must be clear. Otherwise only photo 1 counts, so a missing photo
                    // 4 alone still leaves step 4 successful.
                    if (this.AsWorkPhotoRegister == true)
                    {
                        IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5;
                    }
                    else
                    {
                        IsStep4Success = !_hasErrorByPhoto1;
                    }
                }
            }
        }

        /// <summary>
        /// (내부용) 원격검침단말기 사진2 첨부 필수규정 여부 (최종보정)
        /// </summary>
        public bool HasErrorByPhoto2
        {
            get { return _hasErrorByPhoto2; }
            set
            {
                if (SetProperty(ref _hasErrorByPhoto2, value))
                {
                    if (this.AsWorkPhotoRegister == true)
                    {
                        IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5;
                    }
                    else
                    {
                        IsStep4Success = !_hasErrorByPhoto1;
                    }
                }
            }
        }

        /// <summary>
        /// (내부용) 원격검침단말기 사진3 첨부 필수규정 여부 (최종보정)
        /// </summary>
        public bool HasErrorByPhoto3
        {
            get { return _hasErrorByPhoto3; }
            set
            {
                if (SetProperty(ref _hasErrorByPhoto3, value))
                {
                    if (this.AsWorkPhotoRegister == true)
                    {
                        IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5;
                    }
                    else
                    {
                        IsStep4Success = !_hasErrorByPhoto1;
                    }
                }
            }
        }

        /// <summary>
        /// (내부용) 원격검침단말기 사진4 첨부 필수규정 여부 (최종보정)
        /// </summary>
        public bool HasErrorByPhoto4
        {
            get { return _hasErrorByPhoto4; }
            set
            {
                if (SetProperty(ref _hasErrorByPhoto4, value))
                {
                    if (this.AsWorkPhotoRegister == true)
                    {
                        IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5;
                    }
                    else
                    {
                        IsStep4Success = !_hasErrorByPhoto1;
                    }
                }
            }
        }

        /// <summary>
        /// (내부용) 원격검침단말기 사진5 첨부 필수규정 여부 (최종보정)
        /// </summary>
        public bool HasErrorByPhoto5
        {
            get { return _hasErrorByPhoto5; }
            set
            {
                if (SetProperty(ref _hasErrorByPhoto5, value))
                {
                    if (this.AsWorkPhotoRegister == true)
                    {
                        IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5;
                    }
                    else
                    {
                        IsStep4Success = !_hasErrorByPhoto1;
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// (UI용) 원격검침단말기 사진 타이틀
        /// </summary>
        public string? PhotoRegisterTitle
        {
            get { return _photoRegisterTitle; }
            set { SetProperty(ref _photoRegisterTitle, value); }
        }

        /// <summary>
        /// (UI용) AS사진 규정여부
        /// </summary>
        public bool AsWorkPhotoRegister
        {
            get { return _asWorkPhotoRegister; }
            // This setter only stores the value. Step 4 uses the new value only when a photo flag
            // next changes or IsStep4Success is assigned.
            set { SetProperty(ref _asWorkPhotoRegister, value); }
        }

        /// <summary>
        /// 현장사진 패널
        /// </summary>
        public FileItemsViewModel? AttatchedFilesVM
        {
            get { return _attatchedFilesVM; }
            set { SetProperty(ref _attatchedFilesVM, value); }
        }

        /// <summary>
        /// 설치과정 5단계 - 기타단계
        /// </summary>
        public bool IsStep5Success
        {
            get { return _isStep5Success; }
            set
            {
                // The list rebuild and RefreshSaveType run on every assignment, as in steps 3 and
                // 4.
                SetProperty(ref _isStep5Success, value);

                if (_isStep5Success == true)
                {
                    ErrorByStep5List = Enumerable.Empty<InstallCompletionInfoErrorType>();
                }
                else
                {
                    // One error type is added for each of the six flags that is set, in a fixed
                    // order, so two missing entries give a two-item list.
                    var errEnumList = new List<InstallCompletionInfoErrorType>();
                    if (HasErrorByAsFaultReason == true) { errEnumList.Add(InstallCompletionInfoErrorType.장애사유미등록); }
                    if (HasErrorByAbnormalItem == true) { errEnumList.Add(InstallCompletionInfoErrorType.특이사항미등록); }
                    if (HasErrorByAbnormalContent == true) { errEnumList.Add(InstallCompletionInfoErrorType.특이내용미등록); }
                    if (HasErrorByRmUnitRecallType == true) { errEnumList.Add(InstallCompletionInfoErrorType.단말기회수여부미등록); }
                    if (HasErrorByRmUnitRecallLocation == true) { errEnumList.Add(InstallCompletionInfoErrorType.단말기반납처미등록); }
                    if (HasErrorByRmUnitRecallLocationByManual == true) { errEnumList.Add(InstallCompletionInfoErrorType.단말기반납처미입력_직접입력); }

                    ErrorByStep5List = errEnumList;
                }

                RefreshSaveType(BuildStatus.NONE, null, null, MngType.NONE);
            }
        }

        /// <summary>
        /// (내부용) 설치완료단계 오류목록
        /// </summary>
        public IEnumerable<InstallCompletionInfoErrorType>? ErrorByStep5List
        {
            get { return _errorByStep5List; }
            set { SetProperty(ref _errorByStep5List, value); }
        }

        /// <summary>
        /// (내부용) A/S사유 오류(미선택)
        /// </summary>
        public bool HasErrorByAsFaultReason
        {
            get { return _hasErrorByAsFaultReason; }
            set
            {
                if (SetProperty(ref _hasErrorByAsFaultReason, value))
                {
                    // Step 5 succeeds only when all six flags are clear. Each of the six flag
                    // setters recomputes it, but only when its own value actually changes.
                    IsStep5Success = !_hasErrorByAsFaultReason && !_hasErrorByAbnormalItem && !_hasErrorByAbnormalContent && !_hasErrorByRmUnitRecallType && !_hasErrorByRmUnitRecallLocation && !_hasErrorByRmUnitRecallLocationByManual;
                }
            }
        }

        /// <summary>
        /// (내부용) 검침기 이상항목 오류(미선택)
        /// </summary>
        public bool HasErrorByAbnormalItem
        {
            get { return _hasErrorByAbnormalItem; }
            set
            {
                if (SetProperty(ref _hasErrorByAbnormalItem, value))
                {
                    IsStep5Success = !_hasErrorByAsFaultReason && !_hasErrorByAbnormalItem && !_hasErrorByAbnormalContent && !_hasErrorByRmUnitRecallType && !_hasErrorByRmUnitRecallLocation && !_hasErrorByRmUnitRecallLocationByManual;
                }
            }
        }

        /// <summary>
        /// (내부용) 검침기 이상내용 오류(미입력)
        /// </summary>
        public bool HasErrorByAbnormalContent
        {
            get { return _hasErrorByAbnormalContent; }
            set
            {
                if (SetProperty(ref _hasErrorByAbnormalContent, value))
                {
                    IsStep5Success = !_hasErrorByAsFaultReason && !_hasErrorByAbnormalItem && !_hasErrorByAbnormalContent && !_hasErrorByRmUnitRecallType && !_hasErrorByRmUnitRecallLocation && !_hasErrorByRmUnitRecallLocationByManual;
                }
            }
        }

        /// <summary>
        /// (내부용) 검침기 회수유형 오류(미선택)
        /// </summary>
        public bool HasErrorByRmUnitRecallType
        {
            get { return _hasErrorByRmUnitRecallType; }
            set
            {
                if (SetProperty(ref _hasErrorByRmUnitRecallType, value))
                {
                    IsStep5Success = !_hasErrorByAsFaultReason && !_hasErrorByAbnormalItem && !_hasErrorByAbnormalContent && !_hasErrorByRmUnitRecallType && !_hasErrorByRmUnitRecallLocation && !_hasErrorByRmUnitRecallLocationByManual;
                }
            }
        }

        /// <summary>
        /// (내부용) 검침기 회수위치 오류(미기재)
        /// </summary>
        public bool HasErrorByRmUnitRecallLocation
        {
            get { return _hasErrorByRmUnitRecallLocation; }
            set
            {
                if (SetProperty(ref _hasErrorByRmUnitRecallLocation, value))
                {
                    IsStep5Success = !_hasErrorByAsFaultReason && !_hasErrorByAbnormalItem && !_hasErrorByAbnormalContent && !_hasErrorByRmUnitRecallType && !_hasErrorByRmUnitRecallLocation && !_hasErrorByRmUnitRecallLocationByManual;
                }
            }
        }

        /// <summary>
        /// (내부용) 검침기 회수위치 오류(지도 선택점)
        /// </summary>
        public bool HasErrorByRmUnitRecallLocationByManual
        {
            get { return _hasErrorByRmUnitRecallLocationByManual; }
            set
            {
                if (SetProperty(ref _hasErrorByRmUnitRecallLocationByManual, value))
                {
                    IsStep5Success = !_hasErrorByAsFaultReason && !_hasErrorByAbnormalItem && !_hasErrorByAbnormalContent && !_hasErrorByRmUnitRecallType && !_hasErrorByRmUnitRecallLocation && !_hasErrorByRmUnitRecallLocationByManual;
                }
            }
        }

        /// <summary>
        /// AS 사유
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel>? AsFaultReasonList
        {
            get { return _asFaultReasonList; }
            set { SetProperty(ref _asFaultReasonList, value); }
        }

        /// <summary>
        /// 선택된 AS 사유
        /// </summary>
        public CommonCodeInfoDtoViewModel? AsFaultReasonSelected
        {
            get { return _asFaultReasonSelected; }
            set
            {
                if (SetProperty(ref _asFaultReasonSelected, value))
                {
                    // A reason is required only while IsAsFaultReasonNeeded is true. A null
                    // selection or a dummy placeholder entry then counts as missing.
                    if (IsAsFaultReasonNeeded)
                    {
                        if (_asFaultReasonSelected is null || _asFaultReasonSelected.IsDummy)
                        {
                            HasErrorByAsFaultReason = true;
                        }
                        else
                        {
                            HasErrorByAsFaultReason = false;
                        }
                    }
                    else
                    {
                        // When no reason is required, any selection, including null, clears the
                        // error.
                        HasErrorByAsFaultReason = false;
                    }
                }
            }
        }

        /// <summary>
        /// AS 사유에 따른 AS 처리여부
        /// </summary>
        public bool IsAsFaultReasonNeeded
        {
            get { return _isAsFaultReasonNeeded; }
            set
            {
                if (SetProperty(ref _isAsFaultReasonNeeded, value))
                {
                    // Same rule as AsFaultReasonSelected, rechecked here, so turning the
                    // requirement on with nothing selected raises the error at once, and turning
                    // it off clears it.
                    if (_isAsFaultReasonNeeded)
                    {
                        if (AsFaultReasonSelected is null || AsFaultReasonSelected.IsDummy)
                        {
                            HasErrorByAsFaultReason = true;
                        }
                        else
                        {
                            HasErrorByAsFaultReason = false;
                        }
                    }
                    else
                    {
                        HasErrorByAsFaultReason = false;
                    }
                }
            }
        }

        /// <summary>
        /// AS 처리내역
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel>? AsFaultHandleList
        {
            get { return _asFaultHandleList; }
            set { SetProperty(ref _asFaultHandleList, value); }
        }

        /// <summary>
        /// 선택된 AS 처리내역
        /// </summary>
        public CommonCodeInfoDtoViewModel? AsFaultHandleSelected
        {
            get { return _asFaultHandleSelected; }
            set { SetProperty(ref _asFaultHandleSelected, value); }
        }

        /// <summary>
        /// 검침기 이상항목
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel>? AbnormalItemList
        {
            get { return _abnormalItemList; }
            set { SetProperty(ref _abnormalItemList, value); }
        }
    }
}
