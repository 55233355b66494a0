/*
 * Holds one filter row for the meter-customer link history query. It has the same period handling
 * as the link filter but a different keyword list. Choosing a period moves the inherited StartDate
 * back from the current EndDate by a week, by one or three months, or by DayRangeMax days for
 * NONE. Choosing a keyword type never rewrites Text, except that NONE clears it, so whatever was
 * typed is passed on as entered.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

public class QueryFilterBySuyonggaLinkHistoryDtoViewModel : QueryFilterBaseDtoViewModel
{
    /// <summary>
    /// The row the link-history query looks up by its group (계량기수용가연결관리_수용가연결이력); the
    /// keyword list holds the types that query maps to a search type.
    /// </summary>
    public QueryFilterBySuyonggaLinkHistoryDtoViewModel(ServerCode customerSite, ViewModelBase parentViewModel = null) : base(parentViewModel: parentViewModel)
    {
        WhoAmI = "계량기 수용가연결 이력 조회필터 DTO VM";
        CustomerSite = customerSite;
        QueryFilterGroup = QueryFilterGroupType.계량기수용가연결관리_수용가연결이력;
        MainVM = ViewModelMain.Instance;

        DatePeriodTypeList = [DatePeriodType.NONE, DatePeriodType.WEEK_1, DatePeriodType.MONTH_1, DatePeriodType.MONTH_3];
        // Unlike the link filter, this list offers 전화번호, 주소 and 도로명주소 and leaves out 실수용가번호,
        // 실고객번호, 제조사 and 종류.
        KewordTypeList = [KeywordType.NONE, KeywordType.수용가번호, KeywordType.고객번호, KeywordType.관리번호, KeywordType.고유번호, KeywordType.일련번호,
            KeywordType.전화번호, KeywordType.수용가명, KeywordType.주소, KeywordType.도로명주소];
    }

    IEnumerable<DatePeriodType> _datePeriodTypeList;
    public IEnumerable<DatePeriodType> DatePeriodTypeList { get => _datePeriodTypeList; set => SetProperty(ref _datePeriodTypeList, value); }

    DatePeriodType _datePeriodTypeSelected;
    public DatePeriodType DatePeriodTypeSelected
    {
        get => _datePeriodTypeSelected;
        set
        {
            // StartDate moves only when SetProperty returns true, and EndDate is read as it
            // stands, so a later change to EndDate does not reapply the chosen period.
            if (SetProperty(ref _datePeriodTypeSelected, value))
            {
                if (_datePeriodTypeSelected == DatePeriodType.NONE)
                {
                    StartDate = EndDate.AddDays(-DayRangeMax);
                    return;
                }

                switch (_datePeriodTypeSelected)
                {
                    case DatePeriodType.WEEK_1:
                        // WEEK_1 is exactly seven days and keeps the time of day, so an EndDate at
                        // noon gives a StartDate at noon seven days earlier.
                        StartDate = EndDate.AddDays(-7);
                        break;
                    case DatePeriodType.MONTH_1:
                        StartDate = EndDate.AddMonths(-1);
                        break;
                    case DatePeriodType.MONTH_3:
                        StartDate = EndDate.AddMonths(-3);
                        break;
                    default:
                        StartDate = EndDate.AddDays(-DayRangeMax);
                        break;
                }
            }
        }
    }

    IEnumerable<KeywordType> _kewordTypeList;
    public IEnumerable<KeywordType> KewordTypeList { get => _kewordTypeList; set => SetProperty(ref _kewordTypeList, value); }

    KeywordType _kewordTypeSelected;
    public KeywordType KewordTypeSelected
    {
        get => _kewordTypeSelected;
        set
        {
            // Selecting any type other than NONE changes nothing but the selection itself.
            if (SetProperty(ref _kewordTypeSelected, value)) 
            {
                if (_kewordTypeSelected == KeywordType.NONE) 
                {
                    Text = null;
                    return; 
                }                
            } 
        }
    }

    /// <summary>
    /// Holds ViewModelMain.Instance as read at construction.
    /// </summary>
    public ViewModelMain MainVM { get; init; }


    public override void InitiaizeVM([CallerMemberName] string caller = "") => base.InitiaizeVM(caller);
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);
}
