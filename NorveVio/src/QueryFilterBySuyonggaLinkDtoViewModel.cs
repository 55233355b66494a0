/*
 * Holds one filter row for the meter-customer link query. The constructor fixes the site, the
 * filter group and the period and keyword choices on offer. The two selection setters act on
 * StartDate, EndDate, Text and DayRangeMax, which are inherited from the base class. Choosing a
 * period rewrites StartDate relative to the current EndDate, and choosing a keyword type cleans
 * the Text already entered. Text typed after a type is chosen is not cleaned by this class.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

public class QueryFilterBySuyonggaLinkDtoViewModel : QueryFilterBaseDtoViewModel
{
    /// <summary>
    /// The row the link query looks up by its group (계량기수용가연결관리_수용가연결); the lists hold the
    /// periods and keyword types the setters below handle.
    /// </summary>
    public QueryFilterBySuyonggaLinkDtoViewModel(ServerCode customerSite, ViewModelBase parentViewModel = null) : base(parentViewModel: parentViewModel)
    {
        WhoAmI = "계량기 수용가연결 조회필터 DTO VM";
        CustomerSite = customerSite;
        QueryFilterGroup = QueryFilterGroupType.계량기수용가연결관리_수용가연결;
        MainVM = ViewModelMain.Instance;

        // NONE is first in both lists; selecting it widens the date range or clears Text.
        DatePeriodTypeList = [DatePeriodType.NONE, DatePeriodType.WEEK_1, DatePeriodType.MONTH_1, DatePeriodType.MONTH_3];
        KewordTypeList = [KeywordType.NONE, KeywordType.수용가번호, KeywordType.실수용가번호, KeywordType.고객번호, KeywordType.실고객번호, KeywordType.관리번호,
            KeywordType.고유번호, KeywordType.일련번호, KeywordType.수용가명, KeywordType.제조사, KeywordType.종류];
    }

    IEnumerable<DatePeriodType> _datePeriodTypeList;
    public IEnumerable<DatePeriodType> DatePeriodTypeList { get => _datePeriodTypeList; set => SetProperty(ref _datePeriodTypeList, value); }

    DatePeriodType _datePeriodTypeSelected;
    public DatePeriodType DatePeriodTypeSelected
    {
        get => _datePeriodTypeSelected;
        set
        {
            // Nothing is recomputed unless SetProperty returns true, so picking the same period
            // again leaves a hand-edited StartDate unchanged.
            if (SetProperty(ref _datePeriodTypeSelected, value))
            {
                if (_datePeriodTypeSelected == DatePeriodType.NONE)
                {
                    // NONE, and any value the switch does not name, fall back to the widest range:
                    // DayRangeMax days before EndDate.
                    StartDate = EndDate.AddDays(-DayRangeMax);
                    return;
                }

                switch (_datePeriodTypeSelected)
                {
                    case DatePeriodType.WEEK_1:
                        StartDate = EndDate.AddDays(-7);
                        break;
                    case DatePeriodType.MONTH_1:
                        // AddMonths clamps the day, so an EndDate on the 31st gives a StartDate on
                        // the last day of a shorter earlier month.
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
            if (SetProperty(ref _kewordTypeSelected, value))
            {
                if (_kewordTypeSelected == KeywordType.NONE)
                {
                    // Clearing Text drops the keyword search once no keyword type is chosen.
                    Text = null;
                    return;
                }

                // Only text present when the type changes is cleaned; empty or blank Text is
                // skipped.
                if (!string.IsNullOrWhiteSpace(Text))
                {
                    string hyph = "-";
                    string und = "_";

                    Text = Text?.Trim();
                    switch (_kewordTypeSelected)
                    {
                        case KeywordType.관리번호:
                        case KeywordType.고유번호:
                        case KeywordType.고객번호:
                        case KeywordType.수용가번호:
                        case KeywordType.실고객번호:
                        case KeywordType.실수용가번호:
                            // For the number types, Text goes through ExtractDigitsOnly and then
                            // loses every '_' and '-'.
                            Text = Text.ExtractDigitsOnly();
                            Text = Text.Replace(und, "").Replace(hyph, "");
                            break;
                        case KeywordType.일련번호:
                        case KeywordType.수용가명:
                        case KeywordType.제조사:
                            // These types keep other characters and lose only '_' and '-'; for
                            // example, ' AB-12_3 ' is trimmed to 'AB-12_3' and becomes 'AB123'.
                            Text = Text.Replace(und, "").Replace(hyph, "");
                            break;
                        case KeywordType.종류:
                            // 종류 text is only trimmed.
                            break;
                    }
                }
            }
        }
    }

    public ViewModelMain MainVM { get; init; }

    public override void InitiaizeVM([CallerMemberName] string caller = "") => base.InitiaizeVM(caller);
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") => base.LoadAsync(loadParam, caller);
}
