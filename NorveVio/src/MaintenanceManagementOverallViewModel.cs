/*
 * Coordinates the maintenance overview screen: it owns seven board view models, reacts to checks
 * in the side panel's target filter tree, and copies the chosen filter type and target IDs into
 * each board's query parameters. Setting SelectedMenuType rebuilds the filter type list, restores
 * the filter selection saved for that menu in MainVM.SideFilterSelectionStateDict, and starts that
 * board's LoadAsync. LoadAsync is the usual entry point: it resets the tree, may preselect the
 * user's own meter-man node, then sets SelectedMenuType. The checked-items handler writes to the
 * same per-menu dictionary that the setter reads back.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// Runs no queries itself: every search is delegated to a board view model, and this class only
/// routes filter state between the side panel, the boards and the shared MainVM.
/// </summary>
public class MaintenanceManagementOverallViewModel : BaseOverallViewModel {

	#region Declares
	/// <summary>
	/// Backing field for SidePanelVM; its TargetFilterVM supplies the checked tree items, and it
	/// must be replaced only through the property so the change handler moves with it.
	/// </summary>
	MaintenanceManagementSidePanelViewModel _sidePanelVM;
	/// <summary>
	/// Board view models created in the constructor with this instance as parent; each exposes a
	/// QueryParameterVM that the filter handler and the menu setter fill before a query runs.
	/// </summary>
	ChangeStatusOfRemoteTargetNoticeBoardViewModel _changeStatusOfRemoteTargetNoticeBoardVM;
	SuyonggaMemoManagementNoticeBoardViewModel _suyonggaMemoManagementNoticeBoardVM;
	MaintenanceNoticeBoardViewModel _maintenanceNoticeBoardVM;
	ASRequestNoticeBoardViewModel _aSRequestNoticeBoardVM;
	ASGrantManageBoardViewModel _aSGrantManageBoardVM;
	BusinessManagementNoticeBoardViewModel _businessManagementNoticeBoardVM;
	ComplaintManagementNoticeBoardViewModel _complaintManagementNoticeBoardVM;

	/// <summary>
	/// Not created by the constructor; the filter handler writes to it only once it has been
	/// assigned, and only for the block and district filter types.
	/// </summary>
	MeterByAlertAndAbnormalStatusAnalysisViewModel _meterByAlertAndAbnormalStatusAnalysisVM;
	/// <summary>
	/// Backing field for SelectedMenuType; the setter's body reads this field directly after
	/// SetProperty has stored the new menu.
	/// </summary>
	MenuType _selectedMenuType;
	/// <summary>
	/// Created on first read of SelectedSelectionChangedCommand's getter and reused afterwards, so
	/// bindings all share one command instance.
	/// </summary>
	RelayCommand<object> _selectionChangedCommand;

	#endregion Declares

	#region Ctor
	/// <summary>
	/// The parent view model is handed to the base class; the side panel is not set here, so the
	/// filter handler stays detached until SidePanelVM is assigned.
	/// </summary>
	public MaintenanceManagementOverallViewModel(
		ViewModelBase parentViewModel = null) : base(parentViewModel) {
			// Label passed to the base view model to identify this instance.
			WhoAmI = "유지관리 종합정보화면 VM";
			// MainVM must be set before UserInfo, because the user info is read from
			// MainVM.AppConfig on the next line.
			MainVM = ViewModelMain.Instance;
			UserInfo = MainVM.AppConfig.UserInfo;
			// All seven boards exist from construction onward, which is why most board accesses
			// below only guard against null after Dispose has cleared them.
			ChangeStatusOfRemoteTargetNoticeBoardVM = new(this);
			SuyonggaMemoManagementNoticeBoardVM = new(this);
			MaintenanceNoticeBoardVM = new(this);
			ASRequestNoticeBoardVM = new(this);
			ASGrantManageBoardVM = new(this);
			BusinessManagementNoticeBoardVM = new(this);
			ComplaintManagementNoticeBoardVM = new(this);

	}
	#endregion Ctor


	#region Database Properties

	/// <summary>
	/// Shared singleton holding the per-menu filter state, manual link config, function menu list
	/// and sub panel; init-only, assigned once in the constructor.
	/// </summary>
	public ViewModelMain MainVM { get; init; }
	/// <summary>
	/// Supplies AsCompanyRole, AuthorityItemInfo, UserName and MeterManId, which decide the offered
	/// filter types and whether the user's own meter-man node is preselected.
	/// </summary>
	public UserItemInfo UserInfo { get; set; }
	#endregion Database Properties

	#region CustomProperties
	/// <summary>
	/// Moves the checked-items handler from the old side panel's filter to the new one, so only the
	/// current panel can trigger query updates on this view model.
	/// </summary>
	public MaintenanceManagementSidePanelViewModel SidePanelVM {
		get => _sidePanelVM;
		set {
			// Detaching first keeps a replaced panel from still calling into this view model, and
			// keeps the handler from being attached twice when a panel is assigned again.
			if(_sidePanelVM is not null) {
				_sidePanelVM.TargetFilterVM.CheckedItemCollectionChanged
					-= TargetFilterVM_CheckedItemCollectionChanged;
			}

			// The result of SetProperty is ignored: the handler is detached and reattached even
			// when the same panel is assigned again.
			_ = SetProperty(ref _sidePanelVM, value);

			// Assigning null, as Dispose does, skips this step and leaves the handler detached.
			if(_sidePanelVM is not null) {
				_sidePanelVM.TargetFilterVM.AddCheckedItemCollectionChangedEvent(
					TargetFilterVM_CheckedItemCollectionChanged);
			}
		}
	}
	/// <summary>
	/// Runs whenever the filter tree's checked items change, and is also called directly by
	/// LoadAsync with null arguments, so it must not rely on sender or e. It reads the current
	/// filter type and checked items, maps each item to an ID by type, writes filter type and IDs
	/// into every board's query parameters, and saves a copy of the selection under
	/// SelectedMenuType. Only on the remote-target board menu does it also fill MenuSetting and
	/// SummaryVM and await a summary query.
	/// </summary>
	private async void TargetFilterVM_CheckedItemCollectionChanged(
		object sender,
		NotifyCollectionChangedEventArgs e
	) {
		// Logged on every call, including the direct call from LoadAsync.
		LogUtil.AddLog($"TargetFilterVM_CheckedItemCollectionChanged");

#region 상태저장
		// A non-empty selection applies IDs and saves state; an empty one takes the else branch,
		// which sends empty ID lists and leaves the saved state untouched.
		if(!SidePanelVM.TargetFilterVM.CheckedItems.IsNullOrEmpty()) {
			// 조회의뢰조건 설정
			// 메뉴별 필터타입, 필터키워드, 체크된필터항목ID리스트 저장, 2025.02.02.
			Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> tf = null;
			// Makes sure an entry exists for the current menu; if the selection then turns out to
			// contain no item of the expected type, this empty entry is what remains saved.
			if(!MainVM.SideFilterSelectionStateDict
				.TryGetValue(SelectedMenuType, out tf)) {
				tf = new();
				MainVM.SideFilterSelectionStateDict.Add(SelectedMenuType, tf);
			}

			// Each case casts the checked items to the tree item type for that filter and reads a
			// different ID from its payload; the five handled cases share the same order of
			// writes.
			switch(SidePanelVM.TargetFilterVM.SelectedTargetFilterType) {
				// Meter-man filter: items are TreeViewItemByMeterManInfoViewModel and the ID is
				// MeterManId.
				case TargetFilterType.사업소_검침원: {
					IEnumerable<TreeViewItemByMeterManInfoViewModel> selItems =
						SidePanelVM.TargetFilterVM.CheckedItems
							.OfType<TreeViewItemByMeterManInfoViewModel>();
					// OfType keeps only items of the matching runtime type, so if the checked
					// items belong to another tree, for example block items while the meter-man
					// filter is selected, nothing is applied or saved.
					if(selItems.IsNullOrEmpty()) {
						break;
					} else {
						// MenuSetting and SummaryVM are written, and the summary query is run,
						// only while the remote-target board is the current menu; the other boards
						// only receive query parameters.
						if(SelectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판) {
							// Created on demand so the three setting writes below cannot hit a
							// null MenuSetting.
							if(ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting is null) {
								ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting = new();
							}
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterKeyword
									= SidePanelVM.TargetFilterVM.SearchKeyword;
							// Select over OfType is a deferred LINQ query: the IDs are read from
							// CheckedItems each time the list is enumerated, not copied at this
							// point.
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetIdList = selItems
									.Select(i => i.Payload.MeterManId);
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.TargetIdList = selItems
									.Select(i => i.Payload.MeterManId);
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.SummaryVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							// SummaryVM gets the same filter and IDs before the summary query
							// below is awaited; the handler returns to its caller at that await,
							// and the board updates below run only after the query completes.
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.SummaryVM.TargetIdList = selItems
									.Select(i => i.Payload.MeterManId);
							// 기본검색
							await ChangeStatusOfRemoteTargetNoticeBoardVM.QuerySummaryAsync(
								ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM);
						}
						// The other boards receive only filter type and IDs;
						// BusinessManagementNoticeBoardVM is not updated here in any case.
						if(SuyonggaMemoManagementNoticeBoardVM is not null) {
							SuyonggaMemoManagementNoticeBoardVM
								.QueryParameterVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							SuyonggaMemoManagementNoticeBoardVM
								.QueryParameterVM.TargetIdList = selItems
									.Select(i => i.Payload.MeterManId);
						}
						if(MaintenanceNoticeBoardVM is not null) {
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.MeterManId);
						}
						if(ASRequestNoticeBoardVM is not null) {
							ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.MeterManId);
						}
						if(ASGrantManageBoardVM is not null) {
							ASGrantManageBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASGrantManageBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.MeterManId);
						}
						if(ComplaintManagementNoticeBoardVM is not null) {
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.MeterManId);
						}
						// A fresh dictionary replaces whatever was saved before, so each menu
						// keeps only the latest filter type; ToList takes a copy of the items now,
						// so later changes to CheckedItems do not alter it.
						tf = new();
						tf.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType,
							selItems.ToList());
					}

					// Overwrites the entry, possibly the empty one added above, with the new
					// one-entry dictionary for this menu.
					MainVM.SideFilterSelectionStateDict[SelectedMenuType] = tf;

					break;
				}
				// Block filter: items are TreeViewItemByBlockInfoViewModel and the ID is BlockId;
				// unlike the meter-man case, the analysis view model is updated too.
				case TargetFilterType.사업소_블록: {
					IEnumerable<TreeViewItemByBlockInfoViewModel> selItems =
						SidePanelVM.TargetFilterVM.CheckedItems
							.OfType<TreeViewItemByBlockInfoViewModel>();
					if(selItems.IsNullOrEmpty()) {
						break;
					} else {
						if(SelectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판) {
							if(ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting is null) {
								ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting = new();
							}
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterKeyword
									= SidePanelVM.TargetFilterVM.SearchKeyword;
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetIdList = selItems.Select(i => i.Payload.BlockId);
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.TargetIdList
									= selItems.Select(i => i.Payload.BlockId);
							ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetIdList
								= selItems.Select(i => i.Payload.BlockId);
							// 기본검색
							await ChangeStatusOfRemoteTargetNoticeBoardVM.QuerySummaryAsync(
								ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM);
						}
						if(SuyonggaMemoManagementNoticeBoardVM is not null) {
							SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.BlockId);
						}
						if(MaintenanceNoticeBoardVM is not null) {
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.BlockId);
						}
						if(ASRequestNoticeBoardVM is not null) {
							ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.BlockId);
						}
						if(ASGrantManageBoardVM is not null) {
							ASGrantManageBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASGrantManageBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.BlockId);
						}
						if(ComplaintManagementNoticeBoardVM is not null) {
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.BlockId);
						}
						// Filled only when assigned; its MenuSetting gets type, keyword and block
						// IDs, and its query parameters get the same type and IDs, but no query is
						// started here.
						if(MeterByAlertAndAbnormalStatusAnalysisVM is not null) {
							if(MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting is null) {
								MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new();
							}
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
								.SelectedTargetFilterKeyword
									= SidePanelVM.TargetFilterVM.SearchKeyword;
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
								.SelectedTargetIdList = selItems.Select(i => i.Payload.BlockId);
							MeterByAlertAndAbnormalStatusAnalysisVM
								.QueryParameterVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MeterByAlertAndAbnormalStatusAnalysisVM
								.QueryParameterVM.TargetIdList
									= selItems.Select(i => i.Payload.BlockId);
						}

						// Same snapshot as in the meter-man case, saved under the current menu
						// below.
						tf = new();
						tf.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType,
							selItems.ToList());
					}

					MainVM.SideFilterSelectionStateDict[SelectedMenuType] = tf;

					break;
				}
				// Administrative-district filter: items are TreeViewItemByDistrictInfoViewModel
				// and the ID is LocGovId.
				case TargetFilterType.사업소_행정동: {
					IEnumerable<TreeViewItemByDistrictInfoViewModel> selItems =
						SidePanelVM.TargetFilterVM.CheckedItems
							.OfType<TreeViewItemByDistrictInfoViewModel>();
					if(selItems.IsNullOrEmpty()) {
						break;
					} else {
						if(SelectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판) {
							if(ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting is null) {
								ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting = new();
							}
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterKeyword
									= SidePanelVM.TargetFilterVM.SearchKeyword;
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetIdList
									= selItems.Select(i => i.Payload.LocGovId);
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.TargetIdList
									= selItems.Select(i => i.Payload.LocGovId);
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.SummaryVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.SummaryVM.TargetIdList
									= selItems.Select(i => i.Payload.LocGovId);
							// 기본검색
							await ChangeStatusOfRemoteTargetNoticeBoardVM.QuerySummaryAsync(
								ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM);
						}
						if(SuyonggaMemoManagementNoticeBoardVM is not null) {
							SuyonggaMemoManagementNoticeBoardVM
								.QueryParameterVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							SuyonggaMemoManagementNoticeBoardVM
								.QueryParameterVM.TargetIdList
									= selItems.Select(i => i.Payload.LocGovId);
						}
						if(MaintenanceNoticeBoardVM is not null) {
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.LocGovId);
						}
						if(ASRequestNoticeBoardVM is not null) {
							ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.LocGovId);
						}
						if(ASGrantManageBoardVM is not null) {
							ASGrantManageBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASGrantManageBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.LocGovId);
						}
						if(ComplaintManagementNoticeBoardVM is not null) {
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.LocGovId);
						}
						// In this case the analysis view model's MenuSetting receives the filter
						// type and keyword but no ID list; the IDs go only to its
						// QueryParameterVM.
						if(MeterByAlertAndAbnormalStatusAnalysisVM is not null) {
							if(MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting is null) {
								MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new();
							}
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
								.SelectedTargetFilterKeyword
									= SidePanelVM.TargetFilterVM.SearchKeyword;
							MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM
								.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM
								.TargetIdList
									= selItems.Select(i => i.Payload.LocGovId);
						}
						// Stores the district items as a list under the selected filter type.
						tf = new();
						tf.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType,
							selItems.ToList());
					}
					MainVM.SideFilterSelectionStateDict[SelectedMenuType] = tf;

					break;
				}
				// Legal-district filter: uses the same district tree item type and LocGovId as the
				// administrative-district case, so only SelectedTargetFilterType tells the two
				// apart downstream.
				case TargetFilterType.사업소_법정동: {
					IEnumerable<TreeViewItemByDistrictInfoViewModel> selItems =
						SidePanelVM.TargetFilterVM.CheckedItems
							.OfType<TreeViewItemByDistrictInfoViewModel>();
					if(selItems.IsNullOrEmpty()) {
						break;
					} else {
						if(SelectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판) {
							if(ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting is null) {
								ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting = new();
							}
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterKeyword
									= SidePanelVM.TargetFilterVM.SearchKeyword;
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetIdList = selItems.Select(i => i.Payload.LocGovId);
							ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
								.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
								.TargetIdList = selItems.Select(i => i.Payload.LocGovId);
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.SummaryVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetIdList
								= selItems.Select(i => i.Payload.LocGovId);
							// 기본검색
							await ChangeStatusOfRemoteTargetNoticeBoardVM.QuerySummaryAsync(
								ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM);
						}
						if(SuyonggaMemoManagementNoticeBoardVM is not null) {
							SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.LocGovId);
						}
						if(MaintenanceNoticeBoardVM is not null) {
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.LocGovId);
						}
						if(ASRequestNoticeBoardVM is not null) {
							ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.LocGovId);
						}
						if(ASGrantManageBoardVM is not null) {
							ASGrantManageBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASGrantManageBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.LocGovId);
						}
						if(ComplaintManagementNoticeBoardVM is not null) {
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.LocGovId);
						}
						// Here the analysis view model's MenuSetting also receives the LocGovId
						// list.
						if(MeterByAlertAndAbnormalStatusAnalysisVM is not null) {
							if(MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting is null) {
								MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new();
							}
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
								.SelectedTargetFilterKeyword
									= SidePanelVM.TargetFilterVM.SearchKeyword;
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
								.SelectedTargetIdList
									= selItems.Select(i => i.Payload.LocGovId);
							MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM
								.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM
								.TargetIdList
									= selItems.Select(i => i.Payload.LocGovId);
						}

						tf = new();
						tf.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType,
							selItems.ToList());
					}
					MainVM.SideFilterSelectionStateDict[SelectedMenuType] = tf;

					break;
				}
				// Project company filter: items are TreeViewItemByProjectCompanyInfoViewModel and
				// the ID is ProjectCompanyMapId; the analysis view model is not touched in this
				// case.
				case TargetFilterType.사업_단말기업체: {
					IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> selItems =
						SidePanelVM.TargetFilterVM.CheckedItems
							.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
					if(selItems.IsNullOrEmpty()) {
						break;
					} else {
						if(SelectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판) {
							if(ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting is null) {
								ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting = new();
							}
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterKeyword
									= SidePanelVM.TargetFilterVM.SearchKeyword;
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetIdList = selItems
									.Select(i => i.Payload.ProjectCompanyMapId);
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.TargetIdList = selItems
									.Select(i => i.Payload.ProjectCompanyMapId);
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.SummaryVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetIdList
								= selItems.Select(i => i.Payload.ProjectCompanyMapId);
							// 기본검색
							await ChangeStatusOfRemoteTargetNoticeBoardVM.QuerySummaryAsync(
								ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM);
						}
						if(SuyonggaMemoManagementNoticeBoardVM is not null) {
							SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.ProjectCompanyMapId);
						}
						if(MaintenanceNoticeBoardVM is not null) {
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.ProjectCompanyMapId);
						}
						if(ASRequestNoticeBoardVM is not null) {
							ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.ProjectCompanyMapId);
						}
						if(ASGrantManageBoardVM is not null) {
							ASGrantManageBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASGrantManageBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.ProjectCompanyMapId);
						}
						if(ComplaintManagementNoticeBoardVM is not null) {
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= selItems.Select(i => i.Payload.ProjectCompanyMapId);
						}

						tf = new();
						tf.Add(SidePanelVM.TargetFilterVM.SelectedTargetFilterType,
							selItems.ToList());
					}
					MainVM.SideFilterSelectionStateDict[SelectedMenuType] = tf;

					break;
				}
				// A relational range pattern over the enum's underlying values: every type from
				// 사업소_사용자 through 사업_단말기업체_통신_프로토콜타입 is logged as a warning and ignored, leaving
				// boards and saved state as they were.
				case >= TargetFilterType.사업소_사용자 and <= TargetFilterType.사업_단말기업체_통신_프로토콜타입: {
					LogUtil.AddLog(
						$"다른화면 필터타입, 분리처리 필요!:"
						+ $"{SidePanelVM.TargetFilterVM.SelectedTargetFilterType}",
						LogType.WARN);
					break;
				}
				// Any other filter type throws; since the handler is async void, the exception is
				// not returned to a caller as a Task.
				default: {
					throw new ArgumentException(nameof(TargetFilterType));
				}
			}
		} else {
			// No items checked: each board keeps the current filter type but gets an empty ID
			// list, and the saved per-menu state is not changed.
			switch(SidePanelVM.TargetFilterVM.SelectedTargetFilterType) {
				case TargetFilterType.사업소_검침원: {
					// On the remote-target board, MenuSetting, query parameters and summary are
					// cleared to empty ID lists and the summary query is rerun with them.
					if(SelectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판
						&& ChangeStatusOfRemoteTargetNoticeBoardVM is not null) {
						if(ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting is null) {
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting = new();
						}
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
							.SelectedTargetFilterKeyword
								= SidePanelVM.TargetFilterVM.SearchKeyword;
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
							.SelectedTargetIdList = Enumerable.Empty<int>();
						ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
							.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
							.TargetIdList = Enumerable.Empty<int>();
						ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetIdList
							= Enumerable.Empty<int>();
						// 기본검색
						await ChangeStatusOfRemoteTargetNoticeBoardVM.QuerySummaryAsync(
							ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM);
					}

					// The other boards receive the filter type with an empty ID list; none of them
					// queries here.
					if(SuyonggaMemoManagementNoticeBoardVM is not null) {
						SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(MaintenanceNoticeBoardVM is not null) {
						MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ASRequestNoticeBoardVM is not null) {
						ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ASGrantManageBoardVM is not null) {
						ASGrantManageBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ASGrantManageBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ComplaintManagementNoticeBoardVM is not null) {
						ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}

					break;
				}
				case TargetFilterType.사업소_블록: {
					if(SelectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판
						&& ChangeStatusOfRemoteTargetNoticeBoardVM is not null) {
						if(ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting is null) {
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting = new();
						}
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
							.SelectedTargetFilterKeyword
								= SidePanelVM.TargetFilterVM.SearchKeyword;
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
							.SelectedTargetIdList = Enumerable.Empty<int>();
						ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
							.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
							.TargetIdList = Enumerable.Empty<int>();
						ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetIdList
							= Enumerable.Empty<int>();
						// 기본검색
						await ChangeStatusOfRemoteTargetNoticeBoardVM.QuerySummaryAsync(
							ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM);
					}

					if(SuyonggaMemoManagementNoticeBoardVM is not null) {
						SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(MaintenanceNoticeBoardVM is not null) {
						MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ASRequestNoticeBoardVM is not null) {
						ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ASGrantManageBoardVM is not null) {
						ASGrantManageBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ASGrantManageBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ComplaintManagementNoticeBoardVM is not null) {
						ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					// For block filters the analysis view model is reset as well, including an
					// empty ID list in its MenuSetting.
					if(MeterByAlertAndAbnormalStatusAnalysisVM is not null) {
						if(MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting is null) {
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new();
						}
						MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
							.SelectedTargetFilterType
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
							.SelectedTargetFilterKeyword
								= SidePanelVM.TargetFilterVM.SearchKeyword;
						MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
							.SelectedTargetIdList
								= Enumerable.Empty<int>();
						MeterByAlertAndAbnormalStatusAnalysisVM
							.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MeterByAlertAndAbnormalStatusAnalysisVM
							.QueryParameterVM.TargetIdList
								= Enumerable.Empty<int>();
					}
					break;
				}
				case TargetFilterType.사업소_행정동: {
					if(SelectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판
						&& ChangeStatusOfRemoteTargetNoticeBoardVM is not null) {
						if(ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting is null) {
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting = new();
						}
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
							.SelectedTargetFilterKeyword
								= SidePanelVM.TargetFilterVM.SearchKeyword;
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
							.SelectedTargetIdList = Enumerable.Empty<int>();
						ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
							.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
							.TargetIdList = Enumerable.Empty<int>();
						ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetIdList
							= Enumerable.Empty<int>();
						// 기본검색
						await ChangeStatusOfRemoteTargetNoticeBoardVM.QuerySummaryAsync(
							ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM);
					}

					if(SuyonggaMemoManagementNoticeBoardVM is not null) {
						SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(MaintenanceNoticeBoardVM is not null) {
						MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ASRequestNoticeBoardVM is not null) {
						ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ASGrantManageBoardVM is not null) {
						ASGrantManageBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ASGrantManageBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ComplaintManagementNoticeBoardVM is not null) {
						ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					// For administrative districts the analysis view model's MenuSetting gets only
					// type and keyword, as in the checked branch.
					if(MeterByAlertAndAbnormalStatusAnalysisVM is not null) {
						if(MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting is null) {
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new();
						}
						MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
							.SelectedTargetFilterType
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
							.SelectedTargetFilterKeyword
								= SidePanelVM.TargetFilterVM.SearchKeyword;
						MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM
							.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM
							.TargetIdList
								= Enumerable.Empty<int>();
					}
					break;
				}
				case TargetFilterType.사업소_법정동: {
					if(SelectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판
						&& ChangeStatusOfRemoteTargetNoticeBoardVM is not null) {
						if(ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting is null) {
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting = new();
						}
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
							.SelectedTargetFilterKeyword
								= SidePanelVM.TargetFilterVM.SearchKeyword;
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
							.SelectedTargetIdList = Enumerable.Empty<int>();
						ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
							.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
							.TargetIdList = Enumerable.Empty<int>();
						ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetIdList
							= Enumerable.Empty<int>();
						// 기본검색
						await ChangeStatusOfRemoteTargetNoticeBoardVM.QuerySummaryAsync(
							ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM);
					}

					if(SuyonggaMemoManagementNoticeBoardVM is not null) {
						SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(MaintenanceNoticeBoardVM is not null) {
						MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ASRequestNoticeBoardVM is not null) {
						ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ASGrantManageBoardVM is not null) {
						ASGrantManageBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ASGrantManageBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ComplaintManagementNoticeBoardVM is not null) {
						ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(MeterByAlertAndAbnormalStatusAnalysisVM is not null) {
						if(MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting is null) {
							MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting = new();
						}
						MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
							.SelectedTargetFilterType
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MeterByAlertAndAbnormalStatusAnalysisVM.MenuSetting
							.SelectedTargetFilterKeyword
								= SidePanelVM.TargetFilterVM.SearchKeyword;
						MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM
							.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MeterByAlertAndAbnormalStatusAnalysisVM.QueryParameterVM
							.TargetIdList
								= Enumerable.Empty<int>();
					}
					break;
				}
				// For the project company filter the analysis view model is left unchanged,
				// matching the checked branch.
				case TargetFilterType.사업_단말기업체: {
					if(SelectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판
						&& ChangeStatusOfRemoteTargetNoticeBoardVM is not null) {
						if(ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting is null) {
							ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting = new();
						}
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
								.SelectedTargetFilterType
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
							.SelectedTargetFilterKeyword
								= SidePanelVM.TargetFilterVM.SearchKeyword;
						ChangeStatusOfRemoteTargetNoticeBoardVM.MenuSetting
							.SelectedTargetIdList = Enumerable.Empty<int>();
						ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
							.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.QueryParameterVM
							.TargetIdList = Enumerable.Empty<int>();
						ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM.TargetIdList
							= Enumerable.Empty<int>();
						// 기본검색
						await ChangeStatusOfRemoteTargetNoticeBoardVM.QuerySummaryAsync(
							ChangeStatusOfRemoteTargetNoticeBoardVM.SummaryVM);
					}
					if(SuyonggaMemoManagementNoticeBoardVM is not null) {
						SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(MaintenanceNoticeBoardVM is not null) {
						MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ASRequestNoticeBoardVM is not null) {
						ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ASGrantManageBoardVM is not null) {
						ASGrantManageBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ASGrantManageBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}
					if(ComplaintManagementNoticeBoardVM is not null) {
						ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
							= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
						ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
							= Enumerable.Empty<int>();
					}

					break;
				}
				// Same warning and no-op as in the checked branch for filter types that belong to
				// other screens.
				case >= TargetFilterType.사업소_사용자 and <= TargetFilterType.사업_단말기업체_통신_프로토콜타입: {
					LogUtil.AddLog($"다른화면 필터타입, 분리처리 필요!:"
						+ $"{SidePanelVM.TargetFilterVM.SelectedTargetFilterType}",
						LogType.WARN);
					break;
				}
				// Same exception as the checked branch for a filter type outside every handled
				// case.
				default: {
					throw new ArgumentException(nameof(TargetFilterType));
				}
			}
		}
	#endregion 상태저장
	}

	/// <summary>
	/// Board properties raise change notification through SetProperty; Dispose assigns null to each
	/// after disposing it, which is why callers test them for null.
	/// </summary>
	public ChangeStatusOfRemoteTargetNoticeBoardViewModel
		ChangeStatusOfRemoteTargetNoticeBoardVM {
		get => _changeStatusOfRemoteTargetNoticeBoardVM;
		set {
			_ = SetProperty(ref _changeStatusOfRemoteTargetNoticeBoardVM, value);
		}
	}
	public SuyonggaMemoManagementNoticeBoardViewModel
		SuyonggaMemoManagementNoticeBoardVM {
		get => _suyonggaMemoManagementNoticeBoardVM;
		set {
			_ = SetProperty(ref _suyonggaMemoManagementNoticeBoardVM, value);
		}
	}
	public MaintenanceNoticeBoardViewModel MaintenanceNoticeBoardVM {
		get => _maintenanceNoticeBoardVM;
		set {
			_ = SetProperty(ref _maintenanceNoticeBoardVM, value);
		}
	}
	public ASRequestNoticeBoardViewModel ASRequestNoticeBoardVM {
		get => _aSRequestNoticeBoardVM;
		set {
			_ = SetProperty(ref _aSRequestNoticeBoardVM, value);
		}
	}
	public ASGrantManageBoardViewModel ASGrantManageBoardVM {
		get => _aSGrantManageBoardVM;
		set {
			_ = SetProperty(ref _aSGrantManageBoardVM, value);
		}
	}
	public BusinessManagementNoticeBoardViewModel BusinessManagementNoticeBoardVM {
		get => _businessManagementNoticeBoardVM;
		set {
			_ = SetProperty(ref _businessManagementNoticeBoardVM, value);
		}
	}
	public ComplaintManagementNoticeBoardViewModel ComplaintManagementNoticeBoardVM {
		get => _complaintManagementNoticeBoardVM;
		set {
			_ = SetProperty(ref _complaintManagementNoticeBoardVM, value);
		}
	}


	/// <summary>
	/// Has no default value; until something assigns it, the null checks in the filter handler skip
	/// all writes to it.
	/// </summary>
	public MeterByAlertAndAbnormalStatusAnalysisViewModel
		MeterByAlertAndAbnormalStatusAnalysisVM {
		get => _meterByAlertAndAbnormalStatusAnalysisVM;
		set {
			_ = SetProperty(
				ref _meterByAlertAndAbnormalStatusAnalysisVM, value);
		}
	}
	/// <summary>
	/// Switching menu resets and refills the side panel filter, restores the saved selection for
	/// the new menu, seeds empty board entries in the shared state, and starts the matching board's
	/// load.
	/// </summary>
	public MenuType SelectedMenuType {
		get => _selectedMenuType;
		set {
			// The whole refresh runs only when SetProperty returns true; setting the menu that is
			// already selected leaves the panel and boards as they are.
			if(SetProperty(ref _selectedMenuType, value)) {
				ManualConfigInfo manualInfo
					= MainVM.MenuTypeManualConfigDict.GetValueOrDefault(_selectedMenuType) ?? new ManualConfigInfo();
				IsManualLinkEnabled = manualInfo.IsManualLinkEnabled;
				ManualLinkUrl = manualInfo.ManualLinkUrl;
				// Mirrored onto MainVM, which holds the copies read outside this view model.
				MainVM.IsManualLinkEnabled = IsManualLinkEnabled;
				MainVM.ManualLinkUrl = ManualLinkUrl;

				// The filter area is rebuilt only when both side panel and its filter exist; later
				// steps still use SidePanelVM without this check.
				if(SidePanelVM is not null
					&& SidePanelVM.TargetFilterVM is not null) {
					//UI
					//고객사계정일 경우 필터영역 숨기기?
					if(UserInfo.AsCompanyRole) {
						SidePanelVM.IsSidePanelFilterAreaSectionVisible = false;
					} else {
						SidePanelVM.IsSidePanelFilterAreaSectionVisible = true;
					}
					// Clearing selection, checks and type list before refilling keeps items from
					// the previous menu from being read as the new menu's selection.
					SidePanelVM.TargetFilterVM.SelectedItem = null;
					SidePanelVM.TargetFilterVM.CheckedItems.Clear();
					SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();

					//미터단선사항 등록, 조회 등
					//사용하지 않는 메뉴: 이동차량관리, 일시작동, 통신장애, EndDevice 잠금조회, 에러항목집계(그리고 모든 통신항목 조회류),
					//					이상유량/배터리 조회/ 검침값조회(퍼가기)
					//직접 구현하는 메뉴: 작동상태변경, 유지관리, 유지관리일괄관리, AS요청관리, AS부여관리, 민원관리

					if(_selectedMenuType == MenuType.유지관리종합정보_원격대상변동현황게시판) {
						// On the remote-target board only non-company users get a type, the
						// meter-man filter; company users keep the cleared empty list.
						if(!UserInfo.AsCompanyRole) {
							SidePanelVM.TargetFilterVM.TargetFilterTypeList
								= new() { TargetFilterType.사업소_검침원 };
						}
					} else {
						// Collection expression spreading one of two arrays: company role yields
						// [사업_단말기업체]; other users get five types starting with 사업소_검침원.
						SidePanelVM.TargetFilterVM.TargetFilterTypeList
							= [.. UserInfo.AsCompanyRole
								? [TargetFilterType.사업_단말기업체]
								: new[] {
									TargetFilterType.사업소_검침원,
									TargetFilterType.사업소_블록,
									TargetFilterType.사업소_행정동,
									TargetFilterType.사업소_법정동,
									TargetFilterType.사업_단말기업체
								  }
						  ];
					}

					// Picks the first offered type, for example 사업소_검침원 for a non-company user;
					// with an empty list FirstOrDefault gives the enum's default value.
					SidePanelVM.TargetFilterVM.SelectedTargetFilterType =
						SidePanelVM.TargetFilterVM.TargetFilterTypeList.FirstOrDefault();

					// Allows more than one company node to be checked at once.
					SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;
				}
				////SideMenu는 항상 표시
				MainVM.MainWindowSubPanelVM.IsSubPanelVisible = true;
				// Panel and toggle are shown for every menu here; the business board case below
				// hides them again.
				SidePanelVM.IsSidePaneToggleVisible = true;
				SidePanelVM.IsSidePanelOn = true;

				#region 조회의뢰조건 복원
				// Restores the tree's checked state for the menu from MainVM and returns a tuple
				// whose nodeidList becomes the ID list sent to the board below.
				var restoreData = SidePanelVM.TargetFilterVM.RestoreSideFilterSelectionState(
						SidePanelVM,
						_selectedMenuType,
						MainVM	
					);
                // Passed as is to the board selected in the switch below.
                IEnumerable<int> targetIdList = restoreData.nodeidList;				
                // Read after the restore so it reflects the state just restored for this menu.
                Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> restoreValue
					= MainVM.SideFilterSelectionStateDict[_selectedMenuType];

				//다른 모든 메뉴의 상태가 존재하지 않는 경우(dic이 null, 또는 dic.Count=1이면서 다른메뉴키 값을 가질 경우)
				//현재 메뉴의 상태값을 저장
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.유지관리종합정보_원격대상변동현황게시판, out Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> changeInMeterOperationStatusDic)
					|| (changeInMeterOperationStatusDic == null || changeInMeterOperationStatusDic.Count() == 0)) {   
					{
                        // Any of the seven board menus without saved state, or with an empty
                        // entry, receives the current menu's state. The same dictionary object is
                        // stored under each key, not a copy. Example: if the block filter with two
                        // blocks is saved for the maintenance board and the AS request board has
                        // no entry, opening the AS request board later starts from those two
                        // blocks.
                        MainVM.SideFilterSelectionStateDict[MenuType.유지관리종합정보_원격대상변동현황게시판] = restoreValue;
						
                    }                    
                }
                // Same seeding for the memo board; the analysis menu is not among the seven seeded
                // keys.
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.유지관리종합정보_수용가메모관리게시판, out Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> suyonggaMemoDic)
					|| (suyonggaMemoDic == null || suyonggaMemoDic.Count() == 0)) {
					MainVM.SideFilterSelectionStateDict[MenuType.유지관리종합정보_수용가메모관리게시판] = restoreValue;
                }
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.유지관리종합정보_유지관리게시판, out Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> maintenanceDic)
					|| (maintenanceDic == null || maintenanceDic.Count() == 0)) {
					MainVM.SideFilterSelectionStateDict[MenuType.유지관리종합정보_유지관리게시판] = restoreValue;
                }
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.유지관리종합정보_AS요청게시판, out Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> aSRequestDic)
					|| (aSRequestDic == null || aSRequestDic.Count() == 0)) {
                    MainVM.SideFilterSelectionStateDict[MenuType.유지관리종합정보_AS요청게시판] = restoreValue;
                }
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.유지관리종합정보_AS승인게시판, out Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> aSApprovalDic)
					|| (aSApprovalDic == null || aSApprovalDic.Count() == 0)) {
                    MainVM.SideFilterSelectionStateDict[MenuType.유지관리종합정보_AS승인게시판] = restoreValue;
                }
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.유지관리종합정보_업무관리게시판, out Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> businessDic)
					|| (businessDic == null || businessDic.Count() == 0)) {
                    MainVM.SideFilterSelectionStateDict[MenuType.유지관리종합정보_업무관리게시판] = restoreValue;
                }
                if (!MainVM.SideFilterSelectionStateDict.TryGetValue(MenuType.유지관리종합정보_민원관리게시판, out Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> complaintDic)
					|| (complaintDic == null || complaintDic.Count() == 0)) {
                    MainVM.SideFilterSelectionStateDict[MenuType.유지관리종합정보_민원관리게시판] = restoreValue;
                }
                
                // Points MainVM.CurrentTotalMenuItem at the first function menu whose MenuID
                // equals the new menu, or null when none matches.
                if(!MainVM.FunctionMenuItemsList.IsNullOrEmpty()) {
					var selectedMenuItems = MainVM.FunctionMenuItemsList
						.Where(m => m.MenuID == _selectedMenuType);
					MainVM.CurrentTotalMenuItem = selectedMenuItems.FirstOrDefault();
				}
				#endregion 조회의뢰조건 복원

				// Each case sends the restored filter to one board and starts its LoadAsync; menus
				// without a case only get the panel and state work above.
				switch(_selectedMenuType) {
					// Remote-target board: query parameters get the selected filter type and
					// restored IDs, extra filters collapse, and loading starts.
					case MenuType.유지관리종합정보_원격대상변동현황게시판: {
						if(ChangeStatusOfRemoteTargetNoticeBoardVM is not null) {
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.TargetFilter
									= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.TargetIdList = targetIdList;
							// Null-conditional assignment: skipped without error when the board
							// has no QueryFilterVM.
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.QueryParameterVM.QueryFilterVM?.ShowMoreFilters = false;
							// Started without await, since a property setter cannot await; the
							// setter returns before loading ends and the returned Task is
							// discarded.
							ChangeStatusOfRemoteTargetNoticeBoardVM
								.LoadAsync(_selectedMenuType);
						}
						
						break;
					}
					case MenuType.유지관리종합정보_수용가메모관리게시판: {
						if(SuyonggaMemoManagementNoticeBoardVM is not null) {
							SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= targetIdList;
							SuyonggaMemoManagementNoticeBoardVM.QueryParameterVM.QueryFilterVM?.ShowMoreFilters
								= false;
							SuyonggaMemoManagementNoticeBoardVM.LoadAsync(_selectedMenuType);
						}

						break;
					}
					case MenuType.유지관리종합정보_유지관리게시판: {
						if(MaintenanceNoticeBoardVM is not null) {
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							MaintenanceNoticeBoardVM.QueryParameterVM.TargetIdList
								= targetIdList;
							MaintenanceNoticeBoardVM.QueryParameterVM.QueryFilterVM?.ShowMoreFilters
								= false;
							MaintenanceNoticeBoardVM.LoadAsync(_selectedMenuType);
						}

						break;
					}
					case MenuType.유지관리종합정보_AS요청게시판: {
						if(ASRequestNoticeBoardVM is not null) {
							ASRequestNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASRequestNoticeBoardVM.QueryParameterVM.TargetIdList
								= targetIdList;
							ASRequestNoticeBoardVM.QueryParameterVM.QueryFilterVM?.ShowMoreFilters
								= false;
							ASRequestNoticeBoardVM.LoadAsync(_selectedMenuType);
						}
						break;
					}
					case MenuType.유지관리종합정보_AS승인게시판: {
						if(ASGrantManageBoardVM is not null) {
							ASGrantManageBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ASGrantManageBoardVM.QueryParameterVM.TargetIdList
								= targetIdList;
							ASGrantManageBoardVM.QueryParameterVM.QueryFilterVM?.ShowMoreFilters
								= false;
							ASGrantManageBoardVM.LoadAsync(_selectedMenuType);
						}
						break;
					}
					// The business board hides the side panel, its toggle, its filter area and the
					// sub panel, undoing the visibility set above for this menu only.
					case MenuType.유지관리종합정보_업무관리게시판: {
						SidePanelVM.IsSidePanelOn = false;
						SidePanelVM.IsSidePaneToggleVisible =  false;
						SidePanelVM.IsSidePanelFilterAreaSectionVisible = false;
						MainVM.MainWindowSubPanelVM.IsSubPanelVisible = false;

						//20240531 신규업무목록 필터검색단 불필요
						if(BusinessManagementNoticeBoardVM is not null) {
							BusinessManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							BusinessManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= targetIdList;
							BusinessManagementNoticeBoardVM.QueryParameterVM.QueryFilterVM?.ShowMoreFilters
								= false;
							BusinessManagementNoticeBoardVM.LoadAsync(_selectedMenuType);
						}
						break;
					}
					case MenuType.유지관리종합정보_민원관리게시판: {
						// The complaint board hides the sub panel but keeps the side panel shown.
						MainVM.MainWindowSubPanelVM.IsSubPanelVisible = false;
						if(ComplaintManagementNoticeBoardVM is not null) {
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetFilter
								= SidePanelVM.TargetFilterVM.SelectedTargetFilterType;
							ComplaintManagementNoticeBoardVM.QueryParameterVM.TargetIdList
								= targetIdList;
							ComplaintManagementNoticeBoardVM.QueryParameterVM.QueryFilterVM?.ShowMoreFilters
								= false;
							ComplaintManagementNoticeBoardVM.LoadAsync(_selectedMenuType);
						}
						break;
					}
				}
			}
		}
	}
	#endregion CustomProperties

	#region Commands

	/// <summary>
	/// Bound to tab selection changes; the getter builds the command on first read via the
	/// null-coalescing assignment.
	/// </summary>
	public ICommand SelectionChangedCommand {
		get {
			return _selectionChangedCommand
				??= new RelayCommand<object>(OnSelectionChanged);
		}
	}
	/// <summary>
	/// Only logs the selected object; nothing else reacts to the selection here.
	/// </summary>
	private async void OnSelectionChanged(object obj) {
		try {
			LogUtil.AddLog($"탭 선택: obj={obj}");
			
		} catch(Exception e) {
			// Errors are logged with type, message and stack trace instead of being rethrown, so a
			// failing log call cannot escape this async void method.
			LogUtil.AddLog(
				$"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}",
				LogType.ERROR);
		}
	}

	#endregion Commands

	#region BaseViewOverride
	/// <summary>
	/// Only forwards to the base initialisation, passing the caller's member name along.
	/// </summary>
	public override void InitiaizeVM(
	[CallerMemberName] string caller = "") {
		base.InitiaizeVM(caller);
	}
	/// <summary>
	/// Expects a MenuType as loadParam; it resets the side panel filter, preselects the logged-in
	/// reader for some roles, then sets SelectedMenuType, whose setter restores state and loads the
	/// board.
	/// </summary>
	public override async Task LoadAsync(
		object loadParam = null,
		[CallerMemberName] string caller = ""
	) {
		// The base load completes first, so the panel and main state it prepares are in place
		// before the filter is reset.
		await base.LoadAsync(loadParam, caller);

		// Records which menu was current and which was last accessed before this load.
		LogUtil.AddLog(
			$"CurrentTotalMenuItem = {MainVM.CurrentTotalMenuItem}"
			+ $" / LastAccessMenuItem = {MainVM.LastAccessMenuItem}");
		// Any other loadParam, including null, skips the reset and menu change and is reported as
		// an error below.
		if(loadParam is MenuType menu) {
			if(SidePanelVM is not null
				&& SidePanelVM.TargetFilterVM is not null) {
				// The previously selected node's subtree is unchecked first, then the selection
				// cleared.
				if(SidePanelVM.TargetFilterVM.SelectedItem is not null) {
					SidePanelVM.TargetFilterVM.SelectedItem.AllNodeIsChecked(false);
					SidePanelVM.TargetFilterVM.SelectedItem = null;
				}
				// Clears every remaining check, so the filter starts empty unless the preselect
				// below checks the user's own node.
				SidePanelVM.TargetFilterVM.ResetAllCheckedState();

				SidePanelVM.TargetFilterVM.ExpandAllTreeItems();

				// Rebuilds the type list from scratch; the menu setter replaces it again later for
				// the remote-target board.
				SidePanelVM.TargetFilterVM.TargetFilterTypeList.Clear();
				List<TargetFilterType> targetFilterTypeList = null;
				// Company role gets only the project company filter; every other user gets the
				// five types, which include the meter-man type checked below.
				if(UserInfo.AsCompanyRole) {
					targetFilterTypeList
						= new() { TargetFilterType.사업_단말기업체 };
                } else {
					targetFilterTypeList
						= new() {
                            TargetFilterType.사업소_검침원,
							TargetFilterType.사업소_블록,
                            TargetFilterType.사업소_행정동,
                            TargetFilterType.사업소_법정동,
                            TargetFilterType.사업_단말기업체 };
                }
				SidePanelVM.TargetFilterVM.TargetFilterTypeList
					= targetFilterTypeList;
                // As in the menu setter, the first offered type becomes selected, for example
                // 사업소_검침원 for a non-company user.
                SidePanelVM.TargetFilterVM.SelectedTargetFilterType =
					SidePanelVM.TargetFilterVM.TargetFilterTypeList.FirstOrDefault();
				SidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck = false;

                // Field workers and operators start with their own meter-man node checked, so
                // their boards open already filtered to their own work.
                if(UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.현장작업자
					|| UserInfo.AuthorityItemInfo.AuthorityType == AuthorityType.운영자) {
					// Company-role accounts have no meter-man type in the list and so skip the
					// preselect.
					if(targetFilterTypeList.Contains(TargetFilterType.사업소_검침원)) {
						// The user's name becomes the search keyword, which the handler then saves
						// into MenuSetting.
						string keyword = UserInfo.UserName;
						// Meter-man items sit two levels under CustomerByMeterManNode, so children
						// of children are flattened and filtered to the meter-man item type.
						var meterManItems
							= SidePanelVM.TargetFilterVM.CustomerByMeterManNode
								.ChildrenNodeItems
							.SelectMany(i => i.ChildrenNodeItems)
							.OfType<TreeViewItemByMeterManInfoViewModel>();
						if(!meterManItems.IsNullOrEmpty()) {
							// Matched by MeterManId; if the user has no node in the tree nothing
							// is checked and the filter stays empty.
							var item = meterManItems.FirstOrDefault(
								i => i.Payload.MeterManId == UserInfo.MeterManId);
							if(item is not null) {
								// Checks the node, refreshes the tree display and makes it the
								// selected item.
								SidePanelVM.TargetFilterVM.SearchKeyword = keyword;
								item.IsChecked = true;
								item.RefreshTree();
								SidePanelVM.TargetFilterVM.SelectedItem = item;
								// The checked collection is replaced with just this item, so the
								// handler sees exactly one reader.
								SidePanelVM.TargetFilterVM.CheckedItems.Clear();
								SidePanelVM.TargetFilterVM.CheckedItems.Add(item);

								// The handler is called directly so the checked reader is saved
								// and passed to the boards even if the collection events above did
								// not run it. It is not awaited. It runs before SelectedMenuType
								// is set, so the handler saves the selection under the menu that
								// was selected before; the line below also stores it under the
								// requested menu so the menu setter restores it.
								TargetFilterVM_CheckedItemCollectionChanged(this, null);
								MainVM.SideFilterSelectionStateDict[menu]
									= new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> {
										{ TargetFilterType.사업소_검침원, new List<TreeViewItemViewModel> { item } }
									};
							}
						}
					}
				}
			}

			// The menu setter clears the checked items and then restores from the saved state, so
			// the preselection survives only through the dictionary entry stored above; when the
			// menu is unchanged, the setter does nothing.
			SelectedMenuType = menu;
		} else {
			// Records the error for the check below.
			LogStr =
				$"loadParam type mismatch: {loadParam}";
		}
		// Any non-blank LogStr at this point, whichever code set it, is logged as an error and
		// shown in an alert on Overlay.
		if(!string.IsNullOrWhiteSpace(LogStr)) {
			LogUtil.AddLog($"{LogStr}", LogType.ERROR);
			DialogManager.Alert(Overlay, LogStr);
		}
	}
	/// <summary>
	/// Only forwards the reset to the base class.
	/// </summary>
	public override void ResetVM([CallerMemberName] string caller = "") {
		base.ResetVM(caller);
	}
	public override async Task ReLoadAsync(
			object loadParam = null,
			[CallerMemberName] string caller = ""
	) {
		// The stored LoadParam is passed on instead of the loadParam argument.
		await base.ReLoadAsync(LoadParam, caller);
	}

	/// <summary>
	/// Runs base messaging setup before assigning the shared MessagingManager instance as this view
	/// model's messaging service.
	/// </summary>
	public override void InitMessaging(
		[CallerMemberName] string caller = "") {
		base.InitMessaging(caller);

		MessagingService = MessagingManager.Instance;
	}

	#region 종료처리
	/// <summary>
	/// View의 Closing이 호출되기 직전에 호출됨
	/// 저장처리 등은 여기서 처리
	/// </summary>
	protected override void OnCloseRequested() {
		base.OnCloseRequested();
	}
	#endregion 종료처리
	/// <summary>
	/// Disposal runs before the base teardown, so the boards and side panel are released first.
	/// </summary>
	public override void Destroyed() {
		Dispose();
		base.Destroyed();
	}
	#endregion BaseViewOverride
	#region Disposable
	/// <summary>
	/// Standard dispose pattern: the disposedValue flag guards against releasing the boards twice.
	/// </summary>
	protected override void Dispose(bool disposing) {
		// 중복 호출 방지
		if(!disposedValue) {
			// 관리 대상 상태(사용자 개체)를 삭제합니다.
			if(disposing) {
				// Each board is disposed and then set to null through its property, which raises
				// change notification and makes later null checks skip it.
				ChangeStatusOfRemoteTargetNoticeBoardVM?.Dispose();
				ChangeStatusOfRemoteTargetNoticeBoardVM = null;
				SuyonggaMemoManagementNoticeBoardVM?.Dispose();
				SuyonggaMemoManagementNoticeBoardVM = null;
				MaintenanceNoticeBoardVM?.Dispose();
				MaintenanceNoticeBoardVM = null;
				ASRequestNoticeBoardVM?.Dispose();
				ASRequestNoticeBoardVM = null;
				ASGrantManageBoardVM?.Dispose();
				ASGrantManageBoardVM = null;
				BusinessManagementNoticeBoardVM?.Dispose();
				BusinessManagementNoticeBoardVM = null;
				ComplaintManagementNoticeBoardVM?.Dispose();
				ComplaintManagementNoticeBoardVM = null;
				// Setting null through the property detaches the checked-items handler from the
				// side panel's filter.
				if(SidePanelVM is not null) {
					SidePanelVM = null;
				}

			}
		}
		// The base class gets the call outside the guard, so its own handling of repeated calls
		// applies.
		base.Dispose(disposing);
	}
	#endregion Disposable
}
