/*
 * Represents one numbered, named item of a remote unit install communication test result, with its
 * value, hex text and extra text. Properties go through the inherited SetProperty. Clone delegates
 * to DeepCopy, which copies every field and then gives the clone its own user info objects; the
 * string and int fields need no further work because strings are immutable.
 */
using FensaTia;
using System.Runtime.CompilerServices; // [CallerMemberName]
using static LanvoRix.Util;

namespace NorveVio;

/// <summary>
/// 원격단말기-설치-통신-테스트-결과 정보 DTO ViewModel
/// </summary>
public class RemoteUnitInstallCommTestResultInfoDtoViewModel : ServiceBaseViewModel, ICloneable
{
    /// <summary>
    /// Set by a field initializer; copies made through MemberwiseClone keep the original's key.
    /// </summary>
    private string _maintenanceKey = CreateUniqueKeyOnUUID();
    public string MaintenanceKey { get => _maintenanceKey; set => SetProperty(ref _maintenanceKey, value); }

    private int _itemSeq; // kv <int, string>.Key
    public int ItemSeq { get => _itemSeq; set => SetProperty(ref _itemSeq, value); }

    private string _itemName; // kv <int, string>.Value
    public string ItemName { get => _itemName; set => SetProperty(ref _itemName, value); }

    private string _itemValue;
    public string ItemValue { get => _itemValue; set => SetProperty(ref _itemValue, value); }

    private string _itemHex;
    public string ItemHex { get => _itemHex; set => SetProperty(ref _itemHex, value); }

    private string _itemEtc;
    public string ItemEtc { get => _itemEtc; set => SetProperty(ref _itemEtc, value); }


    // Life Cycle
    public RemoteUnitInstallCommTestResultInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "원격단말기 설치 통신 테스트 결과 정보 DTO VM";
    }
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    // for ICloneable
    protected virtual RemoteUnitInstallCommTestResultInfoDtoViewModel ShallowCopy()
    {
        // Returns a field-by-field copy without calling ResetCloneState, so the user info objects
        // stay shared with the original.
        return (RemoteUnitInstallCommTestResultInfoDtoViewModel)this.MemberwiseClone();
    }
    public virtual RemoteUnitInstallCommTestResultInfoDtoViewModel DeepCopy()
    {
        RemoteUnitInstallCommTestResultInfoDtoViewModel clone = (RemoteUnitInstallCommTestResultInfoDtoViewModel)this.MemberwiseClone();

        // Runs on the clone before its user infos are replaced.
        clone.ResetCloneState();

        // Null user infos stay null; otherwise each one gets its own DeepCopy.
        clone.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
        clone.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

        return clone;
    }
    public object Clone()
    {
        // Returns the deep copy typed as object.
        return DeepCopy();
    }
}
