/*
 * Backs a view that lists received communication test data and explains the one selected item.
 * Assigning SelectedReveiceData copies its parse items and protocol name into
 * SelectedHistoryParseItemList and SelectedProtocol. It then raises change notifications for three
 * read-only note strings. Those notes have no backing fields: each read recomputes the text from
 * the selection's IspType and, for one of them, its CommTestResultMeter. They stay current on
 * screen only because the selection setter announces them.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using NorveVio;
using System.Net.Http;

namespace NorveVio
{
    // 원본 통신 분석 DTO VM
    public class OriginalCommunicationAnalysisDtoViewModel : ServiceBaseViewModel
    {
        #region 생성자

        // 생성자
        public OriginalCommunicationAnalysisDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신원본 분석 DTO VM";

            // Takes the shared main view model once, at construction. MainVM is init-only, so
            // after that only an object initializer can replace it.
            MainVM = ViewModelMain.Instance;
        }

        #endregion
        #region 속성

        public ViewModelMain MainVM { get; init; }        // 메인 VM

        public UserItemInfo UserInfo { get; set; }                    // 사용자 정보

        #region 통신 분석 테스트 탭 관련 속성

        // 통신 분석 테스트 리시브 데이터
        IEnumerable<CommunicationReceiveData> _commTestReceiveData = null;
        public IEnumerable<CommunicationReceiveData> CommTestReceiveData
        {
            get => _commTestReceiveData;
            // SetProperty stores the new sequence and notifies bound views of the change.
            set => SetProperty(ref _commTestReceiveData, value);
        }

        // 선택된 리시브 데이터
        CommunicationReceiveData _selectedReveiceData = null;
        public CommunicationReceiveData SelectedReveiceData
        {
            get => _selectedReveiceData;
            set
            {
                // The return value of SetProperty is ignored. The steps below therefore run on
                // every assignment, including one that repeats the current value.
                SetProperty(ref _selectedReveiceData, value);

                // 프로토콜 종류
                SelectedProtocol = string.Empty;

                // 파싱 항목 리스트
                if (_selectedReveiceData?.ParseResult is not null)
                {
                    SelectedHistoryParseItemList = _selectedReveiceData.ParseResult.ParseItemList;
                    // The protocol label is the enum value's display name attribute, read through
                    // GetDisplayAttributeInfo with the NAME kind.
                    SelectedProtocol = _selectedReveiceData.ParseResult.ProtocolType.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                }
                else
                {
                    // A null selection, or one whose ParseResult is null, gets a fresh empty list
                    // rather than null, so a bound list shows no rows.
                    SelectedHistoryParseItemList = new List<ParseItem>();
                    SelectedProtocol = string.Empty;
                }

                // 통신 분석 테스트 결과 영역 참고 문구 세팅
                OnPropertiesChanged(nameof(CommTestResultAreaNote));
                // The three notes are computed getters with no backing fields. Without these calls
                // and the one above, a bound view would keep showing the text for the previous
                // selection.
                OnPropertiesChanged(nameof(CommTestResultRcvAreaNote));
                OnPropertiesChanged(nameof(CommTestResultVerifyAreaNote));
            }
        }

        // 선택된 프로토콜
        string _selectedProtocol;
        public string SelectedProtocol
        {
            get => _selectedProtocol;
            // The selection setter first sets this to empty, then to the protocol's display name
            // when a parse result exists.
            set => SetProperty(ref _selectedProtocol, value);
        }

        // 선택된 파싱 항목 리스트
        List<ParseItem> _selectedHistoryParseItemList;
        public List<ParseItem> SelectedHistoryParseItemList
        {
            get => _selectedHistoryParseItemList;
            set => SetProperty(ref _selectedHistoryParseItemList, value);
        }

        // 통신 분석 테스트 결과 영역 참고 문구
        public string CommTestResultAreaNote
        {
            // Chooses text first by IspType, then by meter result. For each of the five known ISP
            // types, success and failure give the same range text. 검침여부_확인불가 gives "---, ", and
            // any other meter value gives ", ". SKT's range text lacks the trailing 간 that the
            // other four types carry.
            get
            {
                string result = string.Empty;

                if (SelectedReveiceData?.ParseResult?.IspType == IspType.SKT)
                {
                    if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침성공)
                    {
                        result = "(계량기~원격단말기), ";
                    }
                    else if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침실패)
                    {
                        result = "(계량기~원격단말기), ";
                    }
                    else if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침여부_확인불가)
                    {
                        result = "---, ";
                    }
                    else
                    {
                        result = ", ";
                    }
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.LG_UPlus)
                {
                    if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침성공)
                    {
                        result = "(계량기~원격단말기간), ";
                    }
                    else if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침실패)
                    {
                        result = "(계량기~원격단말기간), ";
                    }
                    else if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침여부_확인불가)
                    {
                        result = "---, ";
                    }
                    else
                    {
                        result = ", ";
                    }
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.KT)
                {
                    if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침성공)
                    {
                        result = "(계량기~원격단말기간), ";
                    }
                    else if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침실패)
                    {
                        // Example: a KT item whose CommTestResultMeter is 검침실패 fails the success
                        // test above and returns "(계량기~원격단말기간), " from this branch.
                        result = "(계량기~원격단말기간), ";
                    }
                    else if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침여부_확인불가)
                    {
                        result = "---, ";
                    }
                    else
                    {
                        result = ", ";
                    }
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.Company_Direct)
                {
                    if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침성공)
                    {
                        result = "(계량기~원격단말기간), ";
                    }
                    else if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침실패)
                    {
                        result = "(계량기~원격단말기간), ";
                    }
                    else if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침여부_확인불가)
                    {
                        result = "---, ";
                    }
                    else
                    {
                        result = ", ";
                    }
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.Company_Relay)
                {

                    if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침성공)
                    {
                        result = "(계량기~원격단말기간), ";
                    }
                    else if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침실패)
                    {
                        result = "(계량기~원격단말기간), ";
                    }
                    else if (SelectedReveiceData?.CommTestResultMeter == CommTestResultMeter.검침여부_확인불가)
                    {
                        result = "---, ";
                    }
                    else
                    {
                        result = ", ";
                    }
                }
                else
                {
                    // Reached when nothing is selected, when ParseResult is null, or when IspType
                    // is none of the five. A null IspType compares unequal to every enum value, so
                    // it lands here. This text, unlike the others, has no trailing comma.
                    result = "---";
                }

                return result;
            }
        }

        // 통신 분석 테스트 결과 영역(수신분석) 참고 문구
        public string CommTestResultRcvAreaNote
        {
            // Returns one fixed text per IspType and does not check the meter result. LG_UPlus and
            // KT share the same text.
            get
            {
                string result = string.Empty;

                if (SelectedReveiceData?.ParseResult?.IspType == IspType.SKT)
                {
                    result = "(원격단말기~통신사 플랫폼), ";
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.LG_UPlus)
                {
                    result = "(원격단말기~통신사 플랫폼~수신서버), ";
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.KT)
                {
                    result = "(원격단말기~통신사 플랫폼~수신서버), ";
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.Company_Direct)
                {
                    result = "(원격단말기~단말기업체 중계서버~수신서버), ";
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.Company_Relay)
                {

                    result = "(원격단말기~수신서버), ";
                }
                else
                {
                    // Same fallback as the area note: "---" with no trailing comma, for a missing
                    // selection, a missing parse result or an unlisted ISP type.
                    result = "---";
                }

                return result;
            }
        }

        // 통신 분석 테스트 결과 영역(검증 분석) 참고 문구
        public string CommTestResultVerifyAreaNote
        {
            // All five known ISP types return the same text, which ends in a space rather than the
            // ", " of the other two notes. Anything else returns "---".
            get
            {
                string result = string.Empty;

                if (SelectedReveiceData?.ParseResult?.IspType == IspType.SKT)
                {
                    result = "(데이터 파싱분석) ";
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.LG_UPlus)
                {
                    result = "(데이터 파싱분석) ";
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.KT)
                {
                    result = "(데이터 파싱분석) ";
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.Company_Direct)
                {
                    result = "(데이터 파싱분석) ";
                }
                else if (SelectedReveiceData?.ParseResult?.IspType == IspType.Company_Relay)
                {

                    result = "(데이터 파싱분석) ";
                }
                else
                {
                    result = "---";
                }

                return result;
            }
        }

        #endregion

        #endregion
    }
}
