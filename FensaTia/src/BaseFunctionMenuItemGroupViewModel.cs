/*
 * Describes one group of function menu entries: a display name and description, flags for the etc,
 * additional-info and setting groups, and authority info. The generic subclass keys the group by
 * an enum member and takes the name and description from that member's NAME and DESCRIPTION
 * display attributes. It also owns the observable list of menu items that belong to the group.
 * Setting the additional-info or setting flag to true also turns on the etc flag, so those groups
 * are treated as etc groups as well.
 */
using LanvoRix;
using System;
using System.Collections.ObjectModel;

namespace FensaTia
{
    public class BaseFunctionMenuItemGroupViewModel : ViewModelBase
    {
        #region 멤버 변수
        private string?                         _menuGroupName;
        private string?                         _menuGroupDescription;
        private bool                            _isEtcGroup;
        private bool                            _isAdditionalInfoGroup;
        private bool                            _isSettingGroup;
        private AuthorityItemInfo?              _authorityItemInfo;
        #endregion // 멤버 변수

        #region Constructor

        /// <summary>
        /// Values are stored through the properties, so each one raises a change notification even
        /// during construction; a null description stays null.
        /// </summary>
        public BaseFunctionMenuItemGroupViewModel(string menuGroupName
                                        , string? menuGroupDescription = null
                                        , bool isEtcGroup = false
                                        , ViewModelBase parentViewModel = null
                                        ) : base(parentViewModel)
        {
            MenuGroupName = menuGroupName;
            MenuGroupDescription = menuGroupDescription;
            IsEtcGroup = isEtcGroup;
        }

        #endregion // Constructor

        #region 프로퍼티 처리
        public string? MenuGroupName
        {
            get => _menuGroupName;
            set => SetProperty(ref _menuGroupName, value);
        }
        public string? MenuGroupDescription
        {
            get => _menuGroupDescription;
            set => SetProperty(ref _menuGroupDescription, value);
        }

        public bool IsEtcGroup
        {
            get => _isEtcGroup;
            set => SetProperty(ref _isEtcGroup, value);
        }
        public bool IsAdditionalInfoGroup
        {
            get => _isAdditionalInfoGroup;
            set
            {
                SetProperty(ref _isAdditionalInfoGroup, value);
                // Turning the flag on forces IsEtcGroup to true, but turning it off leaves
                // IsEtcGroup unchanged.
                if (value == true)
                {
                    IsEtcGroup = true;
                }
            }
        }

        public bool IsSettingGroup
        {
            get => _isSettingGroup;
            set
            {
                SetProperty(ref _isSettingGroup, value);
                // Same rule as IsAdditionalInfoGroup: true also sets IsEtcGroup, and false does
                // not clear it.
                if (value == true)
                {
                    IsEtcGroup = true;
                }
            }
        }
        public AuthorityItemInfo? AuthorityItemInfo
        {
            get => _authorityItemInfo;
            set => SetProperty(ref _authorityItemInfo,value);
        }

        #endregion // 프로퍼티 처리
    }

    public class BaseFunctionMenuItemGroupViewModel<T> : BaseFunctionMenuItemGroupViewModel where T : Enum
    {
        #region 멤버 변수 
        private T? _menuGroupID;
        /// <summary>
        /// Starts empty; the menu view model walks these items during its initialization to wire up
        /// their commands and bookmarks.
        /// </summary>
        private ObservableCollection<BaseFunctionMenuItemViewModel<T>> _groupedMenuItems = new();
        #endregion // 멤버 변수

        #region Constructor

        /// <summary>
        /// The base constructor reads the NAME and DESCRIPTION display attributes of menuGroupID
        /// before this body runs.
        /// </summary>
        public BaseFunctionMenuItemGroupViewModel(T                 menuGroupID
                                        , bool                      isEtcGroup              = false
                                        , bool                      isAdditionalInfoGroup   = false
                                        , bool                      isSettingGroup          = false
                                        , ViewModelBase             parentViewModel         = null
                                        ) : base(menuGroupID.GetDisplayAttributeInfo(DisplayAttrType.NAME)
                                               , menuGroupID.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION)
                                               , isEtcGroup
                                               , parentViewModel
                                               )
        {
            MenuGroupID = menuGroupID;
            // These run after the base constructor has applied isEtcGroup, so a true flag here
            // overrides a false isEtcGroup; for example, (id, false, true) ends with IsEtcGroup
            // true.
            IsAdditionalInfoGroup = isAdditionalInfoGroup;
            IsSettingGroup = isSettingGroup;
        }

        #endregion // Constructor

        #region 프로퍼티 처리

        public T? MenuGroupID
        {
            get => _menuGroupID;
            set => SetProperty(ref _menuGroupID, value);
        }
        public ObservableCollection<BaseFunctionMenuItemViewModel<T>> GroupedMenuItems
        {
            get => _groupedMenuItems;
            set => SetProperty(ref _groupedMenuItems, value);
        }
        #endregion // 프로퍼티 처리
    }
}
