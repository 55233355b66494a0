using FensaTia;
using PellaRen;
using DorleZo;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 유지관리에서 원격대상 변동현황 게시판의 통합조회 필터
    /// </summary>
    public class ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel : ServiceBaseViewModel
    {
        #region 운영수량 숫자 표시

        /// <summary>
        /// 운영수량
        /// </summary>
        private int _operationSuyonggaCount;
        /// <summary>
        /// 운영수량
        /// </summary>
        public int OperationSuyonggaCount
        {
            get => _operationSuyonggaCount;
            set
            {
                // The label is rebuilt only when the count changes. The label's numeric value is the raw
                // count, not a fraction; for example, a count of 120 gives the value "120" and a
                // numeric value of 120.
                if (SetProperty(ref _operationSuyonggaCount, value))
                {
                    // A new label object is assigned rather than mutated, so the binding to
                    // OperationSuyonggaCountLabel is notified through its own setter.
                    OperationSuyonggaCountLabel = new LabelValueItemViewModel(
                    label: "운영수량"
                    , value: $"{_operationSuyonggaCount}"
                    , valueNumeric: _operationSuyonggaCount
                    );
                }
            }
        }


        /// <summary>
        /// The initial label matches a count of 0, so it is correct before any count is set.
        /// Setting the count to 0 again leaves it untouched.
        /// </summary>
        private LabelValueItemViewModel _operationSuyonggaCountLabel = new LabelValueItemViewModel(
                        label: "운영수량"
                        , value: "0"
                        , valueNumeric: 0
                        );
        /// <summary>
        /// This property can also be assigned directly, which lets it drift from
        /// OperationSuyonggaCount until the count next changes.
        /// </summary>
        public LabelValueItemViewModel OperationSuyonggaCountLabel
        {
            get => _operationSuyonggaCountLabel;
            set => SetProperty(ref _operationSuyonggaCountLabel, value);
        }
        #endregion 운영수량 숫자 표시


        /// <summary>
        /// 원격단말기 분석결과 (계약여부 + 등록종류)
        /// </summary>
        private IEnumerable<SelectableItemViewModel<ItemStatusInfo>> _remoteTargetChangeStatusList = [];
        /// <summary>
        /// 원격단말기 분석결과 (계약여부 + 등록종류)
        /// </summary>
        public IEnumerable<SelectableItemViewModel<ItemStatusInfo>> RemoteTargetChangeStatusList
        {
            get => _remoteTargetChangeStatusList;
            set => SetProperty(ref _remoteTargetChangeStatusList, value);
        }

        /// <summary>
        /// Builds six fixed, unselected, countable entries: new and removed quantities for the
        /// recent day, the past week and the past month. Their order here is the order in which
        /// they are listed.
        /// </summary>
        public ChangeStatusOfRemoteTargetNoticeBoardToggleFilterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "유지관리/원격대상 변동현황게시판 통합조회 토글 필터   DTO VM";
            List<SelectableItemViewModel<ItemStatusInfo>> remoteTargetChangeStatusList = [];

            // Cnt1 starts at its default value and the item value is read from it once at
            // construction, so later changes to Cnt1 do not reach the value of this item model.
            ItemStatusInfo item = new() { ItemName = $"최근(어제/오늘) 신규 수량", Cnt1 = default };
            SelectableItemViewModel<ItemStatusInfo> itemModel = new(item.ItemName, false, payload: item, itemValue: item.Cnt1);

            remoteTargetChangeStatusList.Add(itemModel);

            // The item and itemModel variables are reused, but each entry is a new object, so the
            // six list entries do not share state.
            item = new() { ItemName = $"최근(어제/오늘) 제외 수량", Cnt1 = default };
            itemModel = new(item.ItemName, false, payload: item, itemValue: item.Cnt1);

            remoteTargetChangeStatusList.Add(itemModel);

            item = new() { ItemName = $"최근 1주 신규 수량", Cnt1 = default };
            itemModel = new(item.ItemName, false, payload: item, itemValue: item.Cnt1);

            remoteTargetChangeStatusList.Add(itemModel);

            item = new() { ItemName = $"최근 1주 제외 수량", Cnt1 = default };
            itemModel = new(item.ItemName, false, payload: item, itemValue: item.Cnt1);

            remoteTargetChangeStatusList.Add(itemModel);

            item = new() { ItemName = $"최근 1개월 신규 수량", Cnt1 = default };
            itemModel = new(item.ItemName, false, payload: item, itemValue: item.Cnt1);

            remoteTargetChangeStatusList.Add(itemModel);

            item = new() { ItemName = $"최근 1개월 제외 수량", Cnt1 = default };
            itemModel = new(item.ItemName, false, payload: item, itemValue: item.Cnt1);

            remoteTargetChangeStatusList.Add(itemModel);

            // Assigning through the property raises a change notification, even during
            // construction.
            RemoteTargetChangeStatusList = remoteTargetChangeStatusList;
        }


        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }

}
