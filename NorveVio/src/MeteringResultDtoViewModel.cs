using CommunityToolkit.Mvvm.Messaging;
using LanvoRix;
using FensaTia;
using PellaRen;
using ObvoTo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// MeteringResult ViewModel
    /// </summary>
    public class MeteringResultDtoViewModel : ServiceBaseViewModel
    {
        #region 생성자

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">부모 ViewModel</param>
        public MeteringResultDtoViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            // The label identifies this view model to the ViewModelBase plumbing, as in the other
            // DTO view models.
            WhoAmI = $"검침결과 정보  DTO VM";
        }

        #endregion

        #region 클래스변수

        /// <summary>
        /// 검침결과 정보(데이터 유형)
        /// </summary>
        private MeteringResultDataType _dataType = MeteringResultDataType.NONE;

        /// <summary>
        /// 검침결과 항목 목록
        /// </summary>
        private List<MeteringResultItemDtoViewModel> _meteringResultItemList;

        /// <summary>
        /// 검침결과 항목 개수
        /// </summary>
        private int _meteringResultItemListCount;

        /// <summary>
        /// 검침결과 항목(1건째 항목)
        /// </summary>
        private MeteringResultItemDtoViewModel _meteringResultItemFirst;

        /// <summary>
        /// 검침결과 정보(특이사항 :: 배열)
        /// </summary>
        private IEnumerable<AbnormalUsedType> _abnormalSignList;

        /// <summary>
        /// 검침결과 정보(특이사항 :: 배열)을 문자로 변환한 값
        /// </summary>
        private string _abnormalSignListAsString;

        /// <summary>
        /// 검침결과 정보(패턴 유효 범위)
        /// </summary>
        private double? _patternValidRange;

        /// <summary>
        /// 검침결과 정보(특이사항 개수)
        /// </summary>
        private int _abnormalSignListCount;

        /// <summary>
        /// 검침결과 정보(비고)
        /// </summary>
        private string _note;

        /// <summary>
        ///  검침결과 정보(기본 시작 지침)
        /// </summary>
        private double? _baseStartMeterValue;

        /// <summary>
        ///  검침결과 정보(기본 종료 지침)
        /// </summary>
        private double? _baseEndMeterValue;

        /// <summary>
        /// 검침결과 정보(기본 사용량(m3))
        /// </summary>
        private double? _baseUsageValue;

        /// <summary>
        ///  검침결과 정보(1회차 시작 지침)
        /// </summary>
        private double? _firstCycleStartMeterValue;

        /// <summary>
        ///  검침결과 정보(1회차 종료 지침)
        /// </summary>
        private double? _firstCycleEndMeterValue;

        /// <summary>
        /// 검침결과 정보(1회차 사용량)
        /// </summary>
        private double? _firstCycleUsageValue;

        /// <summary>
        /// 검침결과 정보(1회차 사용량 差異)
        /// </summary>
        private double? _firstCycleDiff;

        /// <summary>
        /// 검침결과 정보(1회차 사용량 差異率)
        /// </summary>
        private double? _firstCycleDiffRate;

        /// <summary>
        /// 검침결과 정보(1회차 사용량 증減 여부)
        /// </summary>
        private bool? _isFirstCycleDiffIncrease;
        
        /// <summary>
        /// 검침결과 정보(1회차 사용량 差異値 유효 여부)
        /// </summary>
        private bool _isFirstCycleDiffValidByValue;

        /// <summary>
        /// 검침결과 정보(1회차 사용량 差異率 유효 여부)
        /// </summary>
        private bool _isFirstCycleDiffValidByRange;

        /// <summary>
        ///  검침결과 정보(2회차 시작 지침)
        /// </summary>
        private double? _secondCycleStartMeterValue;

        /// <summary>
        ///  검침결과 정보(2회차 종료 지침)
        /// </summary>
        private double? _secondCycleEndMeterValue;

        /// <summary>
        /// 검침결과 정보(2회차 사용량)
        /// </summary>
        private double? _secondCycleUsageValue;

        /// <summary>
        /// 검침결과 정보(2회차 사용량 差異)
        /// </summary>
        private double? _secondCycleDiff;

        /// <summary>
        /// 검침결과 정보(2회차 사용량 差異率)
        /// </summary>
        private double? _secondCycleDiffRate;

        /// <summary>
        /// 검침결과 정보(2회차 사용량 증減 여부)
        /// </summary>
        private bool? _isSecondCycleDiffIncrease;
        
        /// <summary>
        /// 검침결과 정보(2회차 사용량 差異値 유효 여부)
        /// </summary>
        private bool _isSecondCycleDiffValidByValue;

        /// <summary>
        /// 검침결과 정보(2회차 사용량 差異率 유효 여부)
        /// </summary>
        private bool _isSecondCycleDiffValidByRange;

        #endregion

        #region 속성

        /// <summary>
        /// 검침결과 정보(데이터 유형)
        /// </summary>
        public MeteringResultDataType DataType
        {
            get
            {
                return this._dataType;
            }
            set
            {
                SetProperty(ref _dataType, value, nameof(DataType));
            }
        }

        /// <summary>
        /// 검침결과 항목 목록
        /// </summary>
        public List<MeteringResultItemDtoViewModel> MeteringResultItemList
        {
            get
            {
                return this._meteringResultItemList;
            }
            set
            {
                if (SetProperty(ref _meteringResultItemList, value, nameof(MeteringResultItemList)))
                {
                    // The count and first item are derived only when the list reference changes.
                    // Adding or removing items in the same list instance leaves them stale until a
                    // new list is assigned. A null list gives a count of 0 and a null first item.
                    MeteringResultItemListCount = _meteringResultItemList?.Count() ?? 0;
                    // MeteringResultItemFirst holds the same object as the list's first element,
                    // not a copy.
                    MeteringResultItemFirst = _meteringResultItemList?.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// 검침결과 항목 개수
        /// </summary>
        public int MeteringResultItemListCount
        {
            get
            {
                return this._meteringResultItemListCount;
            }
            set
            {
                SetProperty(ref _meteringResultItemListCount, value, nameof(MeteringResultItemListCount));
            }
        }

        /// <summary>
        /// 검침결과 항목(1건째 항목)
        /// </summary>
        public MeteringResultItemDtoViewModel MeteringResultItemFirst
        {
            get
            {
                return this._meteringResultItemFirst;
            }
            set
            {
                SetProperty(ref _meteringResultItemFirst, value, nameof(MeteringResultItemFirst));
            }
        }

        /// <summary>
        /// 검침결과 정보(특이사항 :: 배열)
        /// </summary>
        public IEnumerable<AbnormalUsedType> AbnormalSignList
        {
            get
            {
                return this._abnormalSignList;
            }
            set
            {
                SetProperty(ref _abnormalSignList, value, nameof(AbnormalSignList));
            }
        }

        /// <summary>
        /// 검침결과 정보(특이사항 :: 배열)을 문자로 변환한 값
        /// </summary>
        public string AbnormalSignListAsString
        {
            get
            {
                return this._abnormalSignListAsString;
            }
            set
            {
                SetProperty(ref _abnormalSignListAsString, value, nameof(AbnormalSignListAsString));
            }
        }

        /// <summary>
        /// 검침결과 정보(패턴 유효 범위)
        /// </summary>
        public double? PatternValidRange
        {
            get
            {
                return this._patternValidRange;
            }
            set
            {
                if (SetProperty(ref _patternValidRange, value, nameof(PatternValidRange)))
                {
                    // The range is pushed down to every item so each item judges its own rates
                    // against the same range. On a null or empty list nothing is pushed, and items
                    // added later keep whatever range they already had.
                    if(MeteringResultItemList.IsNullOrEmpty() == false) 
                        MeteringResultItemList.ForEach(i => i.PatternValidRange = _patternValidRange);


                    // The range validity getters read PatternValidRange, so both cycles must be
                    // notified. The by-value flags are notified too, keeping all four bindings
                    // refreshed together.
                    OnPropertyChanged(nameof(IsFirstCycleDiffValidByValue));
                    OnPropertyChanged(nameof(IsFirstCycleDiffValidByRange));

                    OnPropertyChanged(nameof(IsSecondCycleDiffValidByValue));
                    OnPropertyChanged(nameof(IsSecondCycleDiffValidByRange));
                }
            }
        }

        /// <summary>
        /// 검침결과 정보(특이사항 개수)
        /// </summary>
        public int AbnormalSignListCount
        {
            get
            {
                // The count is computed on every read; null counts as 0. The AbnormalSignList
                // setter raises no notice for this property, so a binding refreshes it only when
                // it is notified some other way.
                return this.AbnormalSignList?.Count() ?? 0;
            }
        }

        /// <summary>
        /// 검침결과 정보(비고)
        /// </summary>
        public string Note
        {
            get
            {
                return this._note;
            }
            set
            {
                SetProperty(ref _note, value, nameof(Note));
            }
        }

        /// <summary>
        ///  검침결과 정보(기본 시작 지침)
        /// </summary>
        public double? BaseStartMeterValue
        {
            get
            {
                return this._baseStartMeterValue;
            }
            set
            {
                SetProperty(ref _baseStartMeterValue, value, nameof(BaseStartMeterValue));
            }
        }

        /// <summary>
        ///  검침결과 정보(기본 종료 지침)
        /// </summary>
        public double? BaseEndMeterValue
        {
            get
            {
                return this._baseEndMeterValue;
            }
            set
            {
                SetProperty(ref _baseEndMeterValue, value, nameof(BaseEndMeterValue));
            }
        }

        /// <summary>
        /// 검침결과 정보(기본 사용량(m3))
        /// </summary>
        public double? BaseUsageValue
        {
            get
            {
                return this._baseUsageValue;
            }
            set
            {
                if (SetProperty(ref _baseUsageValue, value, nameof(BaseUsageValue)))
                {
                    // Both cycles' validity getters read BaseUsageValue, so a base change must
                    // refresh all four flags.
                    OnPropertyChanged(nameof(IsFirstCycleDiffValidByValue));
                    OnPropertyChanged(nameof(IsFirstCycleDiffValidByRange));

                    OnPropertyChanged(nameof(IsSecondCycleDiffValidByValue));
                    OnPropertyChanged(nameof(IsSecondCycleDiffValidByRange));
                }
            }
        }

        /// <summary>
        ///  검침결과 정보(1회차 시작 지침)
        /// </summary>
        public double? FirstCycleStartMeterValue
        {
            get
            {
                return this._firstCycleStartMeterValue;
            }
            set
            {
                SetProperty(ref _firstCycleStartMeterValue, value, nameof(FirstCycleStartMeterValue));
            }
        }

        /// <summary>
        ///  검침결과 정보(1회차 종료 지침)
        /// </summary>
        public double? FirstCycleEndMeterValue
        {
            get
            {
                return this._firstCycleEndMeterValue;
            }
            set
            {
                SetProperty(ref _firstCycleEndMeterValue, value, nameof(FirstCycleEndMeterValue));
            }
        }

        /// <summary>
        /// 검침결과 정보(1회차 사용량)
        /// </summary>
        public double? FirstCycleUsageValue
        {
            get
            {
                return this._firstCycleUsageValue;
            }
            set
            {
                if (SetProperty(ref _firstCycleUsageValue, value, nameof(FirstCycleUsageValue)))
                {
                    // Only first-cycle flags depend on this usage. The second-cycle flags are left
                    // alone.
                    OnPropertyChanged(nameof(IsFirstCycleDiffValidByValue));
                    OnPropertyChanged(nameof(IsFirstCycleDiffValidByRange));
                }
            }
        }

        /// <summary>
        /// 검침결과 정보(1회차 사용량 差異)
        /// </summary>
        public double? FirstCycleDiff
        {
            get
            {
                return this._firstCycleDiff;
            }
            set
            {
                if (SetProperty(ref _firstCycleDiff, value, nameof(FirstCycleDiff)))
                {
                    // The increase flag has three states. A null or zero diff gives null (no
                    // direction), a positive diff gives true, and a negative diff gives false. For
                    // example, a diff of 2.5 gives true and -3 gives false.
                    IsFirstCycleDiffIncrease = (_firstCycleDiff != null && _firstCycleDiff != 0) ? (_firstCycleDiff > 0) : null;

                    // The validity getters do not read the diff itself. They are renotified here
                    // so that bindings refresh whenever the cycle's figures change.
                    OnPropertyChanged(nameof(IsFirstCycleDiffValidByValue));
                    OnPropertyChanged(nameof(IsFirstCycleDiffValidByRange));
                }
            }
        }

        /// <summary>
        /// 검침결과 정보(1회차 사용량 差異率)
        /// </summary>
        public double? FirstCycleDiffRate
        {
            get
            {
                return this._firstCycleDiffRate;
            }
            set
            {
                // Setting the rate raises no validity notice. IsFirstCycleDiffValidByRange updates
                // on screen only when usage, diff, base or range changes afterward.
                SetProperty(ref _firstCycleDiffRate, value, nameof(FirstCycleDiffRate));
            }
        }

        /// <summary>
        /// 검침결과 정보(1회차 사용량 증減 여부)
        /// </summary>
        public bool? IsFirstCycleDiffIncrease
        {
            get
            {
                return this._isFirstCycleDiffIncrease;
            }
            set
            {
                SetProperty(ref _isFirstCycleDiffIncrease, value, nameof(IsFirstCycleDiffIncrease));
            }
        }
        
        /// <summary>
        /// 검침결과 정보(1회차 사용량 差異値 유효 여부)
        /// </summary>
        public bool IsFirstCycleDiffValidByValue
        {
            get
            {
                // The value is recomputed from BaseUsageValue and FirstCycleUsageValue on every
                // read. Anything stored through the setter is overwritten on the next get. It is
                // true only when both usages are present.
                _isFirstCycleDiffValidByValue = (BaseUsageValue == null || FirstCycleUsageValue == null) ? false : true;

                return _isFirstCycleDiffValidByValue;
            }
            set
            {
                SetProperty(ref _isFirstCycleDiffValidByValue, value, nameof(IsFirstCycleDiffValidByValue));
            }
        }

        /// <summary>
        /// 검침결과 정보(1회차 사용량 差異率 유효 여부)
        /// </summary>
        public bool IsFirstCycleDiffValidByRange
        {
            get
            {
                // The rate is valid only when the by-value check passes, the rate exists, and its
                // magnitude does not exceed PatternValidRange. For example, a rate of -12.5
                // against a range of 10 gives |12.5| > 10, so the result is false; against 15 it
                // is true. When PatternValidRange is null the lifted comparison yields false, so
                // any present rate counts as valid.
                _isFirstCycleDiffValidByRange = !IsFirstCycleDiffValidByValue ? false
                                                : (FirstCycleDiffRate == null) ? false
                                                : (Math.Abs(FirstCycleDiffRate.Value) > PatternValidRange) ? false
                                                : true;

                return _isFirstCycleDiffValidByRange;
            }
        }

        /// <summary>
        ///  검침결과 정보(2회차 시작 지침)
        /// </summary>
        public double? SecondCycleStartMeterValue
        {
            get
            {
                return this._secondCycleStartMeterValue;
            }
            set
            {
                SetProperty(ref _secondCycleStartMeterValue, value, nameof(SecondCycleStartMeterValue));
            }
        }

        /// <summary>
        ///  검침결과 정보(2회차 종료 지침)
        /// </summary>
        public double? SecondCycleEndMeterValue
        {
            get
            {
                return this._secondCycleEndMeterValue;
            }
            set
            {
                SetProperty(ref _secondCycleEndMeterValue, value, nameof(SecondCycleEndMeterValue));
            }
        }

        /// <summary>
        /// 검침결과 정보(2회차 사용량)
        /// </summary>
        public double? SecondCycleUsageValue
        {
            get
            {
                return this._secondCycleUsageValue;
            }
            set
            {
                if (SetProperty(ref _secondCycleUsageValue, value, nameof(SecondCycleUsageValue)))
                {
                    // Only second-cycle flags depend on this usage.
                    OnPropertyChanged(nameof(IsSecondCycleDiffValidByValue));
                    OnPropertyChanged(nameof(IsSecondCycleDiffValidByRange));
                }
            }
        }

        /// <summary>
        /// 검침결과 정보(2회차 사용량 差異)
        /// </summary>
        public double? SecondCycleDiff
        {
            get
            {
                return this._secondCycleDiff;
            }
            set
            {
                if (SetProperty(ref _secondCycleDiff, value, nameof(SecondCycleDiff)))
                {
                    // The same three-state rule as the first cycle applies: null or zero gives
                    // null, positive gives true, negative gives false.
                    IsSecondCycleDiffIncrease = (_secondCycleDiff != null && _secondCycleDiff != 0) ? (_secondCycleDiff > 0) : null;

                    OnPropertyChanged(nameof(IsSecondCycleDiffValidByValue));
                    OnPropertyChanged(nameof(IsSecondCycleDiffValidByRange));
                }
            }
        }

        /// <summary>
        /// 검침결과 정보(2회차 사용량 差異率)
        /// </summary>
        public double? SecondCycleDiffRate
        {
            get
            {
                return this._secondCycleDiffRate;
            }
            set
            {
                // As with the first cycle, setting the rate raises no validity notice.
                SetProperty(ref _secondCycleDiffRate, value, nameof(SecondCycleDiffRate));
            }
        }

        /// <summary>
        /// 검침결과 정보(2회차 사용량 증減 여부)
        /// </summary>
        public bool? IsSecondCycleDiffIncrease
        {
            get
            {
                return this._isSecondCycleDiffIncrease;
            }
            set
            {
                SetProperty(ref _isSecondCycleDiffIncrease, value, nameof(IsSecondCycleDiffIncrease));
            }
        }
        
        /// <summary>
        /// 검침결과 정보(2회차 사용량 差異値 유효 여부)
        /// </summary>
        public bool IsSecondCycleDiffValidByValue
        {
            get
            {
                // The value is recomputed on every read and is true only when both BaseUsageValue
                // and SecondCycleUsageValue are present. There is no setter, unlike the
                // first-cycle counterpart.
                _isSecondCycleDiffValidByValue = (BaseUsageValue == null || SecondCycleUsageValue == null) ? false : true;

                return _isSecondCycleDiffValidByValue;
            }
        }

        /// <summary>
        /// 검침결과 정보(2회차 사용량 差異率 유효 여부)
        /// </summary>
        public bool IsSecondCycleDiffValidByRange
        {
            get
            {
                // This uses the same rule as the first cycle. Example: a rate of 8 against a range
                // of 10 is valid, and 10.1 is not. A null range lets any present rate pass.
                _isSecondCycleDiffValidByRange = !IsSecondCycleDiffValidByValue ? false
                                                : (SecondCycleDiffRate == null) ? false
                                                : (Math.Abs(SecondCycleDiffRate.Value) > PatternValidRange) ? false
                                                : true;

                return _isSecondCycleDiffValidByRange;
            }
        }

        #endregion

        #region implement/override

        /// <summary>
        /// VM을 초기화한다
        /// </summary>
        /// <param name="caller">호출자</param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// LoadAsync
        /// </summary>
        /// <param name="loadParam">파라미터</param>
        /// <param name="caller">호출자</param>
        /// <returns>작업 결과</returns>
        public override Task LoadAsync(Object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// VM을 Destroy한다
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed so the item view models are released while the
            // base state is still intact.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 資源を解放する
        /// </summary>
        /// <param name="disposing">マネージャーリソースを解放するかどうか</param>
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard keeps the items from being disposed twice when Dispose is
            // called again.
            if (!disposedValue)
            {
                // マネージャーリソースの解放（管理しているオブジェクト）
                if (disposing)
                {
                    if (MeteringResultItemList.IsNullOrEmpty() == false)
                    {
                        // Items are disposed before the list is cleared, because after Clear they
                        // can no longer be reached through the list. Null entries are skipped.
                        foreach(var meteringResultItem in MeteringResultItemList)
                        {
                            meteringResultItem?.Dispose();
                        }

                        MeteringResultItemList.Clear();
                        // Assigning null through the property, not the field, runs the list
                        // setter. That also resets MeteringResultItemListCount to 0 and
                        // MeteringResultItemFirst to null.
                        MeteringResultItemList = null;
                    }
                    // MeteringResultItemFirst is released here as well, for the case where the
                    // list was already empty or null and the block above did not run.
                    MeteringResultItemFirst?.Dispose();
                    MeteringResultItemFirst = null;

                    // The sign list is cleared only when its runtime type implements
                    // IList<AbnormalUsedType>. Other sequences are just dropped by setting the
                    // property to null.
                    if (AbnormalSignList.IsNullOrEmpty() == false)
                    {
                        (AbnormalSignList as IList<AbnormalUsedType>)?.Clear();
                        AbnormalSignList = null;
                    }
                }
            }

            // Base.Dispose runs on every call, whether or not this class had anything left to
            // release.
            base.Dispose(disposing);
        }

        #endregion // END implement/override

    }
}
