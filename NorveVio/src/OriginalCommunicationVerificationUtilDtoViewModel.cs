/*
 * Builds short Korean annotation strings that a screen shows beside each stage of a communication
 * test result. The text depends on the parsed result's carrier type and the meter reading outcome.
 * The parse result and the meter, receive and verify results are held as change-notifying
 * properties. The three note properties have no backing fields and are recomputed from ParseResult
 * and CommTestResultMeter each time they are read, so they reflect whatever values are set at that
 * moment. A null ParseResult, or a carrier type outside the five handled values, yields "---" for
 * every note.
 */
namespace NorveVio
{
    /// ####################################################################################################
    /// <summary>
    /// 시스템 통신관리 원본검증유틸 뷰모델
    /// </summary>
    /// ####################################################################################################
    public class OriginalCommunicationVerificationUtilDtoViewModel : FensaTia.ServiceBaseViewModel
    {
        #region ○ 생성자 - OriginalCommunicationVerificationUtilDtoViewModel(parent)
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public OriginalCommunicationVerificationUtilDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) :
            base(parentViewModel)
        {
            WhoAmI = "통신관리 통신원본검증유틸 DTO VM";

            // MainVM is init-only and takes the shared ViewModelMain.Instance, not anything
            // derived from parentViewModel. Besides this constructor, only an object initializer
            // can set it.
            MainVM = ViewModelMain.Instance;
        }

        /// <summary>
        /// 메인 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public LanvoRix.UserItemInfo UserInfo { get; set; }
        #endregion

        #region ○ 객체 변수 선언 - 상위 DTO 속성

        /// <summary>
        /// Source of IspType for all three note getters; leaving it null makes every note read
        /// "---".
        /// </summary>
        private PellaRen.ParseResult _parseResult;
        /// <summary>
        /// 파싱 결과
        /// </summary>
        public PellaRen.ParseResult ParseResult { get => _parseResult; set => SetProperty(ref _parseResult, value); }


        /// <summary>
        /// Stored for binding only here: none of the note getters read it, so changing it does not
        /// alter any note text.
        /// </summary>
        private LanvoRix.CommTestResultVerify _commTestResultVerify;
        /// <summary>
        /// 통신시험 결과 검증(파싱)
        /// 통신 시험의 데이터 검증 결과를 나타낸다 (의도된 결과와 실제 결과가 부합한지 여부)
        /// </summary>
        public LanvoRix.CommTestResultVerify CommTestResultVerify { get => _commTestResultVerify; set => SetProperty(ref _commTestResultVerify, value); }

        /// <summary>
        /// Explicitly initialized to 수신실패, so a fresh instance shows that member until a result is
        /// assigned, whichever member the enum uses as its default.
        /// </summary>
        private LanvoRix.CommTestResultRcv _commTestResultRcv = LanvoRix.CommTestResultRcv.수신실패;
        /// <summary>
        /// 통신시험 결과 수신
        /// 데이터 중계망 종류(원격단말기<->서버)에 의해 전달되는 메세지 결과를 나타낸다 (해석 되지 않은 결과)
        /// </summary>
        public LanvoRix.CommTestResultRcv CommTestResultRcv { get => _commTestResultRcv; set => SetProperty(ref _commTestResultRcv, value); }

        /// <summary>
        /// The only result value that CommTestResultAreaNote inspects. Until it is assigned it
        /// holds the enum's default member, which lands in the fallback branch unless that member
        /// is one of the three named outcomes.
        /// </summary>
        private LanvoRix.CommTestResultMeter _commTestResultMeter;
        /// <summary>
        /// 통신시험(데이터) 결과 계량기
        /// 계량기와 원격단말기 통신 결과를 나타낸다
        /// </summary>
        public LanvoRix.CommTestResultMeter CommTestResultMeter { get => _commTestResultMeter; set => SetProperty(ref _commTestResultMeter, value); }

        #region ● 비지니스 - 각 영역에 대한 설명

        /// <summary>
        /// 通信試験結果備考
        /// </summary>
        public string CommTestResultAreaNote
        {
            get
            {
                // Every path below overwrites this starting value, so the getter never returns an
                // empty string.
                string note = string.Empty;

                if (ParseResult == null)
                {
                    note = "---";
                    return note;
                }

                // For each of the five carrier types, 검침성공 and 검침실패 both yield the same
                // meter-to-terminal range label, while 검침여부_확인불가 and any other meter value yield
                // just ", ". The note names the link being described, not whether the reading
                // succeeded. Example: IspType SKT with 검침실패 gives "(계량기~원격단말기간), ".
                if (ParseResult.IspType == LanvoRix.IspType.LG_UPlus)
                {
                    // LG_UPlus is the one carrier whose label lacks the trailing 간; the other four
                    // branches use identical text.
                    if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침성공)
                    {
                        note = "(계량기~원격단말기), ";
                    }
                    else if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침실패)
                    {
                        note = "(계량기~원격단말기), ";
                    }
                    else if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침여부_확인불가)
                    {
                        note = ", ";
                    }
                    else
                    {
                        note = ", ";
                    }
                }
                else if (ParseResult.IspType == LanvoRix.IspType.SKT)
                {
                    if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침성공)
                    {
                        note = "(계량기~원격단말기간), ";
                    }
                    else if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침실패)
                    {
                        note = "(계량기~원격단말기간), ";
                    }
                    else if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침여부_확인불가)
                    {
                        note = ", ";
                    }
                    else
                    {
                        note = ", ";
                    }
                }
                else if (ParseResult.IspType == LanvoRix.IspType.KT)
                {
                    if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침성공)
                    {
                        note = "(계량기~원격단말기간), ";
                    }
                    else if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침실패)
                    {
                        note = "(계량기~원격단말기간), ";
                    }
                    else if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침여부_확인불가)
                    {
                        note = ", ";
                    }
                    else
                    {
                        note = ", ";
                    }
                }
                else if (ParseResult.IspType == LanvoRix.IspType.Company_Relay)
                {
                    if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침성공)
                    {
                        note = "(계량기~원격단말기간), ";
                    }
                    else if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침실패)
                    {
                        note = "(계량기~원격단말기간), ";
                    }
                    else if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침여부_확인불가)
                    {
                        note = ", ";
                    }
                    else
                    {
                        note = ", ";
                    }
                }
                else if (ParseResult.IspType == LanvoRix.IspType.Company_Direct)
                {
                    if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침성공)
                    {
                        note = "(계량기~원격단말기간), ";
                    }
                    else if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침실패)
                    {
                        note = "(계량기~원격단말기간), ";
                    }
                    else if (CommTestResultMeter == LanvoRix.CommTestResultMeter.검침여부_확인불가)
                    {
                        note = ", ";
                    }
                    else
                    {
                        note = ", ";
                    }
                }
                else
                {
                    // Any IspType value beyond the five handled here gets the same "---" as a
                    // missing parse result.
                    note = "---";
                }

                return note;
            }
        }


        /// <summary>
        /// 通信試験結果受信備考
        /// </summary>
        public string CommTestResultRcvAreaNote
        {
            get
            {
                string note = string.Empty;

                if (ParseResult == null)
                {
                    note = "---";
                    return note;
                }

                // Describes the path a message takes from the remote terminal, which depends only
                // on the carrier type. LG_UPlus ends at the carrier platform, SKT and KT pass
                // through it to the receive server, Company_Relay goes via the terminal vendor's
                // relay server, and Company_Direct goes straight to the receive server.
                if (ParseResult.IspType == LanvoRix.IspType.LG_UPlus)
                {
                    note = "(원격단말기~통신사 플랫폼), ";
                }
                else if (ParseResult.IspType == LanvoRix.IspType.SKT)
                {
                    note = "(원격단말기~통신사 플랫폼~수신서버), ";
                }
                else if (ParseResult.IspType == LanvoRix.IspType.KT)
                {
                    note = "(원격단말기~통신사 플랫폼~수신서버), ";
                }
                else if (ParseResult.IspType == LanvoRix.IspType.Company_Relay)
                {
                    note = "(원격단말기~단말기업체 중계서버~수신서버), ";
                }
                else if (ParseResult.IspType == LanvoRix.IspType.Company_Direct)
                {
                    note = "(원격단말기~수신서버), ";
                }
                else
                {
                    note = "---";
                }

                return note;
            }
        }

        /// <summary>
        /// 通信試験結果検証備考
        /// </summary>
        public string CommTestResultVerifyAreaNote
        {
            get
            {
                string note = string.Empty;

                if (ParseResult == null)
                {
                    note = "---";
                    return note;
                }

                // Every handled carrier type gets the identical "(데이터 파싱분석) " label with no
                // trailing comma, so the carrier only decides between this text and "---".
                if (ParseResult.IspType == LanvoRix.IspType.LG_UPlus)
                {
                    note = "(데이터 파싱분석) ";
                }
                else if (ParseResult.IspType == LanvoRix.IspType.SKT)
                {
                    note = "(데이터 파싱분석) ";
                }
                else if (ParseResult.IspType == LanvoRix.IspType.KT)
                {
                    note = "(데이터 파싱분석) ";
                }
                else if (ParseResult.IspType == LanvoRix.IspType.Company_Relay)
                {
                    note = "(데이터 파싱분석) ";
                }
                else if (ParseResult.IspType == LanvoRix.IspType.Company_Direct)
                {
                    note = "(데이터 파싱분석) ";
                }
                else
                {
                    note = "---";
                }

                return note;
            }
        }
        #endregion


        #endregion
    }
}
