/*
 * Holds one abnormal-usage detection criterion for the settings screen, and prepares it for
 * sending to the server. Setting AbnormalUsedType fills in that type's title, labels, units,
 * option lists, numeric ranges and defaults. It takes the stored values from ItemVlu1, ItemVlu2
 * and ItemVlu3, so those should be set before the type, or the defaults win. ItemVlu2 to ItemVlu4
 * feed the display strings Item2, Item3 and Item4 and the correction summary in ActionContent. The
 * popup commands edit copies in Item3ForEdit and Item4ForEdit, then commit or discard them. The
 * extension class copies the raw ItemVlu values and audit fields into two server DTO view models.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using System.Windows.Input;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using FensaTia;
using DorleZo;
using LanvoRix;

namespace NorveVio
{
    /**********************************************************************************************************************/
    // 
    // AbnormalUsageCriteriaItemDtoViewModel ViewModel 클래스
    // 
    /**********************************************************************************************************************/
    public class AbnormalUsageCriteriaItemDtoViewModel : ServiceBaseViewModel
    {
        /**********************************************************************************************************************/
        // 생성자
        /**********************************************************************************************************************/
        public AbnormalUsageCriteriaItemDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "이상사용량 감지기준 항목 DTO VM";
        }

        /**********************************************************************************************************************/
        // 속성
        /**********************************************************************************************************************/
        /******************************************************************************/
        // 이상 사용량 유형
        // [주의!] 직접 접근하지 말고 반드시 이 속성을 통할 것
        /******************************************************************************/
        private AbnormalUsedType _abnormalUsedType = (AbnormalUsedType)(-1);
        /// <summary>
        /// Starts at (AbnormalUsedType)(-1), so the first assignment of any real type counts as a
        /// change and runs the per-type setup. Assigning the same type again does nothing, because
        /// SetProperty reports no change.
        /// </summary>
        public AbnormalUsedType AbnormalUsedType
        {
            get => this._abnormalUsedType;
            set 
            {
                // All the setup below runs only when the type actually changes. It reads ItemVlu1,
                // ItemVlu2 and ItemVlu3 as they are at that moment; values set later do not flow
                // back into Item1.
                if (SetProperty(ref this._abnormalUsedType, value))
                {
                    // The three display strings come from the enum value's display attribute. The
                    // call with no argument is the one that fills Group.
                    this.Group = this._abnormalUsedType.GetDisplayAttributeInfo();
                    this.Name  = this._abnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                    // With Group "A" and Name "B", Title becomes "[A] B". With a blank Group it is
                    // just "B".
                    this.Title = string.IsNullOrWhiteSpace(this.Group) ? this.Name : $"[{this.Group}] {this.Name}";
                    this.Desc  = this._abnormalUsedType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);
                    // Each case fills only the fields its criterion uses. Fields a case does not
                    // touch keep whatever value they had before, such as the class defaults or the
                    // settings from a previous type.
                    switch (this._abnormalUsedType)
                    {
                        // 7일 연속 0 m3/h ~ 999.99 m3/h 미사용
                        // 일정 연속 기간
                        case AbnormalUsedType.CONTINUE:
                            this.Label1       = "연속";
                            this.Item1Unit    = "일";
                            // Offers whole numbers 1 to 7, stored as doubles to match Item1.
                            this.Item1List    = Enumerable.Range(1, 7).Select(i => System.Convert.ToDouble(i)).ToList();
                            // Takes the stored ItemVlu1 when present, otherwise 1.
                            this.Item1        = this.ItemVlu1.HasValue ? this.ItemVlu1.Value : 1;                       // 디폴트 1일
                            this.Label2       = "기준 사용량";
                            this.Item2Unit    = "m³/h 초과";
                            this.Item2Min     = 0;
                            this.Item2Max     = 999.99;
                            this.Item2Step    = 0.01;
                            this.Item2Format  = "N2";
                            // Fills ItemVlu2 only when it is missing. Its setter then turns 0 into
                            // Item2 "0" and, being non-null, keeps the Label2 set just above.
                            if (!this.ItemVlu2.HasValue) this.ItemVlu2 = 0;
                            this.Label3       = "대수요가 감지옵션";
                            this.Item3Unit    = "일";
                            // Only this case sets Item3List. The other types leave it as it was.
                            this.Item3List    = new List<double>() { 15, 30, 45, 60, 90 };
                            // Only this case moves Item4Min to 1 and Item4Max to 9.9. For the
                            // other types Item4Min keeps its default of 0, which is then the
                            // fallback in the popup commands.
                            this.Item4Unit    = "배";
                            this.Item4Min     = 1;
                            this.Item4Max     = 9.9;
                            this.Item4Step    = 0.1;
                            this.Item4Format  = "N1";
                            break;
                        // 12주 연속 0 m3/h ~ 9.99 m3/h 미사용
                        // Weeks consecutive periods
                        case AbnormalUsedType.ZERO_USE:
                            this.Label1       = "연속";
                            this.Item1Unit    = "주";
                            // Offers weeks 1 to 12, with a default of 1 when ItemVlu1 is empty.
                            this.Item1List    = Enumerable.Range(1, 12).Select(i => System.Convert.ToDouble(i)).ToList();
                            this.Item1        = this.ItemVlu1.HasValue ? this.ItemVlu1.Value : 1;                       // 디폴트 1주
                            this.Label2       = "기준 사용량";
                            this.Item2Unit    = "m³/h 이하";
                            this.Item2Min     = 0;
                            this.Item2Max     = 9.99;
                            this.Item2Step    = 0.01;
                            this.Item2Format  = "N2";
                            if (!this.ItemVlu2.HasValue) this.ItemVlu2 = 0;
                            break;
                        // 12시간 연속 0 m3/h ~ 99.99 m3/h 누수(2h 후 12h 감시)
                        // x시간 연속 - 2시간 간격
                        case AbnormalUsedType.ZERO_GUMCHIM:
                            this.Label1       = "연속";
                            this.Item1Unit    = "시간";
                            // Range(6, 19) yields 6 to 24, and the even filter leaves 6, 8, …, 24,
                            // which is ten options.
                            this.Item1List    = Enumerable.Range(6, 19).Where(i => i % 2 == 0).Select(i => System.Convert.ToDouble(i)).ToList();
                            // This hour-based case reads its default from ItemVlu3, not ItemVlu1,
                            // and uses 12 when it is empty.
                            this.Item1        = this.ItemVlu3.HasValue ? this.ItemVlu3.Value : 12;                      // 디폴트 12시간
                            break;
                        // 12시간 연속 0 m3/h ~ 999.99 m3/h 검침이상(2h 후 12h 감시)
                        case AbnormalUsedType.REFLUX:
                            this.Label1       = "연속";
                            this.Item1Unit    = "시간";
                            this.Item1List    = Enumerable.Range(6, 19).Where(i => i % 2 == 0).Select(i => System.Convert.ToDouble(i)).ToList();
                            this.Item1        = this.ItemVlu3.HasValue ? this.ItemVlu3.Value : 12;                      // 디폴트 12시간
                            break;
                        // 6시간 연속 0 m3/h ~ 999 m3/h 유량이상(0h 후 6h 감시)
                        case AbnormalUsedType.FIX_GUMCHIM:
                            this.Label1       = "연속";
                            this.Item1Unit    = "시간";
                            // Range(1, 24) yields 1 to 24, and the even filter leaves 2, 4, …, 24,
                            // with a default of 6.
                            this.Item1List    = Enumerable.Range(1, 24).Where(i => i % 2 == 0).Select(i => System.Convert.ToDouble(i)).ToList();
                            this.Item1        = this.ItemVlu3.HasValue ? this.ItemVlu3.Value : 6;                       // 디폴트 6시간
                            break;
                        // 12시간 연속 0 m3/h ~ 999 m3/h 밸브이상(2h 후 12h 감시)
                        case AbnormalUsedType.FIX_USE:
                            this.Label1       = "연속";
                            this.Item1Unit    = "시간";
                            this.Item1List    = Enumerable.Range(6, 19).Where(i => i % 2 == 0).Select(i => System.Convert.ToDouble(i)).ToList();
                            this.Item1        = this.ItemVlu3.HasValue ? this.ItemVlu3.Value : 12;                      // 디폴트 12시간
                            break;
                        // 3개월 연속 30% 과다
                        // 최근 기간
                        case AbnormalUsedType.RECENT_MONTH_OVER:
                            this.Label1       = "최근";
                            this.Item1Unit    = "개월";
                            // Offers months 1 to 6, and ItemVlu2 defaults to 30 just below.
                            this.Item1List    = Enumerable.Range(1, 6).Select(i => System.Convert.ToDouble(i)).ToList();
                            this.Item1        = this.ItemVlu1.HasValue ? this.ItemVlu1.Value : 3;                       // 디폴트 3개월
                            this.Label2       = "과다기준";
                            this.Item2Unit    = "% 초과";
                            this.Item2Min     = 0;
                            this.Item2Max     = 99;
                            this.Item2Step    = 1;
                            this.Item2Format  = "N0";
                            if (!this.ItemVlu2.HasValue) this.ItemVlu2 = 30;                                            // 디폴트 30%
                            break;
                        // 3년 연속 30% 과다
                        // 최근 기간
                        case AbnormalUsedType.SAME_MONTH_OVER:
                            this.Label1       = "최근";
                            this.Item1Unit    = "년";
                            // Range(2, 4) yields 2, 3, 4 and 5, so the default of 3 years falls
                            // inside the list.
                            this.Item1List    = Enumerable.Range(2, 4).Select(i => System.Convert.ToDouble(i)).ToList();
                            this.Item1        = this.ItemVlu1.HasValue ? this.ItemVlu1.Value : 3;                       // 디폴트 3년
                            this.Label2       = "과다기준";
                            this.Item2Unit    = "% 초과";
                            this.Item2Min     = 0;
                            this.Item2Max     = 99;
                            this.Item2Step    = 1;
                            this.Item2Format  = "N0";
                            if (!this.ItemVlu2.HasValue) this.ItemVlu2 = 30;                                           // 디폴트 30%
                            break;
                        // 3일 연속 ±20% 이내 감소 가능성
                        // 일정 연속 기간
                        case AbnormalUsedType.DA_PATTERN_OVER:
                            this.Label1       = "연속";
                            this.Item1Unit    = "일";
                            // Range(1, 12) filtered on multiples of 3 leaves 3, 6, 9 and 12. Item1
                            // comes from ItemVlu3, with a default of 3.
                            this.Item1List    = Enumerable.Range(1, 12).Where(i => i % 3 == 0).Select(i => System.Convert.ToDouble(i)).ToList();
                            // Takes the stored ItemVlu3 when present, otherwise 3.
                            this.Item1        = this.ItemVlu3.HasValue ? this.ItemVlu3.Value : 3;                       // 디폴트 3일
                            this.Label2       = "유효 범위 +/-";
                            this.Item2Unit    = "% 초과";
                            this.Item2Min     = 10;
                            this.Item2Max     = 100;
                            this.Item2Step    = 1;
                            this.Item2Format  = "N0";
                            if (!this.ItemVlu2.HasValue) this.ItemVlu2 = 20;                                            // 디폴트 ±20%
                            break;
                        // 6개월 연속 ±20% 이내 감소
                        // 일정 연속 기간
                        case AbnormalUsedType.HO_PATTERN_OVER:
                            this.Label1       = "연속";
                            this.Item1Unit    = "시간";
                            // Range(6, 31) yields 6 to 36, and the multiples of 6 are 6, 12, 18,
                            // 24, 30 and 36, with a default of 12 from ItemVlu3.
                            this.Item1List    = Enumerable.Range(6, 31).Where(i => i % 6 == 0).Select(i => System.Convert.ToDouble(i)).ToList();
                            this.Item1        = this.ItemVlu3.HasValue ? this.ItemVlu3.Value : 12;                      // 디폴트 12시간
                            this.Label2       = "유효 범위 +/-";
                            this.Item2Unit    = "% 초과";
                            this.Item2Min     = 10;
                            this.Item2Max     = 100;
                            this.Item2Step    = 1;
                            this.Item2Format  = "N0";
                            if (!this.ItemVlu2.HasValue) this.ItemVlu2 = 20;                                            // 디폴트 ±20%
                            break;
                        // 7일 연속 ±10% 이내 감소 가능성
                        // 일정 연속 기간
                        case AbnormalUsedType.DISCORD_MAIN_PRIV:
                            this.Label1       = "연속";
                            this.Item1Unit    = "일";
                            // Offers days 1 to 14, with a default of 7 from ItemVlu1, and a ±10
                            // default for ItemVlu2 below.
                            this.Item1List    = Enumerable.Range(1, 14).Select(i => System.Convert.ToDouble(i)).ToList();
                            this.Item1        = this.ItemVlu1.HasValue ? this.ItemVlu1.Value : 7;                       // 디폴트 7일 
                            this.Label2       = "유효 범위 +/-";
                            this.Item2Unit    = "% 초과";
                            this.Item2Min     = 0; 
                            this.Item2Max     = 99;
                            this.Item2Step    = 1;
                            this.Item2Format  = "N0";
                            if (!this.ItemVlu2.HasValue) this.ItemVlu2 = 10;                                           // 디폴트 ±10%
                            break;
                        // 전계량기 9시~18시 순시유량 상한치 낮은 구경 기준 이상 발생
                        // 기간 내 발생
                        case AbnormalUsedType.OVER_USE_DAY:
                            this.Label1       = "기간 내 발생";
                            this.Item1Unit    = "일";
                            // Only this case and OVER_USE_HOUR set Item1Desc. No case clears it,
                            // so it carries over if the type later changes.
                            this.Item1Desc    = "(구경별 환경 설정 기준)";
                            this.Item1List    = Enumerable.Range(1, 14).Select(i => System.Convert.ToDouble(i)).ToList();
                            this.Item1        = this.ItemVlu1.HasValue ? this.ItemVlu1.Value : 7;                       // 디폴트 7일  
                            break;
                        // 기간 내 발생
                        case AbnormalUsedType.OVER_USE_HOUR:
                            this.Label1       = "기간 내 발생";
                            this.Item1Unit    = "일";
                            this.Item1Desc    = "(구경별 환경 설정 기준)";
                            // Offers days 1 to 7, with a default of 3 from ItemVlu1.
                            this.Item1List    = Enumerable.Range(1, 7).Select(i => System.Convert.ToDouble(i)).ToList();
                            this.Item1        = this.ItemVlu1.HasValue ? this.ItemVlu1.Value : 3;                       // 디폴트 3일
                            break;
                        // Any other type gets only its Group, Name, Title and Desc. The item
                        // fields are left unchanged.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each new instance gets its own key from Util.CreateUniqueKeyOnUUID. The setter can
        /// replace it, for example with a key loaded from stored data.
        /// </summary>
        private string _recentSettingKey = Util.CreateUniqueKeyOnUUID();
        public string RecentSettingKey
        {
            get => this._recentSettingKey;
            set
            {
                SetProperty(ref this._recentSettingKey, value);
            }
        }

        // 관리자가 수정 시 필요한 수요가 구분
        private string _typeDetail;
        public string TypeDetail
        {
            get => this._typeDetail;
            set
            {
                SetProperty(ref this._typeDetail, value);
            }
        }

        // 항목값1
        private double? _itemVlu1;
        /// <summary>
        /// The setter only stores the value. Item1 is copied from it only inside the
        /// AbnormalUsedType setter, so it must be set before the type to take effect.
        /// </summary>
        public double? ItemVlu1
        {
            get => this._itemVlu1;
            set
            {
                SetProperty(ref this._itemVlu1, value);
            }
        }

         // 항목값2
        private double? _itemVlu2;
        public double? ItemVlu2
        {
            get => this._itemVlu2;
            set
            {
                // Item2 is the display text of this value. It uses plain double-to-string
                // formatting, not Item2Format, so 0.5 shows as "0.5" under a culture that uses a
                // dot.
                if (SetProperty(ref this._itemVlu2, value))
                {
                    // [주의!] 항목값은 DtoViewModel로부터 기본값을 받으므로 기본값 설정 제외
                    if (!this._itemVlu2.HasValue)
                    {
                        // Clearing the value also hides the second condition by nulling both its
                        // label and its text.
                        this.Label2 = null;
                        this.Item2  = null;
                    }
                    else
                    {
                        // Runs only on a change to a non-null value. The type setter's ItemVlu2 =
                        // 0 therefore produces Item2 "0" only when ItemVlu2 was empty.
                        this.Item2 = $"{this._itemVlu2}";
                    }
                }
            }
        }

  // 항목값3
        private double? _itemVlu3;
        public double? ItemVlu3
        {
            get => this._itemVlu3;
            set
            {
                // ItemVlu3 is the stored correction period. It and ItemVlu4 decide whether the
                // correction area is on.
                if (SetProperty(ref this._itemVlu3, value))
                {
                    // [주의!] 항목값은 DtoViewModel로부터 기본값을 받으므로 기본값 설정 제외
                    // 허용오차 대수요 항목이 없는 항목들
                    if (!this._itemVlu3.HasValue)
                    {
                        this.Label3           = null;
                        // An empty value resets Item3 to 30, which the Item3 setter also copies
                        // into Item3ForEdit. The UseActionArea = false below then closes the popup
                        // if it was open.
                        this.Item3            = 30;
                        this.UseActionArea    = false;
                        this.ActionContent    = $"대수요가 감지옵션 미사용";
                    }
                    else
                    {
                        // Assigning Item3 also refreshes Item3ForEdit through the Item3 setter, so
                        // the popup starts from the stored value.
                        this.Item3         = this._itemVlu3.Value;
                        this.UseActionArea = true;
                        // Overwrites whatever the UseActionArea setter just wrote. If ItemVlu4 is
                        // still empty, Item4 is null and the text reads, for example, '30일/배'
                        // until ItemVlu4 is set and rebuilds it.
                        this.ActionContent = $"대수요가 '{this.Item3}{this.Item3Unit}/{this.Item4}{this.Item4Unit}' 보정";
                    }
                }
            }
        }

        // 항목값4
        private double? _itemVlu4;
        public double? ItemVlu4
        {
            get => this._itemVlu4;
            set
            {
                // Mirrors ItemVlu3. The value is kept as text in Item4, which the Item4 setter
                // copies into Item4ForEdit.
                if (SetProperty(ref this._itemVlu4, value))
                {
                    // [주의!] 항목값은 DtoViewModel로부터 기본값을 받으므로 기본값 설정 제외
                    // 허용오차 대수요 항목이 없는 항목들
                    if (!this._itemVlu4.HasValue)
                    {
                        this.Label4        = null;
                        this.Item4         = null;
                        this.UseActionArea = false;
                        this.ActionContent = $"대수요가 감지옵션 미사용";
                    }
                    else
                    {
                        // With ItemVlu4 = 1.5, Item3 = 30, Item3Unit "일" and Item4Unit "배",
                        // ActionContent becomes "대수요가 '30일/1.5배' 보정".
                        this.Item4         = $"{this._itemVlu4}";
                        this.UseActionArea = true;
                        this.ActionContent = $"대수요가 '{this.Item3}{this.Item3Unit}/{this.Item4}{this.Item4Unit}' 보정";
                    }
                }
            }
        }

        // 사용여부
        private bool _isUse;
        public bool IsUse
        {
            get => this._isUse;
            set
            {
                // The data-changed notification fires only on a real change of the flag, so
                // assigning the same value raises nothing.
                if (SetProperty(ref this._isUse, value))
                {
                    // [주의!] 데이터가 변경 시 이 항목에 대한 PropertyChanged 발생 시 반드시 DTO VM에서 설정할 것
                    this.OnDataChanged(new DataChangedEventArgs(true, 1, null));
                }
            }
        }

        // 수용가 + 프로필 기본 FK
        private string _suyPkMain = "";
        public string SuyPkMain
        {
            get => this._suyPkMain;
            set
            {
                SetProperty(ref this._suyPkMain, value);
            }
        }

        // 타이틀(그룹 + 이름)
        private string _title;
        /// <summary>
        /// Title, Name, Group and Desc are written by the AbnormalUsedType setter from the enum's
        /// display attribute.
        /// </summary>
        public string Title
        {
            get => this._title;
            set
            {
                SetProperty(ref this._title, value);
            }
        }

        // 설정명
        private string _name;
        public string Name
        {
            get => this._name;
            set
            {
                SetProperty(ref this._name, value);
            }
        }

        // 그룹명
        private string _group;
        public string Group
        {
            get => this._group;
            set
            {
                SetProperty(ref this._group, value);
            }
        }

        // 설명
        private string _desc;
        public string Desc
        {
            get => this._desc;
            set
            {
                SetProperty(ref this._desc, value);
            }
        }

          // 조건1 텍스트
        private string _label1;
        public string Label1
        {
            get => this._label1;
            set
            {
                SetProperty(ref this._label1, value);
            }
        }

        // 조건1 항목 리스트 (double 형식)
        private IEnumerable<double> _item1List;
        public IEnumerable<double> Item1List
        {
            get => this._item1List;
            set
            {
                SetProperty(ref this._item1List, value);
            }
        }

        // 조건1 아이템: 정수(디코용) 형식
        private double? _item1;
        public double? Item1
        {
            get => this._item1;
            set
            {
                // A null Item1 also hides the first condition's label. The type setter always
                // assigns a number, so this applies only to outside assignments.
                if (SetProperty(ref this._item1, value))
                {
                    // [주의!] 항목값은 DtoViewModel로부터 기본값을 받으므로 기본값 설정 제외
                    if (!this._item1.HasValue)
                    {
                        this.Label1 = null;
                    }
                }
            }
        }

        // 조건1 단위
        private string _item1Unit;
        public string Item1Unit
        {
            get => this._item1Unit;
            set
            {
                SetProperty(ref this._item1Unit, value);
            }
        }

         // 조건1 설명
        private string _item1Desc;
        public string Item1Desc
        {
            get => this._item1Desc;
            set
            {
                SetProperty(ref this._item1Desc, value);
            }
        }

        // 조건2 텍스트
        private string _label2;
        public string Label2
        {
            get => this._label2;
            set
            {
                SetProperty(ref this._label2, value);
            }
        }

        // 조건2 단위
        private string _item2Unit;
        public string Item2Unit
        {
            get => this._item2Unit;
            set
            {
                SetProperty(ref this._item2Unit, value);
            }
        }

        // 조건2 아이템1: 정수(표시용) 형식
        private string _item2;
        /// <summary>
        /// The committed display text for ItemVlu2. It is null whenever ItemVlu2 is null.
        /// </summary>
        public string Item2
        {
            get => this._item2;
            set
            {
                SetProperty(ref this._item2, value);
            }
        }

        // (속성 보관용: 연산 대상 자료형 double, 항목값2)
        private string _item2Format = "N0";
        /// <summary>
        /// Format, step, minimum and maximum for editing ItemVlu2. The defaults here (N0, 1, 0,
        /// 100) apply until a type case replaces them.
        /// </summary>
        public string Item2Format
        {
            get => this._item2Format;
            set
            {
                SetProperty(ref this._item2Format, value);
            }
        }
        // (속성 보관용: 연산 대상 자료형 double, 항목값2)
        private double _item2Step = 1;
        public double Item2Step
        {
            get => this._item2Step;
            set
            {
                SetProperty(ref this._item2Step, value);
            }
        }
        // (속성 보관용: 연산 대상 자료형 double, 항목값2)
        private double _item2Min;
        public double Item2Min
        {
            get => this._item2Min;
            set
            {
                SetProperty(ref this._item2Min, value);
            }
        }
        // (속성 보관용: 연산 대상 자료형 double, 항목값2)
        private double _item2Max = 100;
        public double Item2Max
        {
            get => this._item2Max;
            set
            {
                SetProperty(ref this._item2Max, value);
            }
        }

        // 조건3 텍스트
        private string _label3;
        public string Label3
        {
            get => this._label3;
            set
            {
                SetProperty(ref this._label3, value);
            }
        }

        // 조건3 단위
        private string _item3Unit = "일";
        /// <summary>
        /// The default "일" is used in ActionContent even for types whose case never sets Item3Unit.
        /// </summary>
        public string Item3Unit
        {
            get => this._item3Unit;
            set
            {
                SetProperty(ref this._item3Unit, value);
            }
        }

        // 조건3 항목 리스트 (double 형식)
        private IEnumerable<double> _item3List;
        public IEnumerable<double> Item3List
        {
            get => this._item3List;
            set
            {
                SetProperty(ref this._item3List, value);
            }
        }

        // 조건3 아이템: 정수(실연산) 형식
        private double _item3;
        public double Item3
        {
            get => this._item3;
            set
            {
                // The committed correction period. Each change is copied into Item3ForEdit, so the
                // popup's edit copy follows the last committed value.
                if (SetProperty(ref this._item3, value))
                {
                    this.Item3ForEdit = _item3;
                }
            }
        }

        // 조건3 아이템 기본값을 임시로 보관하는 용도
        private double _item3ForEdit;
        /// <summary>
        /// The popup edits this copy. The save command moves it into Item3, and the cancel command
        /// resets it.
        /// </summary>
        public double Item3ForEdit
        {
            get => this._item3ForEdit;
            set
            {
                SetProperty(ref this._item3ForEdit, value);
            }
        }

        // 조건4 텍스트
        private string _label4;
        public string Label4
        {
            get => this._label4;
            set
            {
                SetProperty(ref this._label4, value);
            }
        }

        // 조건4 단위
        private string _item4Unit = "배";
        /// <summary>
        /// The default "배" is used in ActionContent even for types whose case never sets Item4Unit.
        /// </summary>
        public string Item4Unit
        {
            get => this._item4Unit;
            set
            {
                SetProperty(ref this._item4Unit, value);
            }
        }
         
        // 조건4 아이템: 정수(표시용) 형식
        private string _item4;
        public string Item4
        {
            get => this._item4;
            set
            {
                // The committed correction factor, held as text. Each change is copied into
                // Item4ForEdit.
                if (SetProperty(ref this._item4, value))
                {
                    this.Item4ForEdit = _item4;
                }
            }
        }

        // 조건4 아이템 기본값을 임시로 보관하는 용도
        private string _item4ForEdit;
        /// <summary>
        /// Raw text typed in the popup. It is checked and converted only by the save command, and
        /// restored by the cancel command.
        /// </summary>
        public string Item4ForEdit
        {
            get => this._item4ForEdit;
            set
            {
                SetProperty(ref this._item4ForEdit, value);
            }
        }

        // (속성 보관용: 연산 대상 자료형 double)
        private string _item4Format = "N1";
        /// <summary>
        /// Format, step and range for the factor. Only the CONTINUE case overrides Min and Max (to
        /// 1 and 9.9); otherwise they stay at 0 and 100.
        /// </summary>
        public string Item4Format
        {
            get => this._item4Format;
            set
            {
                SetProperty(ref this._item4Format, value);
            }
        }
        // (속성 보관용: 연산 대상 자료형 double)
        private double _item4Step = 0.1;
        public double Item4Step
        {
            get => this._item4Step;
            set
            {
                SetProperty(ref this._item4Step, value);
            }
        }
        // (속성 보관용: 연산 대상 자료형 double)
        private double _item4Min;
        public double Item4Min
        {
            get => this._item4Min;
            set
            {
                SetProperty(ref this._item4Min, value);
            }
        }
        // (속성 보관용: 연산 대상 자료형 double)
        private double _item4Max = 100;
        public double Item4Max
        {
            get => this._item4Max;
            set
            {
                SetProperty(ref this._item4Max, value);
            }
        }
        // (속성 보관용: 연산 대상 자료형 bool)
        private bool _item4Valid = true;
        /// <summary>
        /// Set false by the save command when the typed factor is rejected. It returns to true
        /// whenever the popup closes or the cancel command runs.
        /// </summary>
        public bool Item4Valid
        {
            get => this._item4Valid;
            set
            {
                SetProperty(ref this._item4Valid, value);
            }
        }

        // 허용오차 사용자 설정 정보(대수요가 보정 정보)
        private bool _useActionArea;
        public bool UseActionArea
        {
            get => this._useActionArea;
            set
            {
                // Reacts only to a real change, so setting the same state again leaves
                // ActionContent as it is.
                if (SetProperty(ref this._useActionArea, value))
                {
                    if (!this._useActionArea)
                    {
                        // Turning correction off also closes the popup, which in turn resets
                        // Item4Valid.
                        this.ActionContent = $"대수요가 감지옵션 미사용";
                        this.IsActionPopupVisible = false;
                    }
                    else
                    {
                        // With either stored value missing, the summary is built from the edit
                        // copies with fallbacks instead of from Item3 and Item4.
                        if (!this.ItemVlu3.HasValue || !this.ItemVlu4.HasValue)
                        {
                            if (!this.ItemVlu3.HasValue)
                            {
                                // 30 is the fallback period, the same value the ItemVlu3 setter
                                // uses for Item3 when empty.
                                this.Item3ForEdit = 30;
                            }
                            if (!this.ItemVlu4.HasValue)
                            {
                                // The factor falls back to its minimum as text, for example "1"
                                // for CONTINUE or "0" for types that keep the default Item4Min.
                                this.Item4ForEdit = $"{this.Item4Min}";
                            }
                            // Shows the proposed values before they are saved, for example
                            // '30일/1배' for CONTINUE with nothing stored.
                            this.ActionContent = $"대수요가 '{this.Item3ForEdit}{this.Item3Unit}/{this.Item4ForEdit}{this.Item4Unit}' 보정";
                        }
                        else
                        {
                            this.ActionContent = $"대수요가 '{this.Item3}{this.Item3Unit}/{this.Item4}{this.Item4Unit}' 보정";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Starts with the not-in-use text, matching UseActionArea's initial false.
        /// </summary>
        private string _actionContent = $"대수요가 감지옵션 미사용";
        public string ActionContent
        {
            get => this._actionContent;
            set
            {
                SetProperty(ref this._actionContent, value);
            }
        }

        // 허용오차 버튼 팝업 수정 이벤트
        private RelayCommand<object> _actionCommand;
        public ICommand ActionCommand
        {
            get
            {
                // Created on first access and then reused, so a binding always receives the same
                // command instance.
                return this._actionCommand ?? (this._actionCommand = new RelayCommand<object>(obj =>
                {
                    // Toggles the popup. Closing it this way keeps the edit copies, and the
                    // IsActionPopupVisible setter resets Item4Valid.
                    this.IsActionPopupVisible = !this.IsActionPopupVisible;
                }));
            }
        }

        // 허용오차 버튼 파라미터
        private object _actionCommandParam;
        public object ActionCommandParam
        {
            get => this._actionCommandParam;
            set
            {
                SetProperty(ref this._actionCommandParam, value);
            }
        }

        // 허용오차 버튼 팝업 오픈 여부
        private bool _isActionPopupVisible;
        public bool IsActionPopupVisible
        {
            get => this._isActionPopupVisible;
            set
            {
                // Only closing has a side effect here: it clears the invalid-input flag so the
                // next opening starts clean.
                if (SetProperty(ref this._isActionPopupVisible, value))
                {
                    if (!this._isActionPopupVisible)
                    {
                        this.Item4Valid = true;
                    }
                }
            }
        }

        // 허용오차 버튼 팝업 저장 버튼 이벤트
        private RelayCommand<object> _actionSaveCommand;
        public ICommand ActionSaveCommand
        {
            get
            {
                return this._actionSaveCommand ?? (this._actionSaveCommand = new RelayCommand<object>(obj =>
                {
                    // The parent is used for toasts only when it implements IOverlay; otherwise
                    // the errors are silent apart from Item4Valid. The next statement commits
                    // Item3ForEdit into Item3 before the factor is checked, so the period stays
                    // applied even when the check returns early.
                    var ov = this.ParentViewModel as IOverlay;

                    // 대수요가 정보 보정
                   this.Item3 = this.Item3ForEdit;
                   // A blank factor commits Item4Min. With CONTINUE, an empty box saves "1".
                   double tmpItem4 = this.Item4Min;
                    if (!string.IsNullOrWhiteSpace(this.Item4ForEdit))
                    {
                        // Text that IsValidRational rejects, such as letters, keeps the popup open
                        // with Item4Valid false and leaves Item4 unchanged.
                        if (this.Item4ForEdit.IsValidRational())
                        {
                            tmpItem4 = System.Convert.ToDouble(this.Item4ForEdit);
                            // Only the lower bound is checked on save. With CONTINUE, "0.5" is
                            // rejected because it is below 1, and "2.5" is accepted.
                            if (tmpItem4 < this.Item4Min)
                            {
                                if (ov != null)
                                {
                                    ov.ToastAsync($"유효하지 않은 최저사용량 입력({tmpItem4}): 기본값으로 수정!");
                                }
                                this.Item4Valid = false;
                                // Returning here skips the commit and the close, so the user can
                                // correct the input in the open popup.
                                return;
                            }
                        }
                        else
                        {
                            if (ov != null)
                            {
                                ov.ToastAsync($"유효하지 않은 최저사용량 입력({this.Item4ForEdit}): 기본값으로 수정!");
                            }
                            this.Item4Valid = false;
                            return;
                        }
                    }
                    // Assigning Item4 also refreshes Item4ForEdit. Save changes only Item3 and
                    // Item4; ItemVlu3 and ItemVlu4, which the extension methods copy, are left as
                    // they are.
                    this.Item4 = $"{tmpItem4}";

                    // 팝업 교체
                    this.IsActionPopupVisible = false;

                    // 허용오차값 갱신 알림
                    this.ActionContent = $"대수요가 '{this.Item3}{this.Item3Unit}/{this.Item4}{this.Item4Unit}' 보정";
                }));
            }
        }

        // 허용오차 버튼 팝업 취소 버튼 이벤트
        private RelayCommand<object> _actionCancelCommand;
        public ICommand ActionCancelCommand
        {
            get
            {
                // Cancel restores the edit copies from the committed state instead of keeping what
                // was typed.
                return this._actionCancelCommand ?? (this._actionCancelCommand = new RelayCommand<object>(obj =>
                {
                    // 팝업 교체
                    this.IsActionPopupVisible = false;

                    // When either stored value is missing, each missing side is rebuilt from the
                    // committed field with a fallback.
                    if (!this.ItemVlu3.HasValue || !this.ItemVlu4.HasValue)
                    {
                        // 대수요가 정보 보정
                        if (!this.ItemVlu3.HasValue)
                        {
                            // Keeps Item3 only if it is one of the offered periods. With
                            // CONTINUE's list {15, 30, 45, 60, 90}, an Item3 of 30 is kept and 20
                            // becomes 30.
                            if (this.Item3List.Contains(this.Item3))
                            {
                                this.Item3ForEdit = this.Item3;
                            }
                            else
                            {
                                // 30 is the same fallback the save path and the UseActionArea
                                // setter use.
                                this.Item3ForEdit = 30;
                            }
                        }
                        
                        if (!this.ItemVlu4.HasValue)
                        {
                            // An empty committed factor falls back to Item4Min as text.
                            if (string.IsNullOrWhiteSpace(this.Item4))
                            {
                                this.Item4ForEdit = $"{this.Item4Min}";
                            }
                            else
                            {
                                if (this.Item4.IsValidRational())
                                {
                                    var tmpItem4 = System.Convert.ToDouble(this.Item4);
                                    // Unlike save, cancel checks both bounds. With CONTINUE, an
                                    // Item4 of "12" exceeds 9.9 and resets the edit copy to "1".
                                    if (tmpItem4 < this.Item4Min || tmpItem4 > this.Item4Max)
                                    {
                                        tmpItem4 = this.Item4Min;
                                    }
                                    this.Item4ForEdit = $"{tmpItem4}";
                                }
                                else
                                {
                                    // Unparsable committed text also falls back to the minimum.
                                    this.Item4ForEdit = $"{this.Item4Min}";
                                }
                            }
                        }
                    }
                    else
                    {
                        // 대수요가 정보 보정
                        this.Item3ForEdit = this.Item3;
                        // With both values stored, the edit copies simply return to the committed
                        // Item3 and Item4, discarding any unsaved edits.
                        this.Item4ForEdit = this.Item4;
                    }

                    // Closing the popup resets this flag only when it was actually open, so this
                    // line covers a cancel that runs while it is already hidden.
                    this.Item4Valid = true;
                }));
            }
        }

        /// <summary>
        /// VM 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialization; it only passes the caller name along.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// VM 로드
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Adds nothing to the base loading; it returns the base task unchanged.
            return base.LoadAsync(loadParam, caller);
        }
    }

    /**********************************************************************************************************************/
    public static class AbnormalUsageCriteriaItemDtoViewModelExtension
    {
        // 서버 전송을 위한 재정의(설정 이력 미존재 시)
        public static AbnormalUsageCriteriaItemRecordDtoViewModel ToAbnormalUsageCriteriaItemRecordDtoViewModel(this AbnormalUsageCriteriaItemDtoViewModel self)
        {
            // Copies only the audit fields, the key, TypeDetail, the raw ItemVlu values, IsUse and
            // the type. Display fields and the popup's committed Item3 and Item4 are not sent.
            var dto = new AbnormalUsageCriteriaItemRecordDtoViewModel()
            {
                SaveTime                 = self.SaveTime,                   
                SaveUserID               = self.SaveUserID,                   
                SaveUserSequenceID       = self.SaveUserSequenceID,           
                ModifyTime               = self.ModifyTime,                   
                ModifyUserID             = self.ModifyUserID,                   
                ModifyUserSequenceID     = self.ModifyUserSequenceID,         
                SaveUserInfo             = self.SaveUserInfo,                 
                ModifyUserInfo           = self.ModifyUserInfo,
                RecentSettingKey         = self.RecentSettingKey,
                TypeDetail               = self.TypeDetail,                 
                ItemVlu1                 = self.ItemVlu1,                   
                ItemVlu2                 = self.ItemVlu2,                   
                ItemVlu3                 = self.ItemVlu3,                   
                ItemVlu4                 = self.ItemVlu4,                   
                IsUse                    = self.IsUse,
                AbnormalUsedType         = self.AbnormalUsedType
            };
            return dto;
        }

        // 서버 전송을 위한 재정의: 서버로 전송하기 위한 목적
        public static AbnormalUsageCriteriaItemExceptTypeDtoViewModel ToAbnormalUsageCriteriaItemExceptTypeDtoViewModel(this AbnormalUsageCriteriaItemDtoViewModel self, string abnormalThresSettingExceptKey = null)
        {
            // Builds the same field set as the record conversion, but into the type-excepted DTO,
            // with an optional setting key.
            var dto = new AbnormalUsageCriteriaItemExceptTypeDtoViewModel()
            {
                SaveTime                 = self.SaveTime,                   
                SaveUserID               = self.SaveUserID,                   
                SaveUserSequenceID       = self.SaveUserSequenceID,           
                ModifyTime               = self.ModifyTime,                   
                ModifyUserID             = self.ModifyUserID,                   
                ModifyUserSequenceID     = self.ModifyUserSequenceID,         
                SaveUserInfo             = self.SaveUserInfo,                 
                ModifyUserInfo           = self.ModifyUserInfo,              
                RecentSettingKey         = self.RecentSettingKey,
                TypeDetail               = self.TypeDetail,                 
                ItemVlu1                 = self.ItemVlu1,                   
                ItemVlu2                 = self.ItemVlu2,                   
                ItemVlu3                 = self.ItemVlu3,                   
                ItemVlu4                 = self.ItemVlu4,                    
                IsUse                    = self.IsUse,
                AbnormalUsedType         = self.AbnormalUsedType
            };

            // [주의!] 이상사용량 설정 없는 상태는 FK 연결이 안 되므로 타입을 그대로 전송한다
            if (!string.IsNullOrWhiteSpace(abnormalThresSettingExceptKey))
            {
                // Set only for a non-blank key. Null or whitespace leaves the DTO's own default
                // for AbnormalThresSettingExceptKey.
                dto.AbnormalThresSettingExceptKey = abnormalThresSettingExceptKey;
            }
            return dto;
        }
    }
}
