/*
 * Holds the data behind a communication-charge trend view: three sequences of trend rows, grouped
 * by ISP communication type, by charge and by asset status, each paired with a selected row. The
 * twelve IsForecast_NMonth flags are recomputed on every read from the first IspCommTypeData row
 * alone. They therefore need that sequence to be filled, with a first row carrying exactly twelve
 * monthly entries, before a reader can get a true value. Rows in CommChargeData and
 * AssetStatusData never affect those flags.
 */
using System.Runtime.CompilerServices;
using FensaTia;
using PellaRen;

namespace NorveVio;

public class CommunicationCostTrendAnalysisDtoViewModel : ServiceBaseViewModel
{
    public CommunicationCostTrendAnalysisDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "원격단말기 통신비 트랜드분석 dto  VM";
    }

    /// <summary>
    /// Starts empty rather than null, so FirstOrDefault in the forecast getters yields null and
    /// every flag reads false before any data is assigned.
    /// </summary>
    private IEnumerable<CommChargeTrendDataByIspCommType> _ispCommTypeData =
        Enumerable.Empty<CommChargeTrendDataByIspCommType>();

    public IEnumerable<CommChargeTrendDataByIspCommType> IspCommTypeData
    {
        get => _ispCommTypeData;
        set => SetProperty(ref _ispCommTypeData, value);
    }

    /// <summary>
    /// Nothing in this class ties this selection to IspCommTypeData, so the two are set
    /// independently.
    /// </summary>
    private CommChargeTrendDataByIspCommType _selectedIspCommTypeData;

    public CommChargeTrendDataByIspCommType SelectedIspCommTypeData
    {
        get => _selectedIspCommTypeData;
        set => SetProperty(ref _selectedIspCommTypeData, value);
    }

    private IEnumerable<CommChargeTrendDataByCommCharge> _commChargeData =
        Enumerable.Empty<CommChargeTrendDataByCommCharge>();

    public IEnumerable<CommChargeTrendDataByCommCharge> CommChargeData
    {
        get => _commChargeData;
        set => SetProperty(ref _commChargeData, value);
    }

    /// <summary>
    /// Pairs with CommChargeData; it is set independently of that sequence.
    /// </summary>
    private CommChargeTrendDataByCommCharge _selectedIspCommChargeData;

    public CommChargeTrendDataByCommCharge SelectedIspCommChargeData
    {
        get => _selectedIspCommChargeData;
        set => SetProperty(ref _selectedIspCommChargeData, value);
    }

    private IEnumerable<CommChargeTrendDataByAssetStatus> _assetStatusData =
        Enumerable.Empty<CommChargeTrendDataByAssetStatus>();

    public IEnumerable<CommChargeTrendDataByAssetStatus> AssetStatusData
    {
        get => _assetStatusData;
        set => SetProperty(ref _assetStatusData, value);
    }
    
    private CommChargeTrendDataByAssetStatus _selectedAssetStatusData;

    public CommChargeTrendDataByAssetStatus SelectedAssetStatusData
    {
        get => _selectedAssetStatusData;
        set => SetProperty(ref _selectedAssetStatusData, value);
    }

    /// <summary>
    /// IsForecast_NMonth reads MonthlyData index N-1, so this one reads index 0. The Count check
    /// guards every index. With twelve entries where only the last three are forecasts, months 10
    /// to 12 return true and 1 to 9 return false. With eleven entries, all twelve flags return
    /// false instead of throwing.
    /// </summary>
    public bool IsForecast_1Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[0].IsForecast;
        }
    }
    
    /// <summary>
    /// Same rule as IsForecast_1Month, reading index 1.
    /// </summary>
    public bool IsForecast_2Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[1].IsForecast;
        }
    }
    
    public bool IsForecast_3Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[2].IsForecast;
        }
    }
    
    public bool IsForecast_4Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[3].IsForecast;
        }
    }
    
    public bool IsForecast_5Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[4].IsForecast;
        }
    }
    
    public bool IsForecast_6Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[5].IsForecast;
        }
    }
    
    /// <summary>
    /// Reads index 6, the first slot of the second half-year.
    /// </summary>
    public bool IsForecast_7Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[6].IsForecast;
        }
    }
    
    public bool IsForecast_8Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[7].IsForecast;
        }
    }
    
    public bool IsForecast_9Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[8].IsForecast;
        }
    }
    
    public bool IsForecast_10Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[9].IsForecast;
        }
    }
    
    public bool IsForecast_11Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[10].IsForecast;
        }
    }
    
    /// <summary>
    /// Reads index 11, the last slot the twelve-entry check allows.
    /// </summary>
    public bool IsForecast_12Month
    {
        get
        {
            var firstTypeData = IspCommTypeData.FirstOrDefault();
            if (firstTypeData is null || firstTypeData.MonthlyData.Count != 12) return false;

            return firstTypeData.MonthlyData[11].IsForecast;
        }
    }
}
