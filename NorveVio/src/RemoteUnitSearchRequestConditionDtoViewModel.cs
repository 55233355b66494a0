/*
 * Holds the search type and keyword for a remote unit search as bindable properties, each stored
 * through SetProperty so bound views are notified when it is assigned. The lifecycle overrides add
 * no behaviour and only forward to the base view model.
 */
using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// 단말기 검색 요청 조건 뷰 모델
    /// </summary>
    public class RemoteUnitSearchRequestConditionDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 단말기 검색 요청 조건  VM
        /// </summary>
        public RemoteUnitSearchRequestConditionDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI is given a fixed label for this view model type on every construction.
            WhoAmI = "단말기 검색 요청 조건  DTO VM";
        }


        /// <summary> 검색 타입 </summary>
        private RmUnitSearchType _searchType;
        public RmUnitSearchType SearchType { get => _searchType; set => SetProperty(ref _searchType, value); }

        /// <summary> 검색 키워드 </summary>
        private string _searchKeyword;
        /// <summary>
        /// The keyword has no initializer, so it is null until assigned; anything reading it before
        /// a search is set up gets null, not an empty string.
        /// </summary>
        public string SearchKeyword { get => _searchKeyword; set => SetProperty(ref _searchKeyword, value); }


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Passing caller on keeps the name of the member that called this override; without it the
        /// base would receive this method's own name instead.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
