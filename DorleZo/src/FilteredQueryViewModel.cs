/*
 * Holds the bindable state of a query dialog. This covers flags that enable or show its query,
 * save and Excel buttons, the selected filters, a contact phone number and a paging flag, each
 * exposed as a property set through SetProperty. InitiaizeVM must run before the view uses the
 * buttons: it first lets the base class initialize, then creates the query, save and Excel
 * commands as RelayCommands paired with their Can* checks. The handlers only write a log entry,
 * and the Excel handler also opens a fixed support address. Any exception inside a handler is
 * logged at error level and does not reach the caller. LoadAsync defers entirely to the base
 * class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.Input;

namespace DorleZo;

/// <summary>
/// 필터 쿼리 뷰모델
/// </summary>
public class FilteredQueryViewModel : DialogViewModel
{
    #region Global Variables and ctors ================================================
    
    /// <summary>
    /// The query and Excel buttons start enabled, and a binding must set these flags to false to
    /// disable them.
    /// </summary>
    private bool                                                                            _isQueryEnabled         = true;
    private bool                                                                            _isExcelExportEnabled   = true;
    
    /// <summary>
    /// These have no initializer, so the filters start collapsed and HasMore starts false until
    /// set.
    /// </summary>
    bool                                                                                    _isAllFiltersExpanded;
    bool                                                                                    _hasMore;
    /// <summary>
    /// Starts null. Each element maps a filter type to its string value, so consumers must handle a
    /// missing list.
    /// </summary>
    IEnumerable< Dictionary< QueryFilterType, string > >                                    _selectedQueryFilterList;

    /// <summary>
    /// Starts as an empty string rather than null, so a bound text shows blank before any number is
    /// set.
    /// </summary>
    string                                                                                  _contactPhoneNumber = "";
    bool                                                                                    _isVisibleContactPhoneNumber = true;

    /// <summary>
    /// Both save buttons start visible.
    /// </summary>
    bool                                                                                    _isVisibleSave  = true;
    bool                                                                                    _isVisibleExcelSavet   = true;
    /// <summary>
    /// Backs the ExcelSavetAccessUrl property despite the field's name.
    /// </summary>
    string                                                                                  _techSupportAccessUrl;

    /// <summary>
    /// All four fields start null. InitiaizeVM assigns the first three, and the fourth is only set
    /// through its property.
    /// </summary>
    ICommand                                                                                _queryCommand;
    ICommand                                                                                _saveCommand;
    ICommand                                                                                _excelSaveCommand;
    ICommand	                                                                            _runActionCommand;

    public FilteredQueryViewModel( ViewModelBase parent = null ) : base( parent )
    {}
    #endregion
    #region ViewModelBase Property Member...
    /// <summary>
    /// 조회용 버튼 사용 가능여부
    /// </summary>
    public bool IsQueryEnabled
    {
        get => _isQueryEnabled;
        set => SetProperty( ref _isQueryEnabled, value );
    }
    /// <summary>
    /// 엑셀 버튼 사용 가능여부
    /// </summary>
    public bool IsExcelExportEnabled
    {
        get => _isExcelExportEnabled;
        set => SetProperty( ref _isExcelExportEnabled, value );
    }
    #endregion
    #region 화면단 컨트롤 Member...

    public bool                                                                             IsAllFiltersExpanded       
    {
        get => _isAllFiltersExpanded;
        set => SetProperty( ref _isAllFiltersExpanded, value );
    }

    public bool                                                                             HasMore
    {
        get => _hasMore;
        set => SetProperty( ref _hasMore, value );
    }

    /// <summary>
    /// Setting a new sequence goes through SetProperty, while changing a dictionary inside the
    /// current sequence does not.
    /// </summary>
    public IEnumerable< Dictionary< QueryFilterType, string > >                             SelectedQueryFilterList
    {
        get => _selectedQueryFilterList;
        set => SetProperty( ref _selectedQueryFilterList, value );
    }

    public string                                                                           ContactPhoneNumber  
    {
        get => _contactPhoneNumber;
        set => SetProperty( ref _contactPhoneNumber, value );
    }

    public bool                                                                             IsVisibleContactPhoneNumber  
    {
        get => _isVisibleContactPhoneNumber;
        set => SetProperty( ref _isVisibleContactPhoneNumber, value );
    }

    public bool                                                                             IsVisibleSave       
    {
        get => _isVisibleSave;
        set => SetProperty( ref _isVisibleSave, value );
    }

    public bool                                                                             IsVisibleExcelSavet        
    {
        get => _isVisibleExcelSavet;
        set => SetProperty( ref _isVisibleExcelSavet, value );
    }

    public string                                                                           ExcelSavetAccessUrl
    {
        get => _techSupportAccessUrl;
        set => SetProperty( ref _techSupportAccessUrl, value );
    }

    public ICommand                                                                         QueryCommand                
    {
        get => _queryCommand;
        set => SetProperty( ref _queryCommand, value );
    }

    public ICommand                                                                         SaveCommand                 
    {
        get => _saveCommand;
        set => SetProperty( ref _saveCommand, value );
    }

    public ICommand                                                                         ExcelSaveCommand            
    {
        get => _excelSaveCommand;
        set => SetProperty( ref _excelSaveCommand, value );
    }

    /// <summary>
    /// InitiaizeVM does not create this command, so it stays null unless assigned from outside.
    /// </summary>
    public ICommand		                                                                    RunActionCommand		
    {
        get => _runActionCommand;
        set => SetProperty( ref _runActionCommand, value );
    }
    #endregion
    #region Command Functions and Event Handler...
    
    // IQueryCommand.. Implements ====================
    private bool                                                                            CanQuery( object obj )
    {
        // Always returns true, so CanExecute never disables the button and the early return in
        // OnQuery never fires.
        return true;
    }

    private void                                                                            OnQuery( object obj )
    {
        try {
            // The check is repeated here so that a direct call to the handler, which bypasses
            // CanExecute, is still guarded.
            if ( !CanQuery( obj ) )
                return;

            LogUtil.AddLog( $"조회 버튼 클릭" );
        }
        catch ( Exception ex ) {
            // Logs the exception type, message and stack trace separated by CRLF at ERROR level.
            // The exception is swallowed, so the command invocation completes normally.
            LogUtil.AddLog( $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR );
        }
    }
    // ISaveCommand.. Implements ====================
    private bool                                                                            CanSave( object obj )
    {
        // Always true, so saving is never blocked by this check.
        return true;
    }

    private void                                                                            OnSave( object obj )
    {
        try {
            if ( !CanSave( obj ) )
                return;

            // Only logs the click, and no data is saved here.
            LogUtil.AddLog( $"저장 버튼 클릭" );
        }
        catch ( Exception ex ) {
            LogUtil.AddLog( $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR );
        }
    }
    // IExcelSavetCommand.. Implements ====================
    private bool                                                                            CanExcelSavet( object obj )
    {
        // Always true, so the Excel button is never disabled through CanExecute.
        return true;
    }

    private void                                                                            OnExcelSavet( object obj )
    {
        try {
            if ( !CanExcelSavet( obj ) )
                return;

            LogUtil.AddLog( $"엑셀 버튼 클릭" );
            // Runs after the click is logged. An exception from opening the address is caught and
            // logged by the block below.
            Util.OpenUrl( "http://portal.example/support" );
        }
        catch ( Exception ex ) {
            LogUtil.AddLog( $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR );
        }
    }
    #endregion
    #region ViewModel Override Function...
    /// <summary>
    /// 뷰 모델 초기화 함수
    /// </summary>
    /// <param name="caller">호출 함수</param>
    public override void                                                                    InitiaizeVM( [CallerMemberName] string caller = "" )
    {
        // The base class initializes first, and the commands are built afterwards so that they
        // exist once initialization returns.
        base.InitiaizeVM( caller );

        // Each RelayCommand uses its Can* method as CanExecute, and both delegates receive the
        // same command parameter.
        QueryCommand                = new RelayCommand< object >( OnQuery,       CanQuery );
        SaveCommand                 = new RelayCommand< object >( OnSave,        CanSave  );
        ExcelSaveCommand            = new RelayCommand< object >( OnExcelSavet,  CanExcelSavet  );
    }
    /// <summary>
    /// 뷰모델 로딩 함수
    /// </summary>
    /// <param name="loadParam">로딩 파라메터</param>
    /// <param name="caller">호출 함수</param>
    public override Task													                LoadAsync( object loadParam = null, [CallerMemberName] string caller = "" )
    {
        // Adds no loading of its own, forwarding loadParam and caller unchanged and returning the
        // base task.
        return base.LoadAsync( loadParam, caller );
    }
    #endregion
}
