/*
 * Converts remote unit asset management view models to request DTOs, and converts a response DTO
 * back into view models. The two ToCancelDtoType overloads read the active query filter and send
 * the Payload of each item in the toggle filter lists. ToQuarelixBasicType wraps each response
 * filter entry in a SelectableItemViewModel whose payload is that entry. It collects those lists
 * in a filter view model, which it attaches to the returned page of rows. Every list is built with
 * LINQ Select, so it is computed only when enumerated.
 */
using LanvoRix;
using PellaRen;
using CommunityToolkit.Mvvm.ComponentModel;
using DorleZo;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Input;



namespace NorveVio
{
	public static partial class DtoExtensions
	{
		/// <summary>
		/// Builds the asset query request from the active query filter item and from the toggle
		/// filter selections.
		/// </summary>
		public static RmAssetManagementRequestDTO ToCancelDtoType(this RemoteUnitAssetManagementQueryParameterDtoViewModel self)
		{
			if (self == null)
				throw new ArgumentNullException(nameof(self));

			// The as cast yields null when the active filter item is of another type, and that
			// null is passed on to ToFilterRemoteUnitAssetDtoType unchanged.
			var tempFilter = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByRemoteUnitAssetManagementDtoViewModel;

			// Each list is a deferred Select, so it reflects the toggle lists at the moment the
			// request is enumerated, not when it is built.
			return new RmAssetManagementRequestDTO
			{
				FilterRmAssetInfo = tempFilter.ToFilterRemoteUnitAssetDtoType(),
				AssetStatusList = self.ToggleFilterVM.AssetStatusList.Select(i => i.Payload),
				JoJungCodeList = self.ToggleFilterVM.JoJungCodeList.Select(i => i.Payload),
				MeterTypeList = self.ToggleFilterVM.MeterTypeList.Select(i => i.Payload),
				CompanyList = self.ToggleFilterVM.CompanyList.Select(i => i.Payload),
				CommTypeList = self.ToggleFilterVM.CommTypeList.Select(i => i.Payload),
				ProtocolList = self.ToggleFilterVM.ProtocolList.Select(i => i.Payload),
				DisplayTypeList = self.ToggleFilterVM.DisplayTypeList.Select(i => i.Payload),
				DeliveryMethodList= self.ToggleFilterVM.DeliveryTypeList.Select(i => i.Payload),
			};
		}

		/// <summary>
		/// Turns a paged response into a pagination result, keeping the per-filter counts and check
		/// states for rebuilding the toggle filters.
		/// </summary>
		public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this RmAssetManagementResponseDTO self)
		{
			// Display text comes from the AssetStatus enum's display name, found by casting
			// ItemId; Cnt1 becomes the item value and IsMarking the highlight.
			var AssetStatusList = self.AssetStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(
			 displayName: ((AssetStatus)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME),
			 isSelected: i.IsChecked,
			 payload: i,
			 isEnabled: true,
			 isHighlighted: i.IsMarking,
			 itemValue: i.Cnt1)
			{
				// Picks a colour for each asset status; any ItemId not listed here, such as one
				// outside the enum, gets DataColorType.Default.
				DataColorType = ((AssetStatus)i.ItemId) switch
				{

					AssetStatus.예비기기 => DataColorType.RmUnitSpare,
					AssetStatus.해지기기 => DataColorType.RmUnitCloseOut,
					AssetStatus.운영기기 => DataColorType.RmUnitOperation,
					AssetStatus.폐기기기_불용 => DataColorType.RmUnitDispose,
					AssetStatus.예비기기_회수완료 => DataColorType.RmUnitSpareRecall,
					AssetStatus.폐기기기_분실 => DataColorType.RmUnitCloseLoss,
					AssetStatus.취소기기 => DataColorType.RmUnitCancel,
					AssetStatus.보류기기 => DataColorType.RmUnitHold,
					_ => DataColorType.Default
				}
			}); ;
			// Unlike the enum-backed lists, this one and the meter type, company and delivery
			// lists take their display text straight from ItemName.
			var JoJungCodeList = self.JoJungCodeList.Select(i => new SelectableItemViewModel<FilterStatusInfo> (
			 displayName: i.ItemName,
			 isSelected: i.IsChecked,
			 payload: i,
			 isEnabled: true,
			 isHighlighted: i.IsMarking,
			 itemValue: i.Cnt1));


			var MeterTypeList = self.MeterTypeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(
			 displayName: i.ItemName,
			 isSelected: i.IsChecked,
			 payload: i,
			 isEnabled: true,
			 isHighlighted: i.IsMarking,
			 itemValue: i.Cnt1));


			var CompanyList = self.CompanyList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(
			 displayName: i.ItemName,
			 isSelected: i.IsChecked,
			 payload: i,
			 isEnabled: true,
			 isHighlighted: i.IsMarking,
			 itemValue: i.Cnt1));


			// Communication type, protocol and display type names are looked up by casting ItemId
			// to their enums.
			var CommTypeList = self.CommTypeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(
			 displayName: ((IspCommType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME),
			 isSelected: i.IsChecked,
			 payload: i,
			 isEnabled: true,
			 isHighlighted: i.IsMarking,
			 itemValue: i.Cnt1));

			var ProtocolList = self.ProtocolList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(
			 displayName: ((ProtocolType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME),
			 isSelected: i.IsChecked,
			 payload: i,
			 isEnabled: true,
			 isHighlighted: i.IsMarking,
			 itemValue: i.Cnt1));

			// This list and the delivery list ignore IsChecked and start every item unselected.
			var DisplayTypeList = self.DisplayTypeList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(
			 displayName: ((DisplayType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME),
			 isSelected: false,
			 payload: i,
			 isEnabled: true,
			 isHighlighted: i.IsMarking,
			 itemValue: i.Cnt1));

			var DeliveryMethodList = self.DeliveryMethodList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(
			 displayName: i.ItemName,
			 isSelected: false,
			 payload: i,
			 isEnabled: true,
			 isHighlighted: i.IsMarking,
			 itemValue: i.Cnt1));

			// Built with a null argument, it serves only as a carrier for the rebuilt lists in
			// AttachedData.
			var tempFilterVM = new RemoteUnitAssetManagementDtoViewModel(null);

			tempFilterVM.AssetStatusList = AssetStatusList;
			tempFilterVM.JoJungCodeList = JoJungCodeList;
			tempFilterVM.MeterTypeList = MeterTypeList;
			tempFilterVM.CompanyList = CompanyList;
			tempFilterVM.CommTypeList = CommTypeList;
			tempFilterVM.ProtocolList = ProtocolList;
			tempFilterVM.DisplayTypeList = DisplayTypeList;
			// The response's DeliveryMethodList feeds DeliveryTypeList, the same pairing the
			// request side uses in reverse.
			tempFilterVM.DeliveryTypeList = DeliveryMethodList;

			// Each data row is converted lazily by ToQuarelixBasicSuyonggaTotalInfoType.
			var rslt_suyongaTotalInfoDtoViewModelList = self.DataList.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

			// Arguments go in this order: filtered result count, total page count, page index,
			// then the rows.
			return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, rslt_suyongaTotalInfoDtoViewModelList)
			{
				AttachedData = tempFilterVM
			};
		}
		// CanceledRmAssetManagementRequestDTO : 설치해지 회수 조건 내역 조회
		public static CanceledRmAssetManagementRequestDTO ToCancelDtoType(this InstallCancelAndRecallRmUnitManagementQueryParameterDtoViewModel self)
		{
			if (self == null)
				throw new ArgumentNullException(nameof(self));

			// The active filter item must be a date-range filter; otherwise the as cast yields
			// null.
			var tempDateTimeCondition = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByDateTimeBeginEndDtoViewModel;

			// Filter items are matched on the display name of their group rather than on the group
			// value, so any group whose display name equals that of the remote unit group also
			// matches.
			var rmUnitInfo =   
				self
				.QueryFilterVM
				.QueryFilterItems
				.Where( i=>  (i.QueryFilterGroup).GetDisplayAttributeInfo(DisplayAttrType.NAME)  == (QueryFilterGroupType.원격단말기).GetDisplayAttributeInfo(DisplayAttrType.NAME)  )
				 ;


				
			// First() throws InvalidOperationException when no remote unit filter item exists. The
			// end date goes through EndOfDay, while the start date is used unchanged.
			return new CanceledRmAssetManagementRequestDTO
			{
				FilterRmUnitInfo = rmUnitInfo.First().ToFilterRemoteUnitDtoType(),
				FromDateTime = tempDateTimeCondition.StartDate,
				ToDateTime = tempDateTimeCondition.EndDate.EndOfDay(),
				RecallStatusList = self.ToggleFilterVM.RecallStatusList.Select(i => i.Payload),
				RecallDelayList = self.ToggleFilterVM.RecallDelayList.Select(i => i.Payload),
				CancelReasonList = self.ToggleFilterVM.CancelReasonList.Select(i => i.Payload),
				CompanyList = self.ToggleFilterVM.CompanyList.Select(i => i.Payload),
				IspCommTypeList = self.ToggleFilterVM.IspCommTypeList.Select(i => i.Payload),
				RmExpireList = self.ToggleFilterVM.RmExpireList.Select(i => i.Payload),
			};
		}

	}
}
