using LanvoRix;
using FensaTia;
using DorleZo;

using CommunityToolkit.Mvvm.ComponentModel;

using System;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio;

/// <summary>
/// 수용가 사진 출력 항목  DTO VM
/// </summary>
public class SuyonggaPhotoOutputItemDtoViewModel : ServiceBaseViewModel, ICloneable {
    #region private field members

    private string _suyPkMain = "";
    /// <summary>
    /// Each new instance gets its own generated maintenance key, so two fresh rows never share one
    /// unless a caller assigns it.
    /// </summary>
    private string _mintenanceKey = Util.CreateUniqueKeyOnUUID();
    /// <summary>
    /// The file group key is generated per instance in the same way, independent of the maintenance
    /// key.
    /// </summary>
    private string _fileGroupKey = Util.CreateUniqueKeyOnUUID();
    private int _imageCount;
    private string? _note;
    /// <summary>
    /// Starts at None, so a row counts as not yet output until SaveStatus is set.
    /// </summary>
    private ImgOutStatus _saveStatus = ImgOutStatus.NONE;

    #endregion    

    #region ctors

    /// <summary>
    /// 기본 ctor
    /// </summary>
    public SuyonggaPhotoOutputItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) {
        WhoAmI = "수용가 사진 출력 항목  DTO VM";
    }

    #endregion

    #region public properties

    /// <inheritdoc cref="SuyonggaDetailInfoDto.SuyPkMain"/>
    public string SuyPkMain {
        get => _suyPkMain;
        set => SetProperty(ref _suyPkMain, value);
    }

    /// <summary>
    /// 유지보수 유니크키
    /// </summary>
    /// <remarks><inheritdoc cref="SuyonggaSpacePhotoFileAttachedInfoDto.MaintenanceKey"/></remarks>
    public string MaintenanceKey {
        get => _mintenanceKey;
        set => SetProperty(ref _mintenanceKey, value);
    }

    /// <summary>
    /// 파일 그룹 유니크키
    /// </summary>
    /// <remarks><inheritdoc cref="SuyonggaSpacePhotoFileAttachedInfoDto.FileGroupKey"/></remarks>
    public string FileGroupKey {
        get => _fileGroupKey;
        set => SetProperty(ref _fileGroupKey, value);
    }

    /// <summary>
    /// 사진 수
    /// </summary>
    public int ImageCount {
        get => _imageCount;
        set => SetProperty(ref _imageCount, value);
    }

    /// <summary>
    /// 비고
    /// </summary>
    public string? Note {
        get => _note;
        set => SetProperty(ref _note, value);
    }

    /// <summary>
    /// 출력 상태
    /// </summary>
    public ImgOutStatus SaveStatus {
        get => _saveStatus;
        set => SetProperty(ref _saveStatus, value);
    }

    #endregion

    #region virtual methods

    /// <inheritdoc />
    public override string ToString() {
        // SuyPkMain and SaveStatus are left out, so two rows that differ only in those print the
        // same.
        return $"{MaintenanceKey}, {FileGroupKey}, {ImageCount}, {Note}";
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


    #region ICloneable

    /// <summary>
    /// Creates a shallow copy of the current System.Object.
    /// </summary>
    /// <returns>A shallow copy of the current System.Object.</returns>
    protected virtual SuyonggaPhotoOutputItemDtoViewModel ShallowCopy() {
        // MemberwiseClone copies reference fields by reference, so the copy shares user info
        // objects and any other reference members with the source.
        return (SuyonggaPhotoOutputItemDtoViewModel)this.MemberwiseClone();
    }

    /// <summary>
    /// Creates a deep copy of the current object.
    /// </summary>
    /// <remarks>특별히 normal class 타입의 멤버를 따로 구성해서 설정해줘야 함.</remarks>
    /// <returns>A deep copy of the current System.Object.</returns>
    public virtual SuyonggaPhotoOutputItemDtoViewModel DeepCopy() {

        // Strings and enums copied here are immutable and value-typed, so sharing them is
        // harmless; only mutable members need the extra steps below.
        var stat = (SuyonggaPhotoOutputItemDtoViewModel)MemberwiseClone();
        // Reset runs before the user info is replaced, so the copy starts with fresh clone state
        // and does not carry the source's.
        stat.ResetCloneState();

        // The null-conditional keeps a missing user info as null in the copy rather than throwing.
        stat.SaveUserInfo = SaveUserInfo?.DeepCopy();
        stat.ModifyUserInfo = ModifyUserInfo?.DeepCopy();

        return stat;
    }

    /// <summary>
    /// Creates a deep copy of the current object.
    /// </summary>
    /// <returns></returns>
    public object Clone() {
        // ICloneable returns the deep copy, so callers cloning through the interface get separate
        // user info objects.
        return DeepCopy();
    }

    #endregion
}
