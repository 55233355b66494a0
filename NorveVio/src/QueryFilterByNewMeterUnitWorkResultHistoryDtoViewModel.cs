/*
 * Configures a meter filter with a fixed QueryFilterGroup, UseDateFixed set to true, a shared
 * ViewModelMain reference and a SuyonggaName text raised through SetProperty. Initialisation and
 * loading pass straight to the base class.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public class QueryFilterByNewMeterUnitWorkResultHistoryDtoViewModel : QueryFilterBaseDtoViewModel
    {
        /// <summary>
        /// Null until SuyonggaName is set.
        /// </summary>
        private string _suyonggaName;
        public QueryFilterByNewMeterUnitWorkResultHistoryDtoViewModel(ViewModelBase parentViewModel = null) : base(
            2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "계량기 작업결과이력(신설) 조회필터 DTO  VM";
            QueryFilterGroup = QueryFilterGroupType.계량기;
            UseDateFixed = true;
            MainVM = ViewModelMain.Instance;
        }
        /// <summary>
        /// Init-only, so an object initializer can replace the ViewModelMain.Instance stored by the
        /// constructor.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public string SuyonggaName
        {
            get => _suyonggaName;
            set => SetProperty(ref _suyonggaName, value);
        }
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
