/*
 * Holds the query-filter state for the upload history of batch-registered replacement lists. The
 * constructor tags the filter group, caps the range at 365 days, sets a default window that ends
 * at the end of today, copies it into the selected dates and assigns localized titles for the
 * date, requester organization and upload file name fields.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio;

/// <summary>
/// 단말기자산관리-교체목록일괄등록업로드이력 조회필터 DTO viewmodel
/// </summary>
public class QueryFilterByChangeListBatchRegisterUploadHistoryDtoViewModel : QueryFilterBaseDtoViewModel
{
    #region // [   생성자 ]

    public QueryFilterByChangeListBatchRegisterUploadHistoryDtoViewModel(        
        ViewModelBase?
            parentViewModel = null)
            : base(2020, 2035, 1, 12, true, parentViewModel)
    {
        WhoAmI = $"교체목록일괄등록업로드이력  조회필터 DTO  VM";

        this.QueryFilterGroup = QueryFilterGroupType.교체목록일괄등록업로드이력;

        var now = DateTime.Now;

        this.DayRangeMax = 365;
        // The current time is not moved to midnight here, unlike most filters in this folder. Run
        // at 14:20, the default start is 14:20 thirty days earlier.
        this.InitDateTimeStart = now - TimeSpan.FromDays(30);
        this.InitDateTimeEnd = now.EndOfDay();
        this.StartDate = this.InitDateTimeStart;
        this.EndDate = this.InitDateTimeEnd;


        DateTitle = Res.common_RegisterStartEndDate;
        RequesterOrganizationTitle = Res.common_RequesterOrganization;
        FileNameTitle = Res.common_UploadFileName;
    }

    #endregion [   생성자 ]


    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // Passes the received caller name on, so the base sees the original caller and not the
        // name of this override.
        base.InitiaizeVM(caller);
    }


    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
