/*
 * Extends a user's basic UserItemInfo with a device type, the last login time, alarm receive
 * settings and the list of alarm items the user receives. Assigning the item list recomputes a
 * count and a display text, but only when SetProperty returns true. Because of that, the two
 * derived values follow the list only through that setter. The other properties are stored as
 * given, and initialization and loading are left to ServiceBaseViewModel.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using static LanvoRix.Util;

namespace NorveVio
{
    /// <summary>
    /// 사용자 정보 확장  DTO VM
    /// </summary>
    public class UserItemInfoExtensionDtoViewModel : ServiceBaseViewModel
    {
        #region [Constructors]

        public UserItemInfoExtensionDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사용자 정보 확장  DTO VM";
        }

        #endregion [Constructors]

        #region [Properties]

        private UserItemInfo _userItem;
        /// <summary> 사용자 기본 정보 </summary>
        public UserItemInfo UserItem
        {
            get { return _userItem; }
            set { SetProperty(ref _userItem, value); }
        }

        private DeviceType _deviceType;
        /// <summary> 유입장비 </summary>
        public DeviceType DeviceType
        {
            get { return _deviceType; }
            set { SetProperty(ref _deviceType, value); }
        }

        /// <summary>
        /// Holds DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime _lastLoginDateTime;
        /// <summary> 마지막 로그인 일시 </summary>
        public DateTime LastLoginDateTime
        {
            get { return _lastLoginDateTime; }
            set { SetProperty(ref _lastLoginDateTime, value); }
        }

        /// <summary>
        /// Starts null; nothing in this class creates a default instance.
        /// </summary>
        private UserAlarmReceiveInfoDtoViewModel _userAlarmReceiveInfo;
        /// <summary> 사용자 알람 수신 설정 정보  </summary>
        public UserAlarmReceiveInfoDtoViewModel UserAlarmReceiveInfo
        {
            get { return _userAlarmReceiveInfo; }
            set { SetProperty(ref _userAlarmReceiveInfo, value); }
        }

        /// <summary>
        /// Assigning this property is the only way the count and display text below get updated.
        /// Changing the items inside an already assigned collection leaves both unchanged.
        /// </summary>
        private IEnumerable<UserAlarmReceiveItemInfoDtoViewModel> _userAlarmReceiveInfoItemList;
        /// <summary> 사용자 알람 수신 설정 항목 정보 </summary>
        public IEnumerable<UserAlarmReceiveItemInfoDtoViewModel> UserAlarmReceiveInfoItemList
        {
            get { return _userAlarmReceiveInfoItemList; }
            set 
            { 
                // The derived values are recomputed only when SetProperty returns true; otherwise
                // both keep their previous values.
                if(SetProperty(ref _userAlarmReceiveInfoItemList, value))
                {
                    // A null or empty list gives a count of 0 and a null display text. The work
                    // board view model uses an empty string in the same case.
                    if(_userAlarmReceiveInfoItemList.IsNullOrEmpty())
                    {
                        UserAlarmReceiveInfoItemCount = 0;
                        UserAlarmReceiveInfoItemDisplay = null;
                    }
                    else
                    {
                        // The count comes from enumerating the assigned sequence.
                        UserAlarmReceiveInfoItemCount = _userAlarmReceiveInfoItemList.Count();
                        // The display text is whatever AggregatedPrint returns for the arguments
                        // true, ",", 1 and "항목"; its layout is decided by that helper.
                        UserAlarmReceiveInfoItemDisplay = _userAlarmReceiveInfoItemList.AggregatedPrint(true, ",", 1, "항목");
                    }
                }
            }
        }

        /// <summary>
        /// Null until a non-empty list is assigned.
        /// </summary>
        private string _userAlarmReceiveInfoItemDisplay;
        /// <summary> 사용자에 설정된 알람 수신 Item List Display</summary>
        public string UserAlarmReceiveInfoItemDisplay
        {
            get { return _userAlarmReceiveInfoItemDisplay; }
            set { SetProperty(ref _userAlarmReceiveInfoItemDisplay, value); }
        }

        private int _userAlarmReceiveInfoItemCount;
        /// <summary> 사용자에 설정된 알람 수신 Item List 갯수</summary>
        public int UserAlarmReceiveInfoItemCount
        {
            get { return _userAlarmReceiveInfoItemCount; }
            set { SetProperty(ref _userAlarmReceiveInfoItemCount, value); }
        }

        #endregion [Properties]

        #region [Methods]
        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


        /// <summary>
        /// 비동기 로드 
        /// </summary>
        /// <param name="loadParam">로드 파라메터</param>
        public override System.Threading.Tasks.Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion [Methods]
    }
}
