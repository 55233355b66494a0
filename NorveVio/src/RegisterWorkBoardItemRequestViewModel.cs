/*
 * Backs the dialog that registers an inquiry/request on the work management board, or saves edit
 * copies handed in for a set of customers. The constructor builds a blank request stamped with the
 * current user. It also fills the selection lists (work types without NONE, companies per device
 * type, target types) and sets up the title, text and attachment sections. LoadAsync can take the
 * customers and their WorkBoardItemEdit copies, and it always stamps the registration time. Ok
 * validates the sections and writes content, attachments, user and time stamps into each item of
 * WorkBoardItemRequestList, or into one new item with a fresh key. After confirmation it sends the
 * whole list in one register query, as either an insert or an update. On success or a confirmed
 * cancel, the customers' edit copies are cleared; a successful save also broadcasts a reload
 * message before closing.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Input;

/* 지역: 060.유지관리-게시판-업무관리게시판  
 * 기 능: 문의/요청 등록 ViewModel
 */
namespace NorveVio
{
    /// <summary>
    /// Inherits its dialog handling from DialogViewModel. base.Ok and base.Cancel are reached only
    /// after a successful save or a confirmed cancel, so the dialog stays open after every
    /// validation failure.
    /// </summary>
    public class RegisterWorkBoardItemRequestViewModel : DialogViewModel
	{
		#region < 생성자 >
		public RegisterWorkBoardItemRequestViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
			WhoAmI = "업무관리게시판 - 문의/요청등록   VM"; // 실 사용 VM 대조 용도

			// MainVM is the application-wide singleton. The signed-in user is read from its config
			// once here, and every user stamp in Ok uses this captured UserInfo.
			MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

			// The blank request already carries the requester. Its key, type, company and request
			// date are filled in Ok only when no edit copies were loaded.
			WorkBoardItemRequest = new WorkBoardItemDtoViewModel(null)
			{
				RequestUserInfo = UserInfo,
				ReqUserSeqId = UserInfo.UserSeqId
			};

			// NONE is left out so it cannot be picked, and Order sorts by the enum's underlying
			// value. WorkItemTypeSelected still starts as NONE.
			WorkItemTypeList =	Enum.GetValues<WorkItemType>()
									.Where( i => i != WorkItemType.NONE )
									.Order();

			// The manufacturer lists can hold one company several times. DistinctBy keeps the
			// first row per CompanyId and the result is sorted by name, so rows (7,B),(3,A),(7,B)
			// become (3,A),(7,B).
			CompanyByRemoteUnitList		= MainVM.ManufacturerCompanyByRemoteUnitList.DistinctBy( i => i.CompanyId ).OrderBy( i => i.CompanyName ).ToList();
			CompanyByMeterUnitList		= MainVM.ManufacturerCompanyByMeterUnitList.DistinctBy( i => i.CompanyId ).OrderBy( i => i.CompanyName ).ToList();
			// The SW list is copied as is, with no de-duplication or sorting. It can still be
			// assigned to CompanyList because IEnumerable<T> is covariant.
			CompanyBySWList				= MainVM.CompanyByOperationSWList.ToList();

			// Assigning CompanyList clears CompanySelected in its setter, so the first company has
			// to be selected afterwards, as the next line does. With an empty list the selection
			// stays null.
			CompanyList					= CompanyByRemoteUnitList;			
			CompanySelected				= CompanyList.FirstOrDefault();

            // Selecting the first entry below leaves the remote-unit companies as the list shown
            // at start.
            CompanyDeviceTypeList		= [ DeviceType.미지정, DeviceType.계량기, DeviceType.단말기, DeviceType.운영SW ];
			SelectedCompanyDeviceType	= CompanyDeviceTypeList.First();

            // Every target type is offered. The field default 업체 matches _isRequestTargetCompany
            // starting as true.
            RequestTargetTypeList		= Enum.GetValues<RequestTargetType>();

			RequestTitleSectionVM = new RequestTitleSectionViewModel(this)
			{
				Title						= "문의/요청 등록",

                IsContentsSectionExists		= false,
				IsTargetSectionExists		= false,
				IsTargetSectionItemListExists = false
			};

			// This single timestamp is used for the initial attachment stamps below. Ok later
			// restamps those entries with the request's ModifyTime.
			var registerDate			= DateTime.Now;
		
			// Min and max height are both 120, so the box has a fixed height. The 5 to 200
			// character limits are checked again in Ok against Contents.Length.
			ContentsInputSectionVM = new TextContentsInputViewModel(this)
			{
                ContentsMinHeight			= 120,
                ContentsLabel               = "문의/요청 내용",
				ContentsMaxLength			= 200,
				ContentsMinLength			= 5,
				ContentsMaxHeight			= 120,

				IsSubContentsExists			= false
			};

			// Falls back to false when no value is available from the main view model.
			var isFileSizeShrinkDisabled	= MainVM?.IsFileSizeShrinkDisabled ?? false;

			// The file section belongs to this view model and is disposed and nulled in
			// Dispose(bool).
			AttatchedInputSectionVM = new FileItemsViewModel(false, true, false, true, 5, null, null, false, null, false, isFileSizeShrinkDisabled, this)
			{
                Title							= "첨부파일",
				IsConstraintGuideEnabled		= true,
				IsFileDeleteEnabled				= true,
				IsFileDownloadEnabled			= false,
				AddButtonTitle					= "첨부파일"
			};

            // Any entries the file section starts with are stamped with the creating user and this
            // time.
            foreach( var add in AttatchedInputSectionVM.FileRawDataList )
			{
				add.UpdateBaseDmlData( UserInfo.UserID, UserInfo.UserSeqId, registerDate, UserInfo );
			}			
		}
		#endregion < 생성자 >

		#region < Field ✓ >
		#endregion < Field ✓ >

		#region < Property, Command: Public ✓ >
		public ViewModelMain			MainVM					{ get; init; }

		public UserItemInfo				UserInfo				{ get; set; }

		/// <summary>
		/// These are the customers handed in by LoadAsync. Their WorkBoardItemEdit copies are set
		/// to null after a successful save or a confirmed cancel.
		/// </summary>
		public IEnumerable<SuyonggaTotalInfoDtoViewModel>	TargetSuyonggaInfoList	
																{ get => _targetSuyonggaInfoList;				set => SetProperty( ref _targetSuyonggaInfoList,			value ); }

		/// <summary>
		/// Holds the items actually sent to the register query. An empty list means a new request;
		/// LoadAsync fills it with the customers' edit copies.
		/// </summary>
		public List<WorkBoardItemDtoViewModel>	WorkBoardItemRequestList	
																{ get => _workBoardItemRequestList;				set => SetProperty( ref _workBoardItemRequestList,		value ); }

		/// <summary>
		/// Collects content and attachments in Ok, which are then copied into each item of
		/// WorkBoardItemRequestList. For a new request it is itself the single item.
		/// </summary>
		public WorkBoardItemDtoViewModel		WorkBoardItemRequest	
																{ get => _workBoardItemRequest;					set => SetProperty( ref _workBoardItemRequest,			value ); }

		public RequestTitleSectionViewModel		RequestTitleSectionVM
																{ get => _requestTitleSectionVM;				set => SetProperty( ref _requestTitleSectionVM,			value ); }

		public TextContentsInputViewModel		ContentsInputSectionVM
																{ get => _contentsInputSectionVM;				set => SetProperty( ref _contentsInputSectionVM,			value ); }

		public FileItemsViewModel					AttatchedInputSectionVM
																{ get => _attatchedInputSectionVM;				set => SetProperty( ref _attatchedInputSectionVM,			value ); }

        public IEnumerable<WorkItemType>		WorkItemTypeList				
																{ get => _workItemTypeList;						set => SetProperty( ref _workItemTypeList,				value ); }

		public WorkItemType						WorkItemTypeSelected			
																{ get => _workItemTypeSelected;					set => SetProperty( ref _workItemTypeSelected,			value ); }

		/// <summary>
		/// Copied into IsTargetCompany of a new request. It is kept in step with the target type by
		/// the SelectedRequestTargetType setter.
		/// </summary>
		public bool					IsRequestTargetCompany	
																{ get => _isRequestTargetCompany;				set => SetProperty( ref _isRequestTargetCompany,			value ); }

		public IEnumerable<RequestTargetType>	RequestTargetTypeList	
																{ get => _requestTargetTypeList;				set => SetProperty( ref _requestTargetTypeList,			value ); }

		public RequestTargetType				SelectedRequestTargetType	
																{ get => _selectedRequestTargetType; set 
                                                                {
                                                                    // Recomputed only when the value really changes,
                                                                    // which is why both backing fields start as 업체 and
                                                                    // true together.
                                                                    if ( SetProperty(ref _selectedRequestTargetType, value) )
                                                                    {
                                                                        IsRequestTargetCompany = _selectedRequestTargetType == RequestTargetType.업체;
                                                                    }
                                                                }
            }


        public IEnumerable<DeviceType>			DeviceTypeList			
																{ get => _deviceTypeList;						set => SetProperty( ref _deviceTypeList,					value ); }

		public DeviceType						DeviceTypeSelected	
																{ get => _deviceTypeSelected;					set => SetProperty( ref _deviceTypeSelected,				value ); }

        public IEnumerable<DivisionInfoDtoViewModel>	DivisionList	
																{ get => _divisionList;						    set => SetProperty( ref _divisionList,						 value ); }

		public DivisionInfoDtoViewModel		DivisionSelected	
																{ get => _divisionSelected;					set => SetProperty( ref _divisionSelected,					value ); }

		public IEnumerable<string>		Org1List	
																{ get => _org1List;						    set => SetProperty( ref _org1List,						   value ); }

		public string					Org1Selected	
																{ get => _org1Selected;					    set => SetProperty( ref _org1Selected,						value ); }

		public IEnumerable<string>		Org2List	
																{ get => _org2List;						    set => SetProperty( ref _org2List,							value ); }

		public string					Org2Selected	
																{ get => _org2Selected;					    set => SetProperty( ref _org2Selected,						value ); }

		public IEnumerable<UserItemInfo>		UserList	
																{ get => _userList;						    set => SetProperty( ref _userList,							value ); }

		public UserItemInfo						UserSelected	
																{ get => _userSelected;					    set => SetProperty( ref _userSelected,						value ); }

		public IEnumerable<DeviceType>	CompanyDeviceTypeList
																{ get => _companyDeviceTypeList;			set => SetProperty(ref _companyDeviceTypeList,				value ); }

		public DeviceType				SelectedCompanyDeviceType	
																{ get => _selectedCompanyDeviceType; set 
                                                                {
                                                                    // The company list is swapped even when the value is
                                                                    // unchanged, because the SetProperty result is not
                                                                    // checked. DeviceType.미지정 matches no branch,
                                                                    // so it keeps whatever list was shown last.
                                                                    SetProperty(ref _selectedCompanyDeviceType, value);

                                                                    // Each device type maps to its own prebuilt list.
                                                                    // Because CompanyList's setter clears
                                                                    // CompanySelected on a change, picking another type
                                                                    // leaves no company selected.
                                                                    if ( _selectedCompanyDeviceType == DeviceType.단말기 )
                                                                    {
                                                                        CompanyList = CompanyByRemoteUnitList;
                                                                    }
                                                                    else if ( _selectedCompanyDeviceType == DeviceType.계량기 )
                                                                    {
                                                                        CompanyList = CompanyByMeterUnitList;
                                                                    }
                                                                    else if ( _selectedCompanyDeviceType == DeviceType.운영SW )
                                                                    {
                                                                        CompanyList = CompanyBySWList;
                                                                    }
                                                                }
                                                            }

        public IEnumerable<CompanyInfoDtoViewModel>	CompanyList	
																{ get => _companyList;						    
                                                                    set 
                                                                    {
                                                                        // The selection is cleared only when SetProperty
                                                                        // reports a different list; assigning the same list
                                                                        // keeps the current company.
                                                                        if ( SetProperty(ref _companyList, value) )
                                                                        {
                                                                            CompanySelected = null;
                                                                        }
                                                                    }
                                                                }

		/// <summary>
		/// Stays null after a list switch until the user picks a company; Ok then saves CompanyId
		/// as 0.
		/// </summary>
		public CompanyInfoDtoViewModel		CompanySelected	
																{ get => _companySelected;					    set => SetProperty( ref _companySelected,						value ); }

        public IEnumerable<CompanyInfoDtoViewModel>	CompanyByRemoteUnitList	
																{ get => _companyByRemoteUnitList;			set => SetProperty( ref _companyByRemoteUnitList,			value ); }

        public IEnumerable<CompanyInfoDtoViewModel>	CompanyByMeterUnitList	
																{ get => _companyByMeterUnitList;			set => SetProperty( ref _companyByMeterUnitList,			value ); }

		public IEnumerable<ProjectCompanyInfoDtoViewModel>	CompanyBySWList	
																{ get => _companyBySWList;					set => SetProperty( ref _companyBySWList,					value ); }

		public IEnumerable<DivisionInfoDtoViewModel>	ReqeustTargetDivisionList	
																{ get => _reqeustTargetDivisionList;		set => SetProperty( ref _reqeustTargetDivisionList,			value ); }

		public DivisionInfoDtoViewModel		SelectedDivision	
																{ get => _selectedDivision;					set => SetProperty( ref _selectedDivision,						value ); }

		public IEnumerable<string>		ReqeustTargetOrganizationList	
																{ get => _reqeustTargetOrganizationList;	set => SetProperty( ref _reqeustTargetOrganizationList,		value ); }

		public string					SelectedOrganization	
																{ get => _selectedOrganization;				set => SetProperty( ref _selectedOrganization,					value ); }

		public IEnumerable<string>		ReqeustTargetOrganizationSubList	
																{ get => _reqeustTargetOrganizationSubList; set => SetProperty( ref _reqeustTargetOrganizationSubList,	value ); }

		public string					SelectedOrganizationSub	
																{ get => _selectedOrganizationSub;					set => SetProperty( ref _selectedOrganizationSub,			value ); }

		public IEnumerable<UserItemInfo>ReqeustTargetUserList	
																{ get => _reqeustTargetUserList;					set => SetProperty( ref _reqeustTargetUserList,			value ); }

		public UserItemInfo				SelectedUser	
																{ get => _selectedUser;								set => SetProperty( ref _selectedUser,					value ); }

        #region < Command >
        /// <summary>
        /// The command is created on first read and reused after that; its CanExecute always
        /// returns true.
        /// </summary>
        public ICommand ShowSuyonggaListCommand
        { get { if (_showSuyonggaListCommand == null) _showSuyonggaListCommand = new RelayCommand<object>(OnShowSuyonggaList, CanShowSuyonggaList); return _showSuyonggaListCommand; } }

        /// <summary>
        /// Created lazily in the same way as the customer-list command; its CanExecute also always
        /// returns true.
        /// </summary>
        public ICommand RequestTargetAutoInputToggleCommand
        { get { if (_requestTargetAutoInputToggleCommand == null) _requestTargetAutoInputToggleCommand = new RelayCommand<object>(OnRequestTargetAutoInputToggle, CanRequestTargetAutoInputToggle); return _requestTargetAutoInputToggleCommand; } }
        #endregion < Command >
        #endregion < Property, Command: Public ✓ >

        #region < Command 관련 ✓ >


        #region < Manual 불러오기 ✓ >
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, opens ManualLinkUrl through the overlay in the web manual
            // menu.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }
        #endregion < Manual 불러오기 ✓ >

        #region < 수용가 목록 보기  ✓ >
        private RelayCommand<object> _showSuyonggaListCommand;
        public bool CanShowSuyonggaList(object obj)
        {
            return true;
        }

        /// <summary>
        /// Declared async void but contains no await, so it runs to completion on the caller's
        /// thread. Exceptions are logged, not rethrown, and the finally block clears IsBusy on
        /// every path.
        /// </summary>
        public async void OnShowSuyonggaList(object obj)
        {
            try
            {
                if (!CanShowSuyonggaList(obj)) return;

                LogUtil.AddLog($"수용가 목록 보기:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                LogStr = null;
                IsBusy = true;

                // The command parameter must be the customer collection. Anything else, including
                // null, shows the no-customer alert instead.
                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> selectedObj)
                {
                    // Opens the search-result screen for viewing only: every memo, AS, install and
                    // dump action is turned off, along with the OK button.
                    var suyonggaSearchResultVM	= new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, parent: this)
					{
                        Title							= Res.common_SuyonggaList,                        
                        OkContents						= Res.common_Select,
                        CancelContents					= Res.common_Exit,
                        OkButtonWidth					= 140,
                        CancelButtonWidth				= 140,
						IsShowMemoEnabled				= false,
						IsRegisterMemoEnabled			= false,
						IsRegisterASEnabled				= false,
						IsInstallDoneManagementEnabled	= false,
						IsInstallChangeManagementEnabled = false,
						IsRemoteUnitDumpAsNotAvailableEnabled = false,
						IsRemoteUnitDumpAsLostEnabled				= false,
						IsRemoteUnitInstallCancelRetrieveEnabled	= false,

						IsOkButtonVisible				= false //목록 넘기기 버튼은 표시하지 않음
					};

					// The data is loaded before the menu request, so the screen opens already
					// showing the given customers.
					suyonggaSearchResultVM.SuyonggaTotalInfoListVM.LoadData(selectedObj);

					MainVM.RequestMenu(MenuType.수용가검색결과, suyonggaSearchResultVM);

				}
				else
				{
					LogStr = Res.common_NoSelectedSuyongga; // "선택된 수용가가 없습니다.\r\n수용가를 선택해주세요!";
					LogUtil.AddLog (LogStr, logType: LogType.ERROR);

					DialogManager.Alert(this.Overlay, LogStr);
				}
			}
			catch (Exception e)
			{
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
			}
			finally
			{
				IsBusy = false;
			}
		}
        #endregion < 수용가 목록 보기  ✓ >

        #region < 요청 대상 자동입력 토글 ✓ >
        private RelayCommand<object> _requestTargetAutoInputToggleCommand;

		public bool CanRequestTargetAutoInputToggle(object obj)
		{
			return true;
		}

		public async void OnRequestTargetAutoInputToggle(object obj)
		{
			try
			{
				if (!CanRequestTargetAutoInputToggle(obj)) return;

                LogUtil.AddLog($"요청 대상 자동입력 토글 :  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
                LogStr = null;
				IsBusy = true;

				IsBusy = false;
			}
			catch (Exception e)
			{
				// This method has no finally block, so the catch block clears IsBusy on the error
				// path itself.
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);

				IsBusy = false;
			}
		}
        #endregion < 요청 대상 자동입력 토글 ✓ >	

        #region < 저장, 취소 등 command ✓ >
        #region < 저장 ✓ >
        /// <summary>
        /// Declared async void. Every early return still passes through the finally block, which
        /// resets LogStr and IsBusy, and the dialog stays open.
        /// </summary>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog( $" {OkContents}" );
				
				//확인
				if (WorkBoardItemRequest == null)
				{
					DialogManager.Alert( Overlay, Res.common_InputIsNullOrEmpty ?? "" );
					return;
				}

				// RegisterDate was set when LoadAsync ran, so the save and modify times record
				// when the dialog was loaded, not when OK was pressed.
				WorkBoardItemRequest.SaveTime	= RequestTitleSectionVM.RegisterDate;
				WorkBoardItemRequest.ModifyTime = RequestTitleSectionVM.RegisterDate;
				
				{
					{
						//(업체)확인
						if (WorkItemTypeList.IsNullOrEmpty()	)
						{
							DialogManager.Alert( Overlay, "구분 항목이 없습니다! -> 진입불가" );
							return;
						}

						if (CompanyDeviceTypeList.IsNullOrEmpty()	)
						{
							DialogManager.Alert( Overlay, "요청대상 업체  타입 목록이 없습니다! -> 진입불가" );
							return;
						}

						if (CompanyList.IsNullOrEmpty()	)
						{
							DialogManager.Alert( Overlay, $"업체 목록이 없습니다!" );
							return;
						}
					}
				
					//(내용)확인
					if (!ContentsInputSectionVM.IsContentsExists)
					{
						DialogManager.Alert( Overlay, "내용을 입력하세요!" );
						return;
					}

					WorkBoardItemRequest.ReqContent = ContentsInputSectionVM.Contents;

					//첨부파일 확인
					if (AttatchedInputSectionVM == null || AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty() || AttatchedInputSectionVM.FileItemCount <= 0)
					{
						this.Overlay.ToastAsync(Res.common_NoSelectedPhotos ?? "");
					}

					//각 원본 사진에
					if (!AttatchedInputSectionVM.FileRawDataList.IsNullOrEmpty() )
					{
						AttatchedInputSectionVM.FileRawDataList.ForEach( i =>
						{							
							i.UpdateBaseDmlData( UserInfo.UserID, UserInfo.UserSeqId, WorkBoardItemRequest.ModifyTime, UserInfo );
						});
					}			

					//결과 저장
					WorkBoardItemRequest.AttatchedPhotoFileInfoByRequestList	= AttatchedInputSectionVM.FileRawDataList;

					//(내용)길이 정합성 확인
					if (ContentsInputSectionVM.IsContentsExists)
					{
						if (ContentsInputSectionVM.ContentsMaxLength < ContentsInputSectionVM.Contents.Length)
						{
							DialogManager.Alert( Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsInputSectionVM.ContentsMaxLength}" );
							return;
						}

						if (ContentsInputSectionVM.ContentsMinLength > ContentsInputSectionVM.Contents.Length)
						{
							DialogManager.Alert( Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsInputSectionVM.ContentsMinLength}" );
							return;
						}
					}

					// A new request (no edit copies handed in) is sent as the one item this dialog fills.
					if (WorkBoardItemRequestList.IsNullOrEmpty())
					{
						// A fresh UUID key is made only for a new request. Loaded edit copies keep
						// their own WorkBoardKey, which the attachment loop below copies into
						// CustomKey.
						WorkBoardItemRequest.WorkBoardKey		= LanvoRix.Util.CreateUniqueKeyOnUUID();
						WorkBoardItemRequest.WorkItemType		= WorkItemTypeSelected;
						WorkBoardItemRequest.IsTargetCompany	= IsRequestTargetCompany;
						// CompanyId falls back to 0 when no company is selected.
						WorkBoardItemRequest.CompanyId			= CompanySelected?.CompanyId ?? 0;
						WorkBoardItemRequest.CompanyInfo		= CompanySelected;
						WorkBoardItemRequest.RequestDateTime	= RequestTitleSectionVM.RegisterDate;
						WorkBoardItemRequestList				= [WorkBoardItemRequest];
					}

					// Where is deferred, so the IsDummy filter over the list as assigned above
					// runs again each time an item's attachments are enumerated. The same
					// enumerable is handed to every item.
					var compactAttatchedPhoto	= WorkBoardItemRequest.AttatchedPhotoFileInfoByRequestList.Where( i => !i.IsDummy );

					for (int i = 0; i < WorkBoardItemRequestList.Count(); i++)
					{
						var aWorkBoardItem = WorkBoardItemRequestList.ElementAtOrDefault(i);

						aWorkBoardItem.ReqContent	= WorkBoardItemRequest.ReqContent;

						aWorkBoardItem.AttatchedPhotoFileInfoByRequestList	= compactAttatchedPhoto;

						// Items that are not done get only the modify stamps. Done items also have
						// their save time and save user overwritten with the current user.
						if (!aWorkBoardItem.IsDone)
						{
							aWorkBoardItem.ModifyTime = WorkBoardItemRequest.ModifyTime;
							aWorkBoardItem.ModifyUserID = UserInfo.UserID;
							aWorkBoardItem.ModifyUserSequenceID = UserInfo.UserSeqId;
							aWorkBoardItem.ModifyUserInfo = UserInfo;
						}
						else
						{
							aWorkBoardItem.SaveTime = WorkBoardItemRequest.SaveTime;
							aWorkBoardItem.ModifyTime = WorkBoardItemRequest.ModifyTime;
							aWorkBoardItem.SaveUserID = UserInfo.UserID;
							aWorkBoardItem.SaveUserSequenceID = UserInfo.UserSeqId;
							aWorkBoardItem.SaveUserInfo = UserInfo;
							aWorkBoardItem.ModifyUserID = UserInfo.UserID;
							aWorkBoardItem.ModifyUserInfo = UserInfo;
							aWorkBoardItem.ModifyUserSequenceID = UserInfo.UserSeqId;
						}

						//첨부파일의 키
						if (!aWorkBoardItem.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
						{
							// Each kept attachment is given the item's key and has its FileID
							// reset to 0.
							foreach (var aAttachedPhoto in aWorkBoardItem.AttatchedPhotoFileInfoByRequestList)
							{
								aAttachedPhoto.CustomKey = aWorkBoardItem.WorkBoardKey;
								aAttachedPhoto.FileID = 0;
							}
						}
						
					}
				}

                // The confirmation comes after all item fields were written, so answering no
                // leaves those changes in place and the dialog stays open.
                var result = DialogManager.ConfirmSave(this.Overlay, Res.common_SaveAsk, iconType: MessageBoxIconType.INFO);

                Console.WriteLine($"확인메시지 결과={result}");
                // Only an explicit YES continues; null or any other answer returns.
                if (!result.HasValue || result != DialogReturnType.YES)
				{
					return;
				}				

				string errorLog = null;

				// The lambda captures errorLog, which is read after the await to choose between
				// showing the alert and closing.
				await RunActionInProgressAsync(async (progress) =>
                {					
					LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", logType: LogType.DEBUG);
					
					progress?.Report(Res.common_Begin ?? "");

					// The first item's EditMode decides for the whole list. MODIFY sends every
					// item as UPDATE/요청_수정; anything else sends them as INSERT/요청_추가.
					var editMode	= WorkBoardItemRequestList.FirstOrDefault().EditMode;

					progress?.Report("AS요청 등록");
					var isModify	= editMode == EditModeType.MODIFY;
					// All items go to the server together in one register call.
					var dqr			= await MainVM.DataQueryMaintenanceManagementWorkBoardRegister(WorkBoardItemRequestList, isModify ? EldaVio.SetType.UPDATE : EldaVio.SetType.INSERT, isModify ? BoardDmlDetailType.요청_수정 : BoardDmlDetailType.요청_추가);
					if (!dqr.QueryResult.IsSuccess) errorLog = dqr.ErrorLog;

                    progress?.Report(Res.common_End ?? "");

                }, Res.common_OnQuery);

				// On failure the error is shown, and the dialog stays open with the customers'
				// edit copies untouched.
				if (!string.IsNullOrWhiteSpace(errorLog))
				{
					LogUtil.AddLog(errorLog, logType: LogType.ERROR);

					DialogManager.Alert(this.Overlay, errorLog);
				}
				else
				{
					// Clears the customers' edit copies, so a later modify call has to prepare new
					// ones.
					ResetWorkBoardItemEditInfo( TargetSuyonggaInfoList );

					// The reload targets are the current menu, the last accessed menu and this
					// one. Distinct drops repeats, so if current and last are the same menu, two
					// entries remain. A missing menu item adds NONE.
					var requestList	= new List<MenuType>()
					{
						MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
						MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
						MenuType.업무관리게시판_문의_요청등록				

                    }.Distinct().ToList();

                    var message = new DataReloadRequestMessageWithTarget<MenuType>(requestList, MenuType.업무관리게시판_문의_요청등록);

                    // MessagingService is assigned in InitMessaging. The message goes out before
                    // base.Ok closes the dialog.
                    MessagingService.SendMessage(message);

					base.Ok(obj);
                }
			}
            catch (Exception e)
            {
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);

				LogStr = "";
				IsBusy = false;
			}
            finally
            {				
				// The catch block sets the same values, so both success and error paths end with
				// LogStr empty and IsBusy false.
				LogStr = "";
				IsBusy = false;
			}
        }
        #endregion < 저장 ✓ >
        #region < 취소 ✓ >
        public override void Cancel(object obj)
        {
            // Cancel asks first. On any answer but YES, the dialog stays open and nothing is
            // reset.
            var result = DialogManager.Confirm(this.Overlay, Res.common_ExitNoSaveAsk2);
            Console.WriteLine($"확인메시지 결과={result}");

            if (result == DialogReturnType.YES) 
            {				
				ResetWorkBoardItemEditInfo( TargetSuyonggaInfoList );
				base.Cancel(obj);
            }
        }
        #endregion < 취소 ✓ >
        #endregion < 저장, 취소 등 command ✓ >
        #endregion < Command 관련 ✓ >

        #region < 화면 및 VM 초기화  ✓ >
        public override void InitiaizeVM( [CallerMemberName] string caller = "" )
        {
			// 여기서는 데이터 변딩을 하지 않고, LoadAsync 로 진입시점에서 데이터 변경이 되도록 구성

            base.InitiaizeVM( caller );
        }
        #endregion < 화면 및 VM 초기화  ✓ >

        #region < Load >
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                // Base loading finishes before IsBusy is raised. The user check below tests the
                // UserInfo captured in the constructor.
                await base.LoadAsync(loadParam, caller);
                IsBusy = true;

                if (UserInfo == null)
                {
                    LogStr = "사용자 정보가 없습니다!";
                }
                else
                {
					// A modify call hands in (customers, mode) with each customer's edit copy prepared.
					if (loadParam is ITuple { Length: 2 } tuple && tuple[0] is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetItems)
					{
						// The second tuple element is not read here. Customers without an edit
						// copy are dropped, so if none has one the list is empty and Ok treats the
						// save as a new request.
						TargetSuyonggaInfoList		= targetItems;
						WorkBoardItemRequestList	= targetItems.Select(i => i.WorkBoardItemEdit).Where(i => i != null).ToList();
					}
					#region //작업요청 섹션 시스템 정보
					// Runs for new and modify loads alike and refreshes RegisterDate, so every
					// load resets the time that Ok will save.
					UpdateRequestTitleSection(TargetSuyonggaInfoList);
                        #endregion //작업요청 섹션 시스템 정보
                    }

                // Any LogStr set during loading is logged and shown here, then cleared in the
                // finally block.
                if (!string.IsNullOrWhiteSpace(LogStr))
				{
					LogUtil.AddLog(LogStr, logType: LogType.ERROR);

					DialogManager.Alert(Overlay, LogStr);
				}
			}
			catch (Exception e)
			{
				LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", logType: LogType.ERROR);
				IsBusy = false;
			}
			finally
			{
				LogStr			= null;
				IsBusy			= false;
			}
		}

		private void UpdateRequestTitleSection(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList = null)
		{
			// This timestamp feeds SaveTime and ModifyTime in Ok, and also RequestDateTime for a
			// new request.
			RequestTitleSectionVM.RegisterDate = DateTime.Now;
			var userInfo = MainVM.AppConfig.UserInfo;
			// Reads the user from AppConfig again rather than from the UserInfo property; the
			// label looks like 'Org / Sub / Name (ID) / (phone)'.
			RequestTitleSectionVM.User = $"{userInfo.Organization} / {userInfo.OrganizationSub} / {userInfo.UserName} ({userInfo.UserID}) / ({userInfo.DepartmentPhoneNumber})";

		}

		/// <summary>
		/// 수용가정보에 포함된 업무 및 내용의  각 EDIT 정보를 초기화 한다
		/// </summary>
		/// <param name="suyonggaTotalInfoList"></param>
		private void ResetWorkBoardItemEditInfo(IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaTotalInfoList)
		{
			// A null or empty collection and any null entries are skipped.
			if (!suyonggaTotalInfoList.IsNullOrEmpty())
			{
				foreach (var aSuyongga in suyonggaTotalInfoList)
				{
					if (aSuyongga != null)
						aSuyongga.WorkBoardItemEdit = null;
				}
			}
		}
        #endregion < Load >

        #region < for Navigatable >
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // This passes the LoadParam property rather than the loadParam argument.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Set after the base call; the reload message sent by Ok depends on it.
            MessagingService = MessagingManager.Instance;
        }
        #endregion < for Navigatable >

        #region < Destroy & Dispose >
        public override void Destroyed()
        {
            // The base Dispose runs before Destroyed, so disposal happens ahead of the destroy
            // notification.
            base.Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue guards against disposing twice. The file section is released only when
            // disposing is true, and the base call always runs.
            if (!disposedValue)
            {
                if (disposing)
                {
					if (AttatchedInputSectionVM != null)
					{
						AttatchedInputSectionVM.Dispose();
						AttatchedInputSectionVM = null;
					}
				}
            }

            base.Dispose(disposing);
        }
        #endregion < Destroy & Dispose >

        #region < Variables- >

        IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList;    // 작업요청대상 수용가 정보의 리스트

		WorkBoardItemDtoViewModel		_workBoardItemRequest;
		/// <summary>
		/// Starts as an empty list, so a dialog opened without edit copies is saved as a new
		/// request.
		/// </summary>
		List<WorkBoardItemDtoViewModel>	_workBoardItemRequestList = new List<WorkBoardItemDtoViewModel>();

		RequestTitleSectionViewModel	_requestTitleSectionVM;
		TextContentsInputViewModel			_contentsInputSectionVM;

		FileItemsViewModel					_attatchedInputSectionVM;

        IEnumerable<WorkItemType>		_workItemTypeList;
		/// <summary>
		/// NONE is not offered in WorkItemTypeList, so a new request is saved with NONE unless the
		/// user selects a type.
		/// </summary>
		WorkItemType					_workItemTypeSelected	= WorkItemType.NONE;

		/// <summary>
		/// Has to agree with the default 업체 below, because the target-type setter updates this flag
		/// only on a change.
		/// </summary>
		bool						_isRequestTargetCompany = true;
		IEnumerable<RequestTargetType>	_requestTargetTypeList;
		RequestTargetType				_selectedRequestTargetType= RequestTargetType.업체;

		IEnumerable<DeviceType>			_deviceTypeList;
		DeviceType						_deviceTypeSelected	= DeviceType.미지정;

        IEnumerable<DivisionInfoDtoViewModel>	_divisionList;
		DivisionInfoDtoViewModel				_divisionSelected;
        IEnumerable<string>				_org1List;
        string							_org1Selected;
        IEnumerable<string>				_org2List;
        string							_org2Selected;
        IEnumerable<UserItemInfo>		_userList;
        UserItemInfo					_userSelected;


        IEnumerable<DeviceType>	_companyDeviceTypeList;
		DeviceType								_selectedCompanyDeviceType;

        IEnumerable<CompanyInfoDtoViewModel>	_companyList;
		CompanyInfoDtoViewModel					_companySelected;

        IEnumerable<CompanyInfoDtoViewModel>	_companyByRemoteUnitList;		
        IEnumerable<CompanyInfoDtoViewModel>	_companyByMeterUnitList;
		IEnumerable<ProjectCompanyInfoDtoViewModel>	_companyBySWList;

        IEnumerable<DivisionInfoDtoViewModel>	_reqeustTargetDivisionList;
		DivisionInfoDtoViewModel				_selectedDivision;
		IEnumerable<string>						_reqeustTargetOrganizationList;
		string									_selectedOrganization;
		IEnumerable<string>						_reqeustTargetOrganizationSubList;
		string									_selectedOrganizationSub;
		IEnumerable<UserItemInfo>				_reqeustTargetUserList;
		UserItemInfo							_selectedUser;
		#endregion < Variables >

	}
}
