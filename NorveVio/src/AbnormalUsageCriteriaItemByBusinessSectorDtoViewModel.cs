/*
 * Holds one business-sector entry of an abnormal-usage detection criterion: an identifier key,
 * filled at construction from Util.CreateUniqueKeyOnUUID, and a business-sector code that stays
 * null until assigned, both set through the base SetProperty.
 */
using LanvoRix;
using FensaTia;
using System.Threading.Tasks;

namespace NorveVio
{
    public class AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel : ServiceBaseViewModel
    {
        private string _abnormalThresSettingExceptKey = Util.CreateUniqueKeyOnUUID();

        /// <summary>
        /// 업종코드
        /// </summary>
        private string? _upJongCode;

        /// <summary>
        /// WhoAmI is assigned only after base(parentViewModel) has run, so the base constructor
        /// cannot see this label.
        /// </summary>
        public AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "이상사용량 감지기준 항목 - 업종별 DTO VM";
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
        /// 업종코드
        /// </summary>
        public string? UpJongCode
        {
            get => _upJongCode;
            set => SetProperty(ref _upJongCode, value);
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// <summary>
        /// Passing caller on explicitly keeps the original caller's name; if it were omitted, the
        /// base would receive LoadAsync instead.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
