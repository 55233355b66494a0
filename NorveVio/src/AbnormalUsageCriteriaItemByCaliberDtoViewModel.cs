/*
 * Holds one caliber entry of an abnormal-usage detection criterion: an identifier key generated at
 * construction by Util.CreateUniqueKeyOnUUID, an integer caliber and its unit text. Caliber starts
 * at 0 and CaliberUnit starts at mm until a caller sets them. The two are stored separately, so
 * changing the unit does not rescale the number.
 */
using LanvoRix;
using FensaTia;
using System.Threading.Tasks;

namespace NorveVio
{
    public class AbnormalUsageCriteriaItemByCaliberDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// C# runs field initializers before the base constructor, so each new instance already
        /// carries its key when base(parentViewModel) executes.
        /// </summary>
        private string _abnormalThresSettingExceptKey = Util.CreateUniqueKeyOnUUID();
        /// <summary>
        /// 구경
        /// </summary>
        private int _caliber;
        /// <summary>
        /// 구경 단위 (Default: "mm")
        /// </summary>
        private string _caliberUnit = "mm";

        public AbnormalUsageCriteriaItemByCaliberDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "이상사용량 감지기준 항목 - 구경별 DTO VM";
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
        /// 구경
        /// </summary>
        public int Caliber
        {
            get => _caliber;
            set => SetProperty(ref _caliber, value);
        }
        /// <summary>
        /// 구경 단위 (Default: "mm")
        /// </summary>
        public string CaliberUnit
        {
            get => _caliberUnit;
            set => SetProperty(ref _caliberUnit, value);
        }

        /// <summary>
        /// Forwarding caller preserves the name of whoever called this override.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
