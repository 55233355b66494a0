/*
 * Holds one Suyongga entry of an abnormal-usage detection criterion: the criterion key generated
 * at construction, the main key SuyPkMain, and an optional SuyonggaTotalInfoDtoViewModel with
 * combined details. SuyPkMain and SuyonggaTotalInfo are independent here. Assigning one never
 * fills or checks the other, so callers must keep them consistent.
 */
using LanvoRix;
using FensaTia;
using System.Threading.Tasks;

namespace NorveVio
{
    public class AbnormalUsageCriteriaItemBySuyonggaDtoViewModel : ServiceBaseViewModel
    {
        private string? _suyPkMain;
        private string _abnormalThresSettingExceptKey = Util.CreateUniqueKeyOnUUID();

        // custom view model
        private SuyonggaTotalInfoDtoViewModel? _suyonggaTotalInfo;

        public AbnormalUsageCriteriaItemBySuyonggaDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "이상사용량 감지기준 항목 - 수용가별 DTO VM";
        }

        /// <summary>
        /// 이상사용량 감지 기준 식별자
        /// </summary>
        public string AbnormalThresSettingExceptKey
        {
            get => _abnormalThresSettingExceptKey;
            set => SetProperty(ref _abnormalThresSettingExceptKey, value);
        }
        /// <summary>
        /// 수용가 주 키
        /// </summary>
        public string? SuyPkMain
        {
            get => _suyPkMain;
            set => SetProperty(ref _suyPkMain, value);
        }
        /// <summary>
        /// 수용가 종합 정보 DTO
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? SuyonggaTotalInfo
        {
            get => _suyonggaTotalInfo;
            set => SetProperty(ref _suyonggaTotalInfo, value);
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Adds no loading of its own; caller is forwarded so the base sees the original member
        /// name.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
