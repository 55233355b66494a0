/*
 * Converts service response DTOs for re-registration history, meter work history, authority, user
 * and division data into view models, and converts the re-registration detail view model and the
 * meter work history query back into request DTOs. List responses become paging result view models
 * that copy the filtered count, total page count and page index from the response. The authority,
 * user and division list mappers first check the response with IsValidGetResponseBaseDTO and
 * return nothing on failure. They then drop null rows and rows whose key is blank. Each row is
 * converted by another overload of this partial class.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;

namespace NorveVio;

public static partial class DtoExtensions
{
    /// <summary>
    /// Rows are projected lazily with Select, so each row is converted every time the resulting
    /// sequence is enumerated, not here.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this SuyonggaReRegistHisListResponseDTO self)
    {
        var first = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i));

        return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, first);
    }

    /// <summary>
    /// A null detail throws. The nested re-registration item and the image list are optional and
    /// stay null when missing instead of becoming empty.
    /// </summary>
    public static DetailViewReRegistSiteInfoDtoViewModel ToQuarelixBasicType(this SuyonggaReRegistResponseDTO self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        return new DetailViewReRegistSiteInfoDtoViewModel
        {
            ReRegistSiteInfoItem = self.SuyonggaReRegist is null ? null : ToQuarelixBasicType(self.SuyonggaReRegist),
            ImgList = self.ImgList?.Select(i => ToQuarelixBasicType(i)),
        };
    }

    /// <summary>
    /// Reverses the detail mapping above. Images go through ToDtoHisSuyonggaMaintenanceImgType, so
    /// the image DTO type differs from the one the forward mapping reads.
    /// </summary>
    public static SuyonggaReRegistResponseDTO ToDtoType(this DetailViewReRegistSiteInfoDtoViewModel self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        return new SuyonggaReRegistResponseDTO
        {
            SuyonggaReRegist = self.ReRegistSiteInfoItem is null ? null : ToDtoType(self.ReRegistSiteInfoItem),
            ImgList = self.ImgList?.Select(i => ToDtoHisSuyonggaMaintenanceImgType(i)),
        };
    }

    public static MeterEquipJobResultHisListRequestDTO ToDtoType(this MeterUnitFacilityWorkHistoryQueryParameterDtoViewModel self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // Precondition: the current filter item must be a
        // QueryFilterByMeterUnitFacilityWorkHistoryDtoViewModel. The as-cast otherwise yields
        // null, and reading StartDate below throws.
        var filterVM = self.QueryFilterVM.CurrentQueryFilterItem as QueryFilterByMeterUnitFacilityWorkHistoryDtoViewModel;
        // The payload of every toggle item is sent, checked or not, because no filter is applied
        // before Select.
        var masStatusList = self.ToggleFilterVM.MeterJobAsCompanyStatusList.Select(i => i.Payload);
        var equipStatusList = self.ToggleFilterVM.MeterJobEquipStatusList.Select(i => i.Payload);
        var imgOutStatusList = self.ToggleFilterVM.MeterJobImgOutStatusList.Select(i => i.Payload);

        return new MeterEquipJobResultHisListRequestDTO()
        {
            FromDateTime = filterVM.StartDate,
            ToDateTime = filterVM.EndDate,
            SuyName = filterVM.SuyonggaName,
            MeterJobAsCompanyStatusList = masStatusList,
            MeterJobEquipStatusList = equipStatusList,
            MeterJobImgOutStatusList = imgOutStatusList,
        };
    }

    /// <summary>
    /// Besides the rows, rebuilds the three toggle filter lists from the response so the view shows
    /// the server's checked, marking and count values.
    /// </summary>
    public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this MeterEquipJobResultHisListResponseDTO self)
    {
        var first = self.DataList.Select(i => ToQuarelixBasicSuyonggaTotalInfoType(i));

        // 검색 필터
        var masStatusList = self.MeterJobAsCompanyStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));

        // The equipment labels come from the display-name attribute of ItemId cast to MngType, not
        // from ItemName as in the other two lists.
        var equipStatusList = self.MeterJobEquipStatusList.Select(i => new SelectableItemViewModel<FilterStatusInfo>(((MngType)i.ItemId).GetDisplayAttributeInfo(DisplayAttrType.NAME), i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1));

        var imgOutStatusList = self.MeterJobImgOutStatusList.Select(i =>
        {
            var item = new SelectableItemViewModel<FilterStatusInfo>(i.ItemName, i.IsChecked, i, true, i.IsMarking, false, 0, i.Cnt1);
            // Colours image-output items by ItemId. For example, an ItemId equal to 반영요청_자료출력_완료
            // gives Print and one equal to 반영요청_자료출력_미완료 gives NoPrint. Any other value falls back
            // to Default.
            item.DataColorType = (MeterJobResultApplyRequest)i.ItemId switch
            {
                MeterJobResultApplyRequest.반영요청_자료출력_완료 => DataColorType.Print,
                MeterJobResultApplyRequest.반영요청_자료출력_미완료 => DataColorType.NoPrint,
                _ => DataColorType.Default,
            };
            return item;
        });

        // 추가 필터대상 객체 추가로 ViewModel로 묶어서 처리
        MeterUnitFacilityWorkHistoryDtoViewModel attachedData = new()
        {
            MeterJobAsCompanyStatusList = masStatusList,
            MeterJobEquipStatusList = equipStatusList,
            MeterJobImgOutStatusList = imgOutStatusList,
        };

        // The filter lists travel to the view in AttachedData alongside the paged rows.
        return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, first)
        {
            AttachedData = attachedData,
        };
    }

    public static PaginationQueryResultItemViewModel<AuthorityItemInfo> ToQuarelixBasicType(this AuthorityListResponseDTO self)
    {
        // An invalid response yields null, not an empty page, so callers must check for null.
        if (self.IsValidGetResponseBaseDTO() == false)
        {
            return null;
        }

        IEnumerable<AuthorityItemInfo> result = Enumerable.Empty<AuthorityItemInfo>();

        // Skips null rows and rows with a blank AuthorityKey. For example, three rows where one
        // key is "  " give two items, while the counts passed below still come from the response
        // unchanged.
        var first = self.DataList.Where(i => i is not null && string.IsNullOrWhiteSpace(i.AuthorityKey) == false);

        // If no row survives, result stays the empty sequence set above rather than null.
        if (first.Any())
        {
            var second = first.Select(i => ToQuarelixBasicType(i));
            if (second.IsNullOrEmpty() == false)
            {
                result = second;
            }
        }

        return new PaginationQueryResultItemViewModel<AuthorityItemInfo>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, result);
    }

    public static SystemConfigAuthorityInfoResultDtoViewModel ToQuarelixBasicType(this AuthorityInfoResponseDTO self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // A missing AuthorityInfo throws ArgumentNullException, because the menu flags below
        // depend on it.
        var authorityInfo = self.AuthorityInfo?.ToQuarelixBasicType() ?? throw new ArgumentNullException(nameof(AuthorityInfo));
        // ToList materializes the converted items, so the NodeType and MenuType changes made in
        // the loop below stay on the returned objects. A lazy Select would rebuild the items on
        // each enumeration and lose those changes.
        var menuTemplateInfoList = self.PcMenuTemplateMapList?.Select(i => ToQuarelixBasicType(i)).ToList();
        // PC menu items get a node and menu type only when the authority is a PC user; otherwise
        // they are returned as converted.
        if (menuTemplateInfoList.IsNullOrEmpty() == false && authorityInfo.IsPcUser == true)
        {
            foreach (var item in menuTemplateInfoList)
            {
                item.NodeType = LanvoRix.NodeType.PC;
                // A MenuId not defined in MenuType falls back to 0. For example, an undefined id
                // yields (MenuType)0 instead of an unnamed enum value.
                item.MenuType = (MenuType)(Enum.IsDefined(typeof(MenuType), item.MenuId) ? item.MenuId : 0);
            }
        }

        var menuTemplateInfoListByMobile = self.MobileMenuTemplateMapList?.Select(i => ToQuarelixBasicType(i)).ToList();
        if (menuTemplateInfoListByMobile.IsNullOrEmpty() == false && authorityInfo.IsMobileUser == true)
        {
            foreach (var item in menuTemplateInfoListByMobile)
            {
                item.NodeType = LanvoRix.NodeType.MOBILE;
                // Same fallback as for PC, but checked against MenuTypeMobile.
                item.MenuType = (MenuTypeMobile)(Enum.IsDefined(typeof(MenuTypeMobile), item.MenuId) ? item.MenuId : 0);
            }
        }

        return new SystemConfigAuthorityInfoResultDtoViewModel
        {
            AuthorityItem = authorityInfo,
            MenuTemplateInfoList = menuTemplateInfoList,
            MenuTemplateInfoByMobileList = menuTemplateInfoListByMobile,
        };
    }

    public static PaginationQueryResultItemViewModel<UserItemInfoExtensionDtoViewModel> ToQuarelixBasicType(this UserInfoListResponseDTO self)
    {
        // An invalid response yields the default value, like the authority list mapper.
        if (self.IsValidGetResponseBaseDTO() == false)
        {
            return default;
        }

        IEnumerable<UserItemInfoExtensionDtoViewModel> result = Enumerable.Empty<UserItemInfoExtensionDtoViewModel>();

        // Filters on UserSeqKey the same way the authority list filters on AuthorityKey.
        var first = self.DataList.Where(i => i is not null && string.IsNullOrWhiteSpace(i.UserSeqKey) == false);

        if (first.Any())
        {
            var second = first.Select(i => ToQuarelixBasicType(i));
            if (second.IsNullOrEmpty() == false)
            {
                result = second;
            }
        }

        return new PaginationQueryResultItemViewModel<UserItemInfoExtensionDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, result);
    }

    public static SystemConfigUserInfoResultDtoViewModel ToQuarelixBasicType(this UserInfoResponseDTO self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // UserInfo is required and throws when missing. The alarm receive info below is optional
        // and stays null.
        var userInfo = self.UserInfo?.ToQuarelixBasicType() ?? throw new ArgumentNullException(nameof(UserInfo));
        var user2AlarmRecv = self.UserAlarmRcvInfo is null ? null : ToQuarelixBasicType(self.UserAlarmRcvInfo);

        // This list is left lazy and is null when the response has no alarm receive items.
        var rcvItemList = self.UserAlarmRcvItemList?.Select(i => ToQuarelixBasicType(i));

        return new SystemConfigUserInfoResultDtoViewModel
        {
            UserItem = userInfo,
            UserAlarmReceiveInfo = user2AlarmRecv,
            UserAlarmReceiveInfoItemList = rcvItemList,
        };
    }

    public static PaginationQueryResultItemViewModel<DivisionInfoDtoViewModel> ToQuarelixBasicType(this DivisionInfoListResponseDTO self)
    {
        if (self.IsValidGetResponseBaseDTO() == false)
        {
            return null;
        }

        IEnumerable<DivisionInfoDtoViewModel> result = Enumerable.Empty<DivisionInfoDtoViewModel>();

        // Keeps only non-null rows with a non-blank DivisionKey. The lazy projection is assigned
        // directly, without the second emptiness check used by the other list mappers.
        var first = self.DataList.Where(i => i is not null && string.IsNullOrWhiteSpace(i.DivisionKey) == false);

        if (first.Any())
        {
            result = first.Select(i => ToQuarelixBasicType(i));
        }

        return new PaginationQueryResultItemViewModel<DivisionInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, result);
    }
}
