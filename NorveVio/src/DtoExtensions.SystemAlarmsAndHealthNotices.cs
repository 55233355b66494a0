/*
 * Converts system alarm queries and health alarm notices between wire DTOs and view models, in
 * both directions. Paged alarm responses become paged view models and back, with each item
 * converted by per-item mappings elsewhere in this partial class. Health notices carry audit
 * fields through FromBaseHis and ToBaseHis, and their base time travels as a fourteen-digit
 * yyyyMMddHHmmss string.
 */
using System;
using System.Linq;
using FensaTia;
using DorleZo;
using MelvaNex;
using LanvoRix;

namespace NorveVio;

public static partial class DtoExtensions
{
    public static GetSystemAlarmRequestDTO ToDtoType(this LanvoRix.SystemAlaramRequestDtoMessage self)
    {
        return new GetSystemAlarmRequestDTO
        {
            ServerCode = self.ServerCode,
            ProductCode = self.ProductCode
        };
    }
    
    public static PaginationQueryResultItemViewModel<SystemMessageItemViewModel>? ToQuarelixBasicType(this GetSystemAlarmResponseDTO self)
    {
        PaginationQueryResultItemViewModel<SystemMessageItemViewModel>? ret = null;
        // An invalid response yields null rather than an empty page, so callers must check the
        // result before use.
        if (self.IsValidGetResponseBaseDTO() == false)
        {
            return ret;
        }

        // Null entries are skipped. The query is deferred, so item conversion runs only when the
        // page's items are enumerated.
        var items = self.DataList
            .Where(i => i is not null)
            .Select(i => new SystemMessageItemViewModel(i.AlarmTitle!)
            {
                MessageItem = i.ToQuarelixBasicType()
            });
        
        ret = new PaginationQueryResultItemViewModel<SystemMessageItemViewModel>(
            self.FilteredResultCount,
            self.TotalPageCount,
            self.PageIndex,
            items);

        return ret;
    }

    public static GetSystemAlarmResponseDTO ToDtoType(this PaginationQueryResultItemViewModel<SystemMessageItemViewModel> self)
    {
        // TotalCount and FilteredResultCount both take TotalItemsCount, so a response converted to
        // a view model and back loses any difference between the two counts.
        return new GetSystemAlarmResponseDTO
        {
            TotalCount = self.TotalItemsCount,
            FilteredResultCount = self.TotalItemsCount,
            TotalPageCount = self.TotalPagesCount,
            PageIndex = self.CurrentPageIndex,
            DataList = self.Items.Where(i => i is not null).Select(i => i.MessageItem.ToDtoType())
        };
    }

    public static HealthAlarmNoticeInfoDtoViewModel ToQuarelixBasicType(this HealthAlarmNoticeDTO self)
    {
        // A null notice throws instead of producing an empty view model.
        if (self is null)
        {
            throw new ArgumentNullException(nameof(HealthAlarmNoticeDTO));
        }
        var baseSummary = self.FromBaseHis();
        var parsedDate = self.BaseDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
        return new HealthAlarmNoticeInfoDtoViewModel(null)
        {
            SaveTime = baseSummary.SaveTime,
            SaveUserID = baseSummary.SaveUserID,
            SaveUserSequenceID = baseSummary.SaveUserSequenceID,
            SaveUserInfo = baseSummary.SaveUserInfo,
            ModifyTime = baseSummary.ModifyTime,
            ModifyUserID = baseSummary.ModifyUserID,
            ModifyUserSequenceID = baseSummary.ModifyUserSequenceID,
            ModifyUserInfo = baseSummary.ModifyUserInfo,
            BaseDateTime = parsedDate,
            ProductCode = self.ProductCode,
            WTutCode = self.ServerCode,
            SystemAlarmTarget = self.SystemAlarmTarget,
            SystemAlarmType = self.SystemAlarmType,
            ItemName = self.ItemName,
            ItemStatus = self.ItemStatus,
            ItemValue1 = self.ItemValue1,
            ItemValue2 = self.ItemValue2,
            ItemValue3 = self.ItemValue3,
            Note = self.Note
        };
    }
    
    public static HealthAlarmNoticeDTO ToDtoType(this HealthAlarmNoticeInfoDtoViewModel self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(HealthAlarmNoticeInfoDtoViewModel));
        }
        // The deconstruction order must match the tuple ToBaseHis returns, because the names here
        // do not bind by position.
        var (SaveDt, SaveUser, UpdateDt, UpdateUser) = self.ToBaseHis();
        var dateString = self.BaseDateTime.ToString("yyyyMMddHHmmss");
        return new HealthAlarmNoticeDTO
        {
            DataSaveDt = SaveDt,
            DataSaveUser = SaveUser,
            LastUpdateDt = UpdateDt,
            LastUpdateUser = UpdateUser,
            BaseDt = dateString,
            ProductCode = self.ProductCode,
            ServerCode = self.WTutCode,
            SystemAlarmTarget = self.SystemAlarmTarget,
            SystemAlarmType = self.SystemAlarmType,
            ItemName = self.ItemName,
            ItemStatus = self.ItemStatus,
            ItemValue1 = self.ItemValue1,
            ItemValue2 = self.ItemValue2,
            ItemValue3 = self.ItemValue3,
            Note = self.Note
        };
    }
}
