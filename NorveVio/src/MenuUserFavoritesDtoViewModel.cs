using LanvoRix;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// 즐겨찾기 메뉴 DTO VM
    /// </summary>
    public class MenuUserFavoritesDtoViewModel: ServiceBaseViewModel
    {
       
        private int _userSeqId;

        private int _menuId;
        private MenuType _menuType;
        /// <summary>
        /// New entries default to this program's node (the PC client) rather than the enum's zero value.
        /// </summary>
        private LanvoRix.NodeType _nodeType = LanvoRix.NodeType.PC;

        /// <summary>
        ///  즐겨찾기 메뉴 DTO VM 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public MenuUserFavoritesDtoViewModel(ViewModelBase? parentViewModel = null): base(parentViewModel)
        {
            WhoAmI = "즐겨찾기 메뉴 DTO VM";
        }
    
        /// <summary>
        /// 사용자 순번
        /// </summary>
        public int UserSeqId
        {
            get => _userSeqId;
            set => SetProperty(ref _userSeqId, value);
        }

        /// <summary>
        /// 메뉴 ID
        /// </summary>
		public int MenuId
        {
            get => _menuId;
            set => SetProperty(ref _menuId, value);
        }

        /// <summary>
        /// 메뉴 타입
        /// </summary>
		public MenuType MenuType
        {
            get => _menuType;
            set
            {
                // Setting the menu type also overwrites MenuId with the enum's numeric value, so
                // set MenuId after MenuType only when a different id is intended.
                if (SetProperty(ref _menuType, value))
                {
                    MenuId = (int)_menuType;
                }
            }
        }

        /// <summary>
        /// 노드 타입
        /// </summary>
		public LanvoRix.NodeType NodeType
        {
            get => _nodeType;
            set => SetProperty(ref _nodeType, value);
        }
        /// <summary>
        /// VM 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
