using FensaTia;
using LanvoRix;
using System.Runtime.CompilerServices;


namespace NorveVio
{
    /// <summary>
    /// 구경별 잔여 내구연한 항목 Dto VM
    /// </summary>
    public class MeterRemainingDurabilityInfoItemDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="parentViewModel">Parent ViewModel</param>
        public MeterRemainingDurabilityInfoItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "구경별 잔여 내구연한 항목  DTO VM";
        }

        /// <summary>
        /// 분류 항목 Type
        /// </summary>
        private ItemType _itemType;

        /// <summary>
        /// 분류 항목 Type
        /// </summary>
        public ItemType ItemType
        {
            get { return _itemType; }

            set
            {
                SetProperty(ref _itemType, value);
            }
        }

        /// <summary>
        /// 항목 Id
        /// </summary>
        private int _itemId;

        /// <summary>
        /// 항목 Id
        /// </summary>
        public int ItemId
        {
            get { return _itemId; }

            set
            {
                SetProperty(ref _itemId, value);
            }
        }

        /// <summary>
        /// 항목 코드
        /// </summary>
        private string _itemCode;

        /// <summary>
        /// 항목 코드
        /// </summary>
        public string ItemCode
        {
            get { return _itemCode; }

            set
            {
                SetProperty(ref _itemCode, value);
            }
        }

        /// <summary>
        /// 항목명
        /// </summary>
        private string _itemName;

        /// <summary>
        /// 항목명
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }

            set
            {
                SetProperty(ref _itemName, value);
            }
        }

        /// <summary>
        /// 총 수량
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// 총 수량
        /// </summary>
        public int TotalCount
        {
            get { return _totalCount; }

            set
            {
                SetProperty(ref _totalCount, value);
            }
        }

        /// <summary>
        /// 총 비율
        /// </summary>
        private double _totalRate;

        /// <summary>
        /// 총 비율
        /// </summary>
        public double TotalRate
        {
            // No range is enforced here; the value is stored exactly as assigned.
            get { return _totalRate; }

            set
            {
                SetProperty(ref _totalRate, value);
            }
        }

        /// <summary>
        /// 잔여 내구연한 수량
        /// </summary>
        private int _remainingDurabilityCount;

        /// <summary>
        /// 잔여 내구연한 수량
        /// </summary>
        public int RemainingDurabilityCount
        {
            // Nothing here keeps this at or below TotalCount.
            get { return _remainingDurabilityCount; }

            set
            {
                SetProperty(ref _remainingDurabilityCount, value);
            }
        }

        /// <summary>
        /// 잔여 내구연한 비율
        /// </summary>
        private double _remainingDurabilityRate;

        /// <summary>
        /// 잔여 내구연한 비율
        /// </summary>
        public double RemainingDurabilityRate
        {
            // Stored as given, with no check against TotalRate or against RemainingDurabilityCount
            // divided by TotalCount.
            get { return _remainingDurabilityRate; }

            set
            {
                SetProperty(ref _remainingDurabilityRate, value);
            }
        }

        /// <summary>
        /// ItemType is printed twice and ItemId is not printed. Remaining-durability values are
        /// left out of this text.
        /// </summary>
        public override string ToString()
        {
            return $"{ItemType} / {ItemType} / {ItemCode}/ {ItemName}: TotalCount={TotalCount} / TotalRate={TotalRate}";
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Load Asynchronous
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

    }
}
