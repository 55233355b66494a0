using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia;
using NorveVio;
using FensaTia.Localization;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 정보조회 필터 DTO ViewModel
    /// 필터 구성요소 : 
    ///     0. 원격단말기 식별번호(ID)
    ///     1. 원격단말기 형식(MST로부터)
    ///     2. 유효기간
    ///     3. 원격단말기 제조사
    ///     4. 교체시기
    /// </summary>
    ///

    public class QueryFilterByRemoteUnitDtoViewModel : QueryFilterBaseDtoViewModel
    {

        #region 생성자
        /// <summary>
        /// 생성자 
        /// </summary>
        /// <param name="parentViewModel"></param>
        public QueryFilterByRemoteUnitDtoViewModel(ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            this.WhoAmI = "원격단말기 정보 조회필터 DTO  VM";
            this.QueryFilterGroup = QueryFilterGroupType.원격단말기;

            DateTime today = DateTime.Now.StartOfDay();

            // Day span is capped at 365 here, unlike the meter filter's unlimited span.
            this.DayRangeMax = 365; // 최대 기간 제한을 변경. 

            // 필터에 보여줄 부분
            this.SelectableDayRangeMaxOrg = this.SelectableDayRangeMax = 93; // 최대 설치일 기간을 보여주는 부분 변경
            // Installation range can go back only 93 days: built on 2025-03-10 the earliest pick
            // is 2024-12-07, and the default selection is the last 7 days.
            this.DateTimeRangeStart =  today.AddDays(-SelectableDayRangeMaxOrg);
            this.DateTimeRangeEnd = today.EndOfDay(); 
            this.StartDate = today.AddDays(-7);
            this.EndDate = today.EndOfDay();
            this.DateTitle = "설치기간";

            // 31 * 12 = 372 days caps the second range, which itself runs from the Unix epoch to
            // ten years ahead.
            this.SelectableDayRangeMax2Org = this.SelectableDayRangeMax2 = 31* 12;
            this.DateTimeRangeStart2 = DateTime.UnixEpoch;
            this.DateTimeRangeEnd2 = today.AddYears(10).EndOfDay();
            this.InitDateTime2Start = today.AddMonths(-1);
            this.InitDateTime2End = today.EndOfDay();
            this.UseDateDefualtStartDate2 = this.InitDateTime2Start;
            this.UseDateDefualtEndDate2 = this.InitDateTime2End;
            this.StartDate2 = this.InitDateTime2Start;
            this.EndDate2 = this.InitDateTime2End;
            this.Date2Title = "하자만료일";

            
            // 사용을 하지 않는 상태에서의 기본값??
            this.UseDateDefualtStartDate1 = this.StartDate;
            this.UseDateDefualtEndDate1 = this.EndDate;            
            this.UseDateDefualtStartDate2 = this.StartDate2;
            this.UseDateDefualtEndDate2 = this.EndDate2;
            this.UseDateDefualtStartDate3 = this.StartDate3;
            // Range 3 is never set in this constructor, so its defaults take whatever StartDate3
            // holds from the base; both ends use the start.
            this.UseDateDefualtEndDate3 = this.StartDate3;

            // UseDate3 is left as the base sets it.
            this.UseDate = false;
            this.UseDate2 = false;
            
        }
        #endregion 생성자 끝

        #region 페이지 로딩 override

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller); // 오버라이드 함수 호출
            
        }
        /// <summary>
        /// ViewModel 시작 (필터VM로딩은 상위인 QueryIFilterVM에서 맡으면 됨)
        /// </summary>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion 페이지 로딩 override
    }
} // end of namespace NorveVio
