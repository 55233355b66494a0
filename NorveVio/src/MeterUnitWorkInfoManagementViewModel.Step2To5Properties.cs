using LanvoRix;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    /// <summary>
    /// 원격 계량기 작업 화면 ViewModel.
    /// </summary>
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        #region Step 2 - 자동통신테스트 관련
        //원격자동통신테스트 송신일시(지침일자)
        // _receiveDate: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public DateTime? ReceiveDate
        {
            get { return _receiveDate; }
            set
            {
                SetProperty(ref _receiveDate, value);
                // A missing receive or metering date clears the flag instead of raising it, so
                // absent data never shows as a receive-time error here.
                if (_receiveDate != null && _meteringDate != null)
                {
                    // The gap is receive time minus metering time, and it is an error only when it
                    // exceeds _receiveTimeErrorCriterion hours. Example: with a criterion of 2,
                    // metering at 10:00 and receive at 12:30 gives a 2.5 h gap, 0.5 h over, so the
                    // flag is set; exactly 12:00 is not an error.
                    TimeSpan? timeGap = _receiveDate - _meteringDate;
                    TimeSpan? timeGapError = timeGap - TimeSpan.FromHours(_receiveTimeErrorCriterion);
                    if (timeGapError > TimeSpan.Zero)
                        HasErrorByReceiveTime = true;
                    else
                        HasErrorByReceiveTime = false;
                }
                else
                    HasErrorByReceiveTime = false;
            }
        }

        //원격자동통신테스트 요청일시(최종지침일자)
        // _testDate: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public DateTime? TestDate
        {
            get { return _testDate; }
            set
            {
                SetProperty(ref _testDate, value);
                if (_testDate != null && _meteringDate != null)
                {
                    // The direction here is metering time minus request time, with a fixed one
                    // hour limit. Example: request at 09:00 and metering at 10:20 is 20 minutes
                    // over, so the flag is set; metering at or before 10:00 clears it.
                    TimeSpan? timeGap = _meteringDate - _testDate;
                    TimeSpan? timeGapError = timeGap - TimeSpan.FromHours(1);      //기준시간보다 더 갔으면 Error
                    if (timeGapError > TimeSpan.Zero)
                        HasErrorByMeteringResetTime = true;
                    else
                        HasErrorByMeteringResetTime = false;
                }
                else
                    HasErrorByMeteringResetTime = false;
            }
        }

        //원격자동통신테스트 최종지침값
        // _meteringValue: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public double? MeteringValue
        {
            get { return _meteringValue; }
            set
            {
                SetProperty(ref _meteringValue, value);
                // Only a null reading raises this error; a reading of zero still counts as
                // present.
                if (_meteringValue == null)
                    HasErrorByNoMeteringData = true;
                else
                    HasErrorByNoMeteringData = false;
            }
        }

        //원격자동통신테스트 계량기지수
        // _testMeterSerialNo: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string TestMeterSerialNo
        {
            get { return _testMeterSerialNo; }
            set
            {
                SetProperty(ref _testMeterSerialNo, value);
                // The serial is normalised with ExtractMeterUnitSerialNumber using the test-side
                // flag (true), and the mismatch check runs in the Internal setter, so the
                // normalised form is what gets compared.
                TestMeterSerialNoInternal = _testMeterSerialNo?.ExtractMeterUnitSerialNumber(CustomerSite, true);
            }
        }

        //원격자동통신테스트 계량기지수 (Output Display 용)
        // _testMeterSerialNoInternal: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string TestMeterSerialNoInternal
        {
            get { return _testMeterSerialNoInternal; }
            set
            {
                SetProperty(ref _testMeterSerialNoInternal, value);
                //계량기지수 null값이고 사용량이 null값일 경우
                if (string.IsNullOrWhiteSpace(_testMeterSerialNoInternal) && string.IsNullOrWhiteSpace(_meterSerialNumberAsNewInternal))
                    HasErrorByThingNumberMismatch = false;
                else if (_testMeterSerialNoInternal != _meterSerialNumberAsNewInternal)
                    HasErrorByThingNumberMismatch = true;
                else
                    HasErrorByThingNumberMismatch = false;
            }
        }

        //수용가검침정보 계량기지수
        // _suyMeterSerialNo: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string SuyMeterSerialNo
        {
            get { return _suyMeterSerialNo; }
            set
            {
                SetProperty(ref _suyMeterSerialNo, value);
                // The customer serial is normalised with the flag set to false. This setter does
                // not recompute the mismatch flag, which is only refreshed when the test serial
                // changes.
                SuyMeterSerialNoInternal = _suyMeterSerialNo?.ExtractMeterUnitSerialNumber(CustomerSite, false);
            }
        }

        //수용가검침정보 계량기지수 (Output Display 용)
        // _suyMeterSerialNoInternal: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string SuyMeterSerialNoInternal
        {
            get { return _suyMeterSerialNoInternal; }
            set
            {
                SetProperty(ref _suyMeterSerialNoInternal, value);
            }
        }

        //수용가검침정보 계량기지수 동적 툴팁을 위한 프로퍼티
        // _suyMeterSerialNoToolTip: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string SuyMeterSerialNoToolTip
        {
            get { return _suyMeterSerialNoToolTip; }
            set { SetProperty(ref _suyMeterSerialNoToolTip, value); }
        }

        //원격자동통신테스트 및 원격 계량기검침정보 Dto
        // _remoteUnitCommTestResultByParseResultInfo: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public RemoteUnitCommTestResultByParseResultInfoDtoViewModel RemoteUnitCommTestResultByParseResultInfo
        {
            get { return _remoteUnitCommTestResultByParseResultInfo; }
            set
            {
                // All derived flags and fields are recomputed only when a different result object
                // is assigned; setting the same reference again leaves them as they are.
                if (SetProperty(ref _remoteUnitCommTestResultByParseResultInfo, value))
                {
                    // MeterUnitWorkResultHistoryDetailInfo and its SuyonggaTotalInfo are
                    // dereferenced without a null check, so both must be set before a result is
                    // assigned here.
                    var meterModelInstallRstInfo = MeterUnitWorkResultHistoryDetailInfo.SuyonggaTotalInfo.MeterModelInstallRstInfo;

                    //통신테스트 결과값(실패/성공)
                    var commTestResultRcv = _remoteUnitCommTestResultByParseResultInfo?.CommTestResultRcv;
                    // A null result or a null CommTestResultRcv counts as a receive failure,
                    // because only an explicit Success clears the flag.
                    if (commTestResultRcv == CommTestResultRcv.수신성공) HasErrorByCommTestReceiveFailed = false;
                    else HasErrorByCommTestReceiveFailed = true;

                    //원격계량기 자동통신테스트 결과값 조회값이 정상계량수신일 경우
                    var commTestResultMeter = _remoteUnitCommTestResultByParseResultInfo?.CommTestResultMeter;
                    // Same rule for the meter result: anything other than Success, including null,
                    // sets the meter failure flag.
                    if (commTestResultMeter == CommTestResultMeter.검침성공) HasErrorByCommTestMeterFailed = false;
                    else HasErrorByCommTestMeterFailed = true;

                    // Assigned before the date, value and serial setters below so the raw buffer
                    // display is set on every change of the result, even when ParseResult is null
                    // and everything after it becomes null too.
                    RcvTotalData = _remoteUnitCommTestResultByParseResultInfo?.ParseResult?.ConStr;     //버퍼 setter는 무조건 실행시킴

                    //LastMeterDate or LastMeterVlu is Null, meterModelInstallRstInfo is Null
                    MeteringDate = _remoteUnitCommTestResultByParseResultInfo?.ParseResult?.LastMeterDate;      //지침일자
                    ReceiveDate = _remoteUnitCommTestResultByParseResultInfo?.ParseResult?.RcvDate;             //원격자동통신테스트 송신일시(지침일자)
                    TestDate = _remoteUnitCommTestResultByParseResultInfo?.TestDate;                            //원격자동통신테스트 요청일시(최종지침일자)
                    MeteringValue = _remoteUnitCommTestResultByParseResultInfo?.ParseResult?.LastMeterVlu;     //원격자동통신테스트 최종지침값
                    TestMeterSerialNo = _remoteUnitCommTestResultByParseResultInfo?.ParseResult?.MeterSerialNo;//원격자동통신테스트 계량기지수
                    SuyMeterSerialNo = MeterUnitWorkResultHistoryDetailInfo.SuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber;//수용가검침정보 계량기지수

                    #region 자동통신테스트 결과 디테일
                    RmUnitTestResultDetail = _remoteUnitCommTestResultByParseResultInfo?.RmUnitTestResultDetail;//원격 자동 통신테스트 디테일 결과
                    #endregion

                    //작업과정 이력 원격설치정보 리스트
                    RemoteUnitInstallCommTestResultInfoList = _remoteUnitCommTestResultByParseResultInfo?.RmUnitInstallCommTestResultList;
                }
            }
        }

        //원격설치정보 리스트
        // _remoteUnitInstallCommTestResultInfoList: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> RemoteUnitInstallCommTestResultInfoList
        {
            get { return _remoteUnitInstallCommTestResultInfoList; }
            set
            {
                if (SetProperty(ref _remoteUnitInstallCommTestResultInfoList, value))
                {
                    // The null test comes before IsNullOrEmpty. An empty list clears the display
                    // text instead of printing only a header.
                    if (_remoteUnitInstallCommTestResultInfoList != null && !_remoteUnitInstallCommTestResultInfoList.IsNullOrEmpty())
                    {
                        // The anonymous property names become the column headers of the printed
                        // table. The sort or key column is given by name as "항목", so renaming that
                        // property means changing the string too.
                        RemoteUnitInstallCommTestResultInfoListDisplay =
                            _remoteUnitInstallCommTestResultInfoList
                            .Select(i => new { 항목 = i.ItemName, ASCII = i.ItemValue, Hex = i.ItemHex })
                            .AggregatedPrint(true, Environment.NewLine, 1, "항목");
                    }
                    else
                        RemoteUnitInstallCommTestResultInfoListDisplay = null;
                }
            }
        }

        //원격설치결과정보 Display
        // _remoteUnitInstallCommTestResultInfoListDisplay: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string RemoteUnitInstallCommTestResultInfoListDisplay
        {
            get { return _remoteUnitInstallCommTestResultInfoListDisplay; }
            set { SetProperty(ref _remoteUnitInstallCommTestResultInfoListDisplay, value); }
        }

        //원격자동통신테스트 디테일 결과
        // _rmUnitTestResultDetail: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public RemoteUnitTestResultDetailInfoDtoViewModel RmUnitTestResultDetail
        {
            get { return _rmUnitTestResultDetail; }
            set
            {
                if (SetProperty(ref _rmUnitTestResultDetail, value))
                {
                    if (_rmUnitTestResultDetail != null)
                    {
                        // RmUnitTestResult is read through its display name attribute. The summary
                        // and detailed messages are each appended on a new CRLF line only when
                        // they are not blank, so with both blank the display is just the result
                        // name.
                        string rmUnitTestResultDetail = _rmUnitTestResultDetail.RmUnitTestResult.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                        string rmUnitTestResultDetailSummaryMsg = _rmUnitTestResultDetail.SummaryMessage;
                        string rmUnitTestResultDetailDetailedMsg = _rmUnitTestResultDetail.DetailedMessage;

                        string result = rmUnitTestResultDetail;
                        if (!string.IsNullOrWhiteSpace(rmUnitTestResultDetailSummaryMsg)) result += $"\r\n{rmUnitTestResultDetailSummaryMsg}";
                        if (!string.IsNullOrWhiteSpace(rmUnitTestResultDetailDetailedMsg)) result += $"\r\n{rmUnitTestResultDetailDetailedMsg}";

                        RmUnitTestResultDetailDisplay = result;
                    }
                    else
                        RmUnitTestResultDetailDisplay = null;
                }
            }
        }

        //원격자동통신테스트 디테일 결과
        // _rmUnitTestResultDetailDisplay: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string RmUnitTestResultDetailDisplay
        {
            get { return _rmUnitTestResultDetailDisplay; }
            set { SetProperty(ref _rmUnitTestResultDetailDisplay, value); }
        }

        #endregion

        #region Step 3 - 대검침환경 및 지급장비 관련
        //대검침환경 확인 Step 활성화 여부
        // _isStep3Enabled: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool IsStep3Enabled
        {
            get { return _isStep3Enabled; }
            set
            {
                SetProperty(ref _isStep3Enabled, value);

            }
        }

        //계량기 대검침환경 확인 성공 여부
        // _isStep3Success: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool IsStep3Success
        {
            get { return _isStep3Success; }
            set
            {
                SetProperty(ref _isStep3Success, value);
                // Step 3 rebuilds its error list on every assignment, even when the value is
                // unchanged. Photo status and the overall work result are refreshed afterwards, so
                // the list is already current when they read it.
                if (_isStep3Success)
                    ErrorByStep3List = Enumerable.Empty<MeterUnitWorkInfoErrorType>();
                else
                {
                    List<MeterUnitWorkInfoErrorType> errorByStep3List = new();
                    if (HasErrorByLonLat) errorByStep3List.Add(MeterUnitWorkInfoErrorType.좌표정보오류);
                    if (HasErrorByBorderCross) errorByStep3List.Add(MeterUnitWorkInfoErrorType.주소_좌표의타지역설정);
                    ErrorByStep3List = errorByStep3List;
                }

                RefreshWorkPhotoStatus();
                RefreshWorkResult();
            }
        }

        //Step 3 - 검침환경 및 지급장비 관련 Error 종류
        // _errorByStep3List: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public IEnumerable<MeterUnitWorkInfoErrorType> ErrorByStep3List
        {
            get { return _errorByStep3List; }
            set { SetProperty(ref _errorByStep3List, value); }
        }

        /// <summary>
        /// 원본 Lat, Lon 지점정보 유효성 여부
        /// 시연/테스트 시 모의 Lat, Lon은 검사하지 않음
        /// </summary>
        // _hasErrorByLonLatOri: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByLonLatOri
        {
            get
            {
                // The original coordinates are valid only when both are present and strictly
                // positive. Zero, negative or missing values count as errors. The getter
                // recomputes on each read, and the Lat and Lon setters raise the change
                // notification for it.
                if (Lat != null && Lat > 0d && Lon != null && Lon > 0d)
                    _hasErrorByLonLatOri = false;
                else
                    _hasErrorByLonLatOri = true;
                return _hasErrorByLonLatOri;
            }
        }

        //모의 및 원본 Lon, Lat 지점정보 유효성 여부
        // _hasErrorByLonLat: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByLonLat
        {
            get { return _hasErrorByLonLat; }
            set
            {
                // Step 3 success depends only on the mock coordinate flag and the border-cross
                // flag; the original-coordinate flag does not feed into it.
                if (SetProperty(ref _hasErrorByLonLat, value))
                    IsStep3Success = !_hasErrorByLonLat && !_hasErrorByBorderCross;
            }
        }

        //Unit LonLat과 Suyongga LonLat 교차 여부
        // _hasErrorByBorderCross: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByBorderCross
        {
            get { return _hasErrorByBorderCross; }
            set
            {
                if (SetProperty(ref _hasErrorByBorderCross, value))
                    IsStep3Success = !_hasErrorByBorderCross && !_hasErrorByLonLat;
            }
        }

        //원본 검침지점 주소
        // _address: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string Address
        {
            get { return _address; }
            set { SetProperty(ref _address, value); }
        }

        //원본 검침지점 구주소
        // _addressByOld: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string AddressByOld
        {
            get { return _addressByOld; }
            set { SetProperty(ref _addressByOld, value); }
        }

        //원본 위도지점
        // _lat: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public double? Lat
        {
            get { return _lat; }
            set
            {
                if (SetProperty(ref _lat, value))
                    OnPropertyChanged(nameof(HasErrorByLonLatOri));
            }
        }

        //원본 경도지점
        // _lon: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public double? Lon
        {
            get { return _lon; }
            set
            {
                if (SetProperty(ref _lon, value))
                    OnPropertyChanged(nameof(HasErrorByLonLatOri));
            }
        }

        //모의 검침지점 주소
        // _addressByMod: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string AddressByMod
        {
            get { return _addressByMod; }
            set { SetProperty(ref _addressByMod, value); }
        }

        //모의 검침지점 구주소
        // _addressByModOld: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string AddressByModOld
        {
            get { return _addressByModOld; }
            set { SetProperty(ref _addressByModOld, value); }
        }

        //모의 위도지점
        // _latByMod: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public double? LatByMod
        {
            get { return _latByMod; }
            set
            {
                if (SetProperty(ref _latByMod, value))
                {
                    // The same positive, non-null rule applied to the mock pair. It is checked
                    // from both setters, so whichever coordinate arrives second decides the final
                    // flag.
                    if (_latByMod != null && _latByMod > 0d && _lonByMod != null && _lonByMod > 0d)
                        HasErrorByLonLat = false;
                    else
                        HasErrorByLonLat = true;
                }
            }
        }

        //모의 경도지점
        // _lonByMod: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public double? LonByMod
        {
            get { return _lonByMod; }
            set
            {
                if (SetProperty(ref _lonByMod, value))
                {
                    if (_latByMod != null && _latByMod > 0d && _lonByMod != null && _lonByMod > 0d)
                        HasErrorByLonLat = false;
                    else
                        HasErrorByLonLat = true;
                }
            }
        }

        //전자지도 VM
        // _mapVM: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public QuarelixMapViewModel MapVM
        {
            get { return _mapVM; }
            set { SetProperty(ref _mapVM, value); }
        }
        #endregion

        #region Step 4 - 검침사진 촬영 관련
        //검침사진 촬영 성공 여부
        // _isStep4Success: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool IsStep4Success
        {
            get { return _isStep4Success; }
            set
            {
                SetProperty(ref _isStep4Success, value);
                if (_isStep4Success)
                    ErrorByStep4List = Enumerable.Empty<MeterUnitWorkInfoErrorType>();
                else
                {
                    List<MeterUnitWorkInfoErrorType> errorByStep4List = new();
                    // Without AsWorkPhotoRegister only photo 1 is checked, and it is reported as a
                    // change-cause error instead of a meter photo error. Photos 2 to 6 add errors
                    // only in photo-register mode.
                    if (HasErrorByPhoto1)
                        if (AsWorkPhotoRegister)
                            errorByStep4List.Add(MeterUnitWorkInfoErrorType.작업사진미등록_1);
                        else //변경원인 프로세스에 따른 차등 메시지
                            errorByStep4List.Add(MeterUnitWorkInfoErrorType.증적사진미등록);
                    if (HasErrorByPhoto2 && AsWorkPhotoRegister)
                        errorByStep4List.Add(MeterUnitWorkInfoErrorType.작업사진미등록_2);
                    if (HasErrorByPhoto3 && AsWorkPhotoRegister)
                        errorByStep4List.Add(MeterUnitWorkInfoErrorType.작업사진미등록_3);
                    if (HasErrorByPhoto4 && AsWorkPhotoRegister)
                        errorByStep4List.Add(MeterUnitWorkInfoErrorType.작업사진미등록_4);
                    if (HasErrorByPhoto5 && AsWorkPhotoRegister)
                        errorByStep4List.Add(MeterUnitWorkInfoErrorType.작업사진미등록_5);
                    // Photos 5 and 6 are listed whenever their flags are set, even in the
                    // close-reason mode where the photo setters leave them out of IsStep4Success.
                    // The list can therefore name them while the step is evaluated without them.
                    if (HasErrorByPhoto6 && AsWorkPhotoRegister)
                        errorByStep4List.Add(MeterUnitWorkInfoErrorType.작업사진미등록_6);

                    ErrorByStep4List = errorByStep4List;
                }

                // HasErrorByPhotoUpload is computed inside its getter and has no setter of its
                // own, so it is re-notified here after each photo change.
                OnPropertyChanged(nameof(HasErrorByPhotoUpload));
                RefreshWorkResult();
            }
        }
        //Step 4 - 검침 사진 촬영 관련 Error 종류
        // _errorByStep4List: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public IEnumerable<MeterUnitWorkInfoErrorType> ErrorByStep4List
        {
            get { return _errorByStep4List; }
            set
            {
                // Only an empty or null list clears the display text. A non-empty list leaves
                // ErrorByStep4ListDisplay for other code to fill.
                if (SetProperty(ref _errorByStep4List, value) && _errorByStep4List.IsNullOrEmpty())
                    ErrorByStep4ListDisplay = null;
            }
        }

        //Step 4 - Error Display
        // _errorByStep4ListDisplay: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string ErrorByStep4ListDisplay
        {
            get { return _errorByStep4ListDisplay; }
            set { SetProperty(ref _errorByStep4ListDisplay, value); }
        }

        //사진업로드 성공 or 실패
        // _hasErrorByPhotoUpload: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByPhotoUpload
        {
            get
            {
                _hasErrorByPhotoUpload = HasErrorByPhoto1 || HasErrorByPhoto2 || HasErrorByPhoto3 || HasErrorByPhoto4 || HasErrorByPhoto5 || HasErrorByPhoto6;
                return _hasErrorByPhotoUpload;
            }
        }

        //사진업로드 PhotoItem1 성공 or 실패
        // _hasErrorByPhoto1: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByPhoto1
        {
            get { return _hasErrorByPhoto1; }
            set
            {
                // Unlike the photo 2 to 6 setters, this one re-evaluates Step 4 even when the
                // value did not change, so reassigning photo 1 forces a refresh.
                SetProperty(ref _hasErrorByPhoto1, value);
                if (AsWorkPhotoRegister)
                    if (IsWorkReasonClose == true)
                        IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4;
                    else
                        IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5 && !_hasErrorByPhoto6;
                else
                    IsStep4Success = !_hasErrorByPhoto1;
            }
        }

        //사진업로드 PhotoItem2 성공 or 실패
        // _hasErrorByPhoto2: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByPhoto2
        {
            get { return _hasErrorByPhoto2; }
            set
            {
                if (SetProperty(ref _hasErrorByPhoto2, value))
                {
                    if (AsWorkPhotoRegister)
                        if (IsWorkReasonClose == true)
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4;
                        else
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5 && !_hasErrorByPhoto6;
                    else
                        IsStep4Success = !_hasErrorByPhoto1;
                }
            }
        }

        //사진업로드 PhotoItem3 성공 or 실패
        // _hasErrorByPhoto3: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByPhoto3
        {
            get { return _hasErrorByPhoto3; }
            set
            {
                if (SetProperty(ref _hasErrorByPhoto3, value))
                {
                    if (AsWorkPhotoRegister)
                        if (IsWorkReasonClose == true)
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4;
                        else
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5 && !_hasErrorByPhoto6;
                    else
                        IsStep4Success = !_hasErrorByPhoto1;
                }
            }
        }

        //사진업로드 PhotoItem4 성공 or 실패
        // _hasErrorByPhoto4: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByPhoto4
        {
            get { return _hasErrorByPhoto4; }
            set
            {
                if (SetProperty(ref _hasErrorByPhoto4, value))
                {
                    if (AsWorkPhotoRegister)
                        if (IsWorkReasonClose == true)
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4;
                        else
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5 && !_hasErrorByPhoto6;
                    else
                        IsStep4Success = !_hasErrorByPhoto1;
                }
            }
        }

        //사진업로드 PhotoItem5 성공 or 실패
        // _hasErrorByPhoto5: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByPhoto5
        {
            get { return _hasErrorByPhoto5; }
            set
            {
                if (SetProperty(ref _hasErrorByPhoto5, value))
                {
                    if (AsWorkPhotoRegister)
                        if (IsWorkReasonClose == true)
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4;
                        else
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5 && !_hasErrorByPhoto6;
                    else
                        IsStep4Success = !_hasErrorByPhoto1;
                }
            }
        }

        //사진업로드 PhotoItem6 성공 or 실패
        // _hasErrorByPhoto6: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByPhoto6
        {
            get { return _hasErrorByPhoto6; }
            set
            {
                if (SetProperty(ref _hasErrorByPhoto6, value))
                {
                    if (AsWorkPhotoRegister)
                        if (IsWorkReasonClose == true)
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4;
                        else
                            IsStep4Success = !_hasErrorByPhoto1 && !_hasErrorByPhoto2 && !_hasErrorByPhoto3 && !_hasErrorByPhoto4 && !_hasErrorByPhoto5 && !_hasErrorByPhoto6;
                    else
                        IsStep4Success = !_hasErrorByPhoto1;
                }
            }
        }

        //검침사진 촬영(AsDone만 아니면 +여부에 따라) 타이틀 표기가 달라짐.
        // _photoRegisterTitle: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public string PhotoRegisterTitle
        {
            get { return _photoRegisterTitle; }
            set { SetProperty(ref _photoRegisterTitle, value); }
        }

        // _asWorkPhotoRegister: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool AsWorkPhotoRegister
        {
            get { return _asWorkPhotoRegister; }
            set { SetProperty(ref _asWorkPhotoRegister, value); }
        }

        //AS 증빙을 위한 사진촬영 및 첨부파일 ViewModel
        // _attatchedFilesVM: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public FileItemsViewModel AttatchedFilesVM
        {
            get { return _attatchedFilesVM; }
            set { SetProperty(ref _attatchedFilesVM, value); }
        }

        #endregion

        #region Step 5 - AS완료품 회수 관련
        //AS완료품 회수 성공 여부
        // _isStep5Success: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool IsStep5Success
        {
            get { return _isStep5Success; }
            set
            {
                SetProperty(ref _isStep5Success, value);
                if (_isStep5Success)
                    ErrorByStep5List = Enumerable.Empty<MeterUnitWorkInfoErrorType>();
                else
                {
                    List<MeterUnitWorkInfoErrorType> errorByStep5List = new();
                    if (HasErrorByAsFaultReason) errorByStep5List.Add(MeterUnitWorkInfoErrorType.장애사유미등록);
                    if (HasErrorByAsFaultHandle) errorByStep5List.Add(MeterUnitWorkInfoErrorType.처리항목미등록);
                    if (HasErrorByAbnormalItem) errorByStep5List.Add(MeterUnitWorkInfoErrorType.특이사항미등록);
                    if (HasErrorByAbnormalContent) errorByStep5List.Add(MeterUnitWorkInfoErrorType.특이내용미등록);
                    ErrorByStep5List = errorByStep5List;
                }
            }
        }

        //Step 5 - AS완료품 회수 관련 Error 종류
        // _errorByStep5List: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public IEnumerable<MeterUnitWorkInfoErrorType> ErrorByStep5List
        {
            get { return _errorByStep5List; }
            set { SetProperty(ref _errorByStep5List, value); }
        }

        //AS결함원인 성공 or 실패
        // _hasErrorByAsFaultReason: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByAsFaultReason
        {
            get { return _hasErrorByAsFaultReason; }
            set
            {
                // Step 5 succeeds only when all four after-sales fields are free of errors. It is
                // re-evaluated only when a flag actually changes.
                if (SetProperty(ref _hasErrorByAsFaultReason, value))
                    IsStep5Success = !_hasErrorByAsFaultReason && !_hasErrorByAsFaultHandle && !_hasErrorByAbnormalItem && !_hasErrorByAbnormalContent;
            }
        }

        //AS결함처리 성공 or 실패
        // _hasErrorByAsFaultHandle: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByAsFaultHandle
        {
            get { return _hasErrorByAsFaultHandle; }
            set
            {
                if (SetProperty(ref _hasErrorByAsFaultHandle, value))
                    IsStep5Success = !_hasErrorByAsFaultReason && !_hasErrorByAsFaultHandle && !_hasErrorByAbnormalItem && !_hasErrorByAbnormalContent;
            }
        }

        //이상항목 성공 or 실패
        // _hasErrorByAbnormalItem: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByAbnormalItem
        {
            get { return _hasErrorByAbnormalItem; }
            set
            {
                if (SetProperty(ref _hasErrorByAbnormalItem, value))
                    IsStep5Success = !_hasErrorByAsFaultReason && !_hasErrorByAsFaultHandle && !_hasErrorByAbnormalItem && !_hasErrorByAbnormalContent;
            }
        }

        //이상내용 성공 or 실패
        // _hasErrorByAbnormalContent: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool HasErrorByAbnormalContent
        {
            get { return _hasErrorByAbnormalContent; }
            set
            {
                if (SetProperty(ref _hasErrorByAbnormalContent, value))
                    IsStep5Success = !_hasErrorByAsFaultReason && !_hasErrorByAsFaultHandle && !_hasErrorByAbnormalItem && !_hasErrorByAbnormalContent;
            }
        }

        //AS결함원인 리스트
        // _asFaultReasonList: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public IEnumerable<CommonCodeInfoDtoViewModel> AsFaultReasonList
        {
            get { return _asFaultReasonList; }
            set
            {
                SetProperty(ref _asFaultReasonList, value);
            }
        }

        //AS결함원인 Selected
        // _asFaultReasonSelected: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public CommonCodeInfoDtoViewModel AsFaultReasonSelected
        {
            get { return _asFaultReasonSelected; }
            set
            {
                if (SetProperty(ref _asFaultReasonSelected, value))
                {
                    // A null or dummy selection marks the fault reason as missing and clears
                    // NeedAsReRegister, then returns before the reason-code check.
                    if (_asFaultReasonSelected == null || _asFaultReasonSelected.IsDummy)
                    {
                        HasErrorByAsFaultReason = true;
                        NeedAsReRegister = false;
                        return;
                    }
                    else
                        HasErrorByAsFaultReason = false;   //Not Null인 경우 변경원인 선택 시

                    // Re-registration is needed only when the selected reason has no inner
                    // management code and the field result is Fail.
                    if (string.IsNullOrWhiteSpace(_asFaultReasonSelected.MstInnerMngCode) && IsWorkResultGood == MngRst.작업불가)
                        NeedAsReRegister = true; //사유코드가 없는 경우만 AS재등록
                    else
                        NeedAsReRegister = false; //사유코드가 있는 경우 or 현장=성공인 경우 AS재등록 필요없음
                }
            }
        }

        //AS결함원인 Enabled 여부
        // _isAsFaultReasonEnabled: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool IsAsFaultReasonEnabled
        {
            get { return _isAsFaultReasonEnabled; }
            set { SetProperty(ref _isAsFaultReasonEnabled, value); }
        }

        //변경원인검색을 통해 AS재등록 여부
        // _needAsReRegister: the copy built is in MeterUnitWorkInfoManagementViewModel.cs
        public bool NeedAsReRegister
        {
            get { return _needAsReRegister; }
            set
            {
                if (SetProperty(ref _needAsReRegister, value))
                {
                    // Any change of this flag clears the selected AS request type, so the user has
                    // to choose it again under the new re-register state.
                    AsTypeByCommonCodeSelected = null; // AS재등록 여부 변경 시 AS요청유형 초기화
                }
            }
        }
        #endregion
    }
}
