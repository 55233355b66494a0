using LanvoRix;
using FensaTia;
using DorleZo;

using CommunityToolkit.Mvvm.ComponentModel;

using System;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio;

/// <summary>
/// 설치 취소 요청 정보  DTO VM
/// </summary>
public class InstallCancelRequestInfoDtoViewModel : ServiceBaseViewModel {
    #region private field members

    /// <summary>
    /// Starts at N, so a new request says the unit is not recalled until the user picks otherwise;
    /// the recall location fields are not cleared or checked against this value here.
    /// </summary>
    private IsRmUnitRecall _isRmUnitRecall = IsRmUnitRecall.회수_미확인;
    private string? _installCancelReason;
    private string? _installCancelReasonNote;
    private string? _rmUnitRecallLocation;
    private string? _rmUnitRecallLocationNote;

    #endregion    

    #region ctors

    /// <summary>
    /// 기본 ctor
    /// </summary>
    /// <param name="parentViewModel">이 뷰모델을 호출한 상위 뷰모델(null 허용)</param>
    public InstallCancelRequestInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) {
        // WhoAmI is set only in the constructor, so every instance of this type carries the same
        // label.
        WhoAmI = "설치 취소 요청 정보  DTO VM";
    }

    #endregion

    #region public properties

    /// <inheritdoc cref="SuyonggaDetailInfoDto.InstallCancelReason"/>
    public string? InstallCancelReason {
        get => _installCancelReason;
        // SetProperty raises PropertyChanged only when the value really changes, so assigning the
        // same reason twice does not refresh bound views.
        set => SetProperty(ref _installCancelReason, value);
    }

    /// <inheritdoc cref="SuyonggaDetailInfoDto.InstallCancelReasonNote"/>
    public string? InstallCancelReasonNote {
        get => _installCancelReasonNote;
        set => SetProperty(ref _installCancelReasonNote, value);
    }

    /// <inheritdoc cref="SuyonggaDetailInfoDto.RmUnitRecallLocation"/>
    public string? RmUnitRecallLocation {
        get => _rmUnitRecallLocation;
        set => SetProperty(ref _rmUnitRecallLocation, value);
    }

    /// <inheritdoc cref="SuyonggaDetailInfoDto.RmUnitRecallLocationNote"/>
    public string? RmUnitRecallLocationNote {
        get => _rmUnitRecallLocationNote;
        set => SetProperty(ref _rmUnitRecallLocationNote, value);
    }

    /// <inheritdoc cref="SuyonggaDetailInfoDto.IsRmUnitRecall"/>
    public IsRmUnitRecall IsRmUnitRecall {
        get => _isRmUnitRecall;
        set => SetProperty(ref _isRmUnitRecall, value);
    }

    #endregion

    #region virtual methods

    /// <inheritdoc />
    public override string ToString() {
        // Null text fields render as empty between the commas, so a fresh instance prints as "N, ,
        // , , " with four separators kept.
        return $"{IsRmUnitRecall}, {InstallCancelReason}, {InstallCancelReasonNote}, {RmUnitRecallLocation}, {RmUnitRecallLocationNote}";
    }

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
        // Dispose runs before base.Destroyed, so this type's clean-up finishes while the base
        // state it may need is still intact.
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
        // 상속 관계일 경우, base.Dispose 호출
        base.Dispose(disposing);
    }
    #endregion
}
