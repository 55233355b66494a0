/*
 * Represents one entry in a function menu: its name, description, group name, bookmark state, a
 * load parameter, authority info, and two command/parameter pairs that a view binds to run the
 * entry or toggle its bookmark. Every property is stored through SetProperty, so each change
 * raises a notification. The generic subclass ties the entry to an enum member. It rewrites Name
 * and Description from that member's display attributes whenever the member changes, and rewrites
 * GroupName whenever the group member changes. The generic menu view model assigns the shared
 * commands and sets both parameters to the entry's enum member during its initialization.
 */
using LanvoRix;
using System;
using System.Windows.Input;

namespace FensaTia
{
    public  class BaseFunctionMenuItemViewModel : ViewModelBase
    {
        #region 멤버 변수
        private int                             _id;
        private string?                         _name;
        private string?                         _description;
        private bool                            _isTotalMenu;       // 상위 그룹의 전체 메뉴인지 확인, CommonHeader 버튼에 대해서만 해당
        private bool                            _isBookMarked;
        private string?                         _groupName;
        private object?                         _loadParam;
        private bool                            _needCommonBaseData;
        private AuthorityItemInfo?              _authorityItemInfo;

        #region IRelayCommand
        private ICommand?                       _menuActionCommand;
        private object?                         _menuActionCommandParameter;
        private ICommand?                       _menuBookMarkCommand;
        private object?                         _menuBookMarkCommandParameter;
        #endregion // IRelayCommand
        #endregion // 멤버 변수

        #region Constructor

        /// <summary>
        /// ID, NeedCommonBaseData and AuthorityItemInfo are not set here, so they keep their
        /// defaults (0, false, null) until assigned.
        /// </summary>
        public BaseFunctionMenuItemViewModel(
                                        string?         name
                                        , bool          isTotalMenu                 = false
                                        , bool          isBookMarked                = false
                                        , string?       groupName                   = null
                                        , string?       description                 = null
                                        , object?       loadParam                   = null
                                        , ICommand?     menuActionCommand           = null
                                        , object?       menuActionCommandParameter  = null
                                        , ICommand?     menuBookMarkCommand         = null
                                        , object?       menuBookMarkCommandParameter= null
                                        , ViewModelBase parentViewModel             = null
                                        ) : base(parentViewModel)
        {
            Name                            = name;
            IsTotalMenu                     = isTotalMenu;
            IsBookMarked                    = isBookMarked;
            GroupName                       = groupName;
            Description                     = description;
            LoadParam                       = loadParam;
            MenuActionCommand               = menuActionCommand;
            MenuActionCommandParameter      = menuActionCommandParameter;
            MenuBookMarkCommand             = menuBookMarkCommand;
            MenuBookMarkCommandParameter    = menuBookMarkCommandParameter;
        }

        #endregion // Constructor

        #region 프로퍼티 처리
        public int ID
        {
            get => _id;
            set => SetProperty(ref _id,value);
        }
        public string? Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }
        public string? Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }
        public bool IsTotalMenu
        {
            get => _isTotalMenu;
            set => SetProperty(ref _isTotalMenu,value);
        }

        /// <summary>
        /// The menu view model reads this flag during initialization to rebuild its bookmark list,
        /// and clears it there once the bookmark limit is reached.
        /// </summary>
        public bool IsBookMarked
        {
            get => _isBookMarked;
            set => SetProperty(ref _isBookMarked, value);
        }
        public string? GroupName
        {
            get => _groupName;
            set => SetProperty(ref _groupName,value);
        }

        public object? LoadParam
        {
            get => _loadParam;
            set => SetProperty(ref _loadParam, value);
        }

        public bool NeedCommonBaseData
        {
            get => _needCommonBaseData;
            set => SetProperty(ref _needCommonBaseData, value);
        }

        public AuthorityItemInfo? AuthorityItemInfo
        {
            get => _authorityItemInfo;
            set => SetProperty(ref _authorityItemInfo, value);
        }

        #region IRelayCommand

        public ICommand? MenuActionCommand
        {
            get => _menuActionCommand;
            set => SetProperty(ref _menuActionCommand, value);
        }

        public object? MenuActionCommandParameter
        {
            get => _menuActionCommandParameter;
            set => SetProperty(ref _menuActionCommandParameter, value);
        }

        public ICommand? MenuBookMarkCommand
        {
            get => _menuBookMarkCommand;
            set => SetProperty(ref _menuBookMarkCommand, value);
        }

        public object? MenuBookMarkCommandParameter
        {
            get => _menuBookMarkCommandParameter;
            set => SetProperty(ref _menuBookMarkCommandParameter, value);
        }
        #endregion IRelayCommand
        #endregion // 프로퍼티 처리

        #region public methods

        /// <summary>
        /// Returns the display name so the entry reads sensibly wherever it is turned into text; a
        /// null Name becomes an empty string instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return Name ?? "";
        }
        #endregion // public methods
    }

    /// <summary>
    /// Binds the entry to an enum member T; Name and Description follow that member's NAME and
    /// DESCRIPTION display attributes.
    /// </summary>
    public class BaseFunctionMenuItemViewModel<T> : BaseFunctionMenuItemViewModel where T : Enum
    {
        #region 멤버 변수
        private T? _menuID;
        /// <summary>
        /// Not set by the constructor, so GroupName comes from the groupName argument until this is
        /// assigned.
        /// </summary>
        private T? _menuGroupID;
        #endregion // 멤버 변수

        #region Constructor

        /// <summary>
        /// The name and description arguments are first applied by the base constructor and are
        /// then replaced by menuID's display attributes in the body below.
        /// </summary>
        public BaseFunctionMenuItemViewModel(
                                        T               menuID
                                        , bool          isTotalMenu                 = false
                                        , bool          isBookMarked                = false
                                        , string?       name                        = null
                                        , string?       groupName                   = null
                                        , string?       description                 = null
                                        , object?       loadParam                   = null
                                        , ICommand?     menuActionCommand           = null
                                        , object?       menuActionCommandParameter  = null
                                        , ICommand?     menuBookMarkCommand         = null
                                        , object?       menuBookMarkCommandParameter= null
                                        , ViewModelBase parentViewModel             = null
                                        ) : base(name, isTotalMenu, isBookMarked, groupName, description, loadParam, menuActionCommand, menuActionCommandParameter, menuBookMarkCommand, menuBookMarkCommandParameter, parentViewModel)
        {
            // Setting MenuID refreshes Name and Description only when SetProperty reports a
            // change. The next two lines repeat that work so the attributes are also applied when
            // menuID equals the default, for example the enum member whose value is 0.
            MenuID              = menuID;
            Name        = MenuID.GetDisplayAttributeInfo<T>(DisplayAttrType.NAME);
            Description = MenuID.GetDisplayAttributeInfo<T>(DisplayAttrType.DESCRIPTION);
        }

        #endregion // Constructor

        #region 프로퍼티 처리
        public T? MenuID
        {
            get => _menuID;
            set
            {
                // SetProperty returns true only when the value actually changed, so assigning the
                // same member again does not re-read the attributes.
                if(SetProperty(ref _menuID, value))
                {
                    Name = _menuID.GetDisplayAttributeInfo<T>(DisplayAttrType.NAME);
                    Description = _menuID.GetDisplayAttributeInfo<T>(DisplayAttrType.DESCRIPTION);
                }
            }
        }
        public T? MenuGroupID
        {
            get => _menuGroupID;
            set
            {
                // GroupName is derived from MenuGroupID's NAME attribute; a later direct
                // assignment to GroupName holds only until MenuGroupID changes again.
                if(SetProperty(ref _menuGroupID, value))
                {
                    GroupName = _menuGroupID.GetDisplayAttributeInfo<T>(DisplayAttrType.NAME);
                }
            }
        }
        #endregion // 프로퍼티 처리
    }
}
