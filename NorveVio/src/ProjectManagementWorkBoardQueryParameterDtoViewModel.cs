using LanvoRix;
using FensaTia;
using DorleZo;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// 사업관리 업무게시판 목록 조회 파라미터 필터  DTO VM
/// </summary>
public class ProjectManagementWorkBoardQueryParameterDtoViewModel : ServiceBaseViewModel {
    #region private field members

    private QueryFilterViewModel _queryFilterVM;
    private TargetFilterType _targetFilter = TargetFilterType.ALL;
    /// <summary>
    /// Starts as an empty sequence, not null, so readers can enumerate it without a null check.
    /// </summary>
    private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();

    private System.Windows.Input.ICommand _excelExportCommand;
    private System.Windows.Input.ICommand _queryCommand;

    #endregion    

    #region ctors

    /// <summary>
    /// 기본 ctor
    /// </summary>
    /// <param name="parentViewModel">이 뷰모델을 호출한 상위 뷰모델(null 허용)</param>
    public ProjectManagementWorkBoardQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) {
        WhoAmI = "사업관리 업무게시판 목록 조회 파라미터 필터  DTO VM";
        // Holds the shared main view model instance taken once at construction; later changes to
        // that singleton reference are not followed.
        MainVM = ViewModelMain.Instance;

        // The filter view model must exist before filters are added to it below, and before the
        // command setters forward into it.
        QueryFilterVM = new(this);

        var qfSuyonggaVM = new QueryFilterByWorkBoardDtoViewModel(this);
        QueryFilterVM.QueryFilterItems.Add(qfSuyonggaVM);
        // The work board filter is both the only item and the current one, so the filter view
        // starts on it.
        QueryFilterVM.CurrentQueryFilterItem = qfSuyonggaVM;
        // Cleared so the filter view offers no further filter choices beyond this one.
        QueryFilterVM.HasMoreFilters = false;
    }

    #endregion

    #region public properties

    public ViewModelMain MainVM { get; init; }

    /// <summary>
    /// 타겟 필터 구분(전체 또는 일부)
    /// </summary>
    public TargetFilterType TargetFilter {
        get => _targetFilter;
        set => SetProperty(ref _targetFilter, value);
    }

    /// <summary>
    /// 타겟 필터 시리얼 번호 리스트(타겟 일부만 처리할 때) - 대상 시리얼
    /// </summary>
    public IEnumerable<int> TargetIdList {
        get => _targetIdList;
        set => SetProperty(ref _targetIdList, value);
    }

    /// <summary>
    /// 조회 필터 뷰모델
    /// </summary>
    public QueryFilterViewModel QueryFilterVM {
        get => _queryFilterVM;
        set => SetProperty(ref _queryFilterVM, value);
    }

    /// <summary>
    /// 엑셀 내보내기 명령어
    /// </summary>
    /// <remarks>cf. <seealso cref="QueryFilterViewModel.ExcelExportCommand"/></remarks>
    public System.Windows.Input.ICommand ExcelExportCommand {
        get => _excelExportCommand;
        set {
            // SetProperty returns false for an unchanged value, so forwarding happens only on a
            // real change; with a null filter view model the command is stored here but not passed
            // on.
            if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null) {
                // Mirrors the command into the filter view model so its export button runs the
                // same command as this one.
                QueryFilterVM.ExcelExportCommand = _excelExportCommand;
            }
        }
    }

    /// <summary>
    /// 현재 조회필터 값으로 조회하는 명령어
    /// </summary>
    /// <remarks>cf. <seealso cref="QueryFilterViewModel.QueryCommand"/></remarks>
    public System.Windows.Input.ICommand QueryCommand {
        get => _queryCommand;
        set {
            // Same rule as the export command: forward only on change and only while the filter
            // view model exists.
            if (SetProperty(ref _queryCommand, value) && QueryFilterVM != null) {
                QueryFilterVM.QueryCommand = _queryCommand;
            }
        }
    }
    #endregion

    #region virtual methods

    /// <summary>
    /// viewmodel 초기화.
    /// </summary>
    /// <remarks><paramref name="caller"/>를 사용해서 사용자가 호출하는 메서드가 아닌, 컴파일러가 생성하는 메서드에서 호출된 내역을 알 수 있음. 디버깅 용도로 사용</remarks>
    /// <param name="caller">호출된 곳의 정보</param>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// viewmodel에 필요한 정보 조회 처리
    /// </summary>
    /// <remarks>conventional caller info.
    /// <para>
    /// Conventional caller info says:
    /// <br/>If the method isn't asynchronous, the method name gets placed in the method body at JIT time. The method name is a string literal, so no problems with aging data.
    /// <br/>If the method is asynchronous, the compiler cannot insert the method name in the method body. That would bake in the name of the MoveNext() method, which is not what you want. Instead, the call site puts the method name as an argument, so the correct value flows into the asynchronous method. But this still flows as a string literal, which doesn't age.
    /// <br/>'async' is useless with 'CallerMemberName'
    /// </para>
    /// <br/><paramref name="caller"/>를 사용해서 사용자가 호출하는 메서드가 아닌, 컴파일러가 생성하는 메서드에서 호출된 내역을 알 수 있음. 디버깅 용도로 사용
    /// <para>
    /// 조회 시에 CancellationToken 유효성 체크하여 처리.
    /// CancellationTokenSource.TryReset() can be used instead of a new cancelation token source.
    /// https://stackoverflow.com/questions/15090151/how-can-i-restart-cancellationtokensource
    /// </para>
    /// </remarks>
    /// <param name="loadParam">추가로 로딩 처리할 때 필요한 값이 있으면 전달함</param>
    /// <param name="caller">호출된 곳의 정보</param>
    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "") {
        return base.LoadAsync(loadParam, caller);
    }

    /// <summary>
    /// ViewModel 인스턴스가 Destroyed될 때 한번만 호출됨.
    /// <para>복잡한 clean-up 절차를 구현하는 데 사용할 수 있음</para>
    /// <para>Timer의 경우 Timer가 수행하는 작업을 정리</para>
    /// <para>이벤트 수행일 경우, 해당 이벤트를 Remove</para>
    /// <para>뷰모델 단위 Dispose는 이 메서드 내에서 처리. View의 Unloaded 이벤트에서는 하지 않음.</para>
    /// </summary>
    /// <remarks>
    /// <para>뷰모델 단위 Dispose는 이 메서드 내에서 처리. View의 Unloaded 이벤트에서는 하지 않음.</para>
    /// <br/>
    /// </remarks>
    public override void Destroyed() {
        Dispose();
        base.Destroyed();
    }

    #endregion

    #region IDisposable Support

    /// <summary>
    /// This code added to correctly implement the disposable pattern.
    /// </summary>
    /// <param name="disposing">관리자(managed) 데이터가 삭제되면 true임. 비관리자(unmanaged) 데이터가 삭제되는 경우는 false임</param>
    protected override void Dispose(bool disposing) {
        // The guard keeps a second Dispose call from disposing the filter view model again.
        if (!disposedValue) {
            if (disposing) {
                QueryFilterVM?.Dispose();
                // Cleared after dispose so the command setters stop forwarding into a disposed
                // object; this assignment also raises PropertyChanged.
                QueryFilterVM = null!;
            }
        }
        // 상속 관계일 경우, base.Dispose 호출
        base.Dispose(disposing);
    }

    #endregion
}
