global using System;
global using System.Collections.Generic;
global using System.Linq;
global using System.Text;
global using System.Threading.Tasks;
global using System.Windows;
global using System.Windows.Controls;
global using System.Windows.Media;
global using System.Windows.Navigation;
global using System.Windows.Controls.Primitives;
global using System.Windows.Media.Media3D;
global using System.Collections.ObjectModel;
global using System.Windows.Media.Imaging;
global using FensaTia;
global using DorleZo;
global using FenteTro;
global using BelraRia;
global using EldaVio;
global using MelvaNex;

global using System.Windows.Data;
global using System.Windows.Forms;
// WPF names that System.Windows.Forms also declares: this program means the WPF ones
global using Application = System.Windows.Application;
global using Binding = System.Windows.Data.Binding;
global using Button = System.Windows.Controls.Button;
global using CheckBox = System.Windows.Controls.CheckBox;
global using Clipboard = System.Windows.Clipboard;
global using ComboBox = System.Windows.Controls.ComboBox;
global using ContextMenu = System.Windows.Controls.ContextMenu;
global using Control = System.Windows.Controls.Control;
global using DataGrid = System.Windows.Controls.DataGrid;
global using DataGridCell = System.Windows.Controls.DataGridCell;
global using DataObject = System.Windows.DataObject;
global using HorizontalAlignment = System.Windows.HorizontalAlignment;
global using Label = System.Windows.Controls.Label;
global using ListBox = System.Windows.Controls.ListBox;
global using ListView = System.Windows.Controls.ListView;
global using Menu = System.Windows.Controls.Menu;
global using MessageBox = System.Windows.MessageBox;
global using MouseEventArgs = System.Windows.Input.MouseEventArgs;
global using Orientation = System.Windows.Controls.Orientation;
global using Panel = System.Windows.Controls.Panel;
global using ProgressBar = System.Windows.Controls.ProgressBar;
global using RadioButton = System.Windows.Controls.RadioButton;
global using ScrollEventArgs = System.Windows.Controls.Primitives.ScrollEventArgs;
global using SelectionMode = System.Windows.Controls.SelectionMode;
global using TabControl = System.Windows.Controls.TabControl;
global using TextBox = System.Windows.Controls.TextBox;
global using TextBoxBase = System.Windows.Controls.Primitives.TextBoxBase;
global using ToolBar = System.Windows.Controls.ToolBar;
global using ToolTip = System.Windows.Controls.ToolTip;
global using TreeView = System.Windows.Controls.TreeView;
global using UserControl = System.Windows.Controls.UserControl;
global using System.Windows.Input;
global using System.Collections;
global using System.Windows.Shapes;
global using System.Text.RegularExpressions;
global using System.Windows.Threading;
global using System.ComponentModel;
global using System.Runtime.CompilerServices;
global using System.Diagnostics;
global using System.Windows.Documents;
global using System.Xml;
global using System.IO;
global using System.Threading;
global using LanvoRix;
global using AlraVio;
global using CommunityToolkit.Mvvm.ComponentModel;
global using CommunityToolkit.Mvvm.Input;



global using AutoUpdaterDotNET;
global using System.ComponentModel.Design.Serialization;

global using Microsoft.Web.WebView2.Core;



#nullable disable

namespace NorveVio
{
    //Server의 CommonCodeInfoDto와 똑같이 만듬
    public class CommonCodeInfoDtoViewModel : ServiceBaseViewModel, ICloneable
    {
        #region ::::::::::::::::::::::::::::  Field   ::::::::::::::::::::::::::::::::::::::::
        private MstType _mstType;
        private CommonIndex _mstIndex;
        private string _mstIndexOriginValue;
        private string _mstCode;
        /// <summary>
        /// The name and display name start as a placeholder so that an entry with nothing loaded
        /// still shows text in lists. The other strings start as null.
        /// </summary>
        private string _mstName = "-----";
        private string _mstNote;
        private string _mstDisplayName = "-----";
        private string _mstInnerMngCode;
        private bool _isReadOnly;
        private bool _isDummy;
        private bool _isDefaultNoteIdxType;
        private bool? _isSmartMeterUnitType;
        private bool? _isGaugeSuyClosure;
        private bool _isNeedNoteType;
        private bool? _isAsReqTypeRemoteUnit;
        private bool? _isAsReqTypeBySiteAsRemoteUnit;
        private bool _isAsReqTypeMeterUnitEquip;
        private bool _isAsReqTypeMeterUnitEquipByValve;
        private bool _isAsReqTypeMeterUnitEquipByBox;
        private bool _isAsReqTypeMeterTime;
        private bool? _isAsFaultReasonHandleByReRegisterOnRemoteUnit;
        private bool _isAsFaultReasonHandleByUnresolvable;
        private bool _isFaultReasonBySugiInputType;
        private bool _isNewType;
        private bool _isCloseType;
        private bool _isEffectiveReplaceType;
        private bool _isMeterNewType;
        private bool _isMeterCloseType;
        private bool _isMeterReplaceType;
        private bool _isRemoteSiteAsType;
        private bool _isMeterSiteAsType;

        #endregion
        public CommonCodeInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
        }
        
        public MstType MstType
        {
            get { return _mstType; }
            set
            {
                SetProperty(ref _mstType, value);
            }
        }
        public CommonIndex MstIndex
        {
            get { return _mstIndex; }
            set
            {
                SetProperty(ref _mstIndex, value);
            }
        }

        public string MstIndexOriginValue
        {
            get { return _mstIndexOriginValue; }
            set
            {
                SetProperty(ref _mstIndexOriginValue, value);
            }
        }

        public string MstCode
        {
            get { return _mstCode; }
            set
            {
                SetProperty(ref _mstCode, value);
            }
        }

        public string MstName
        {
            get { return _mstName; }
            set
            {
                SetProperty(ref _mstName, value);
            }
        }

        public string MstNote
        {
            get { return _mstNote; }
            set { SetProperty(ref _mstNote, value); }
        }

        public string MstDisplayName
        {
            get { return _mstDisplayName; }
            set
            {
                SetProperty(ref _mstDisplayName, value);
            }
        }
        /// <summary>
        /// Each comparison key is read from a display attribute of a CommonCodeInnerType member.
        /// The AS request keys use CustomShort and the others use DTransText, so the two sets are
        /// matched against different text of the same enum members.
        /// </summary>
        private string defaultNoteIdxType
        {
            get { return CommonCodeInnerType.DefaultNoteIdx.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string smartType
        {
            get { return CommonCodeInnerType.GaugeMeterTypeAmr.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string faucetType
        {
            get { return CommonCodeInnerType.GaugeSuyClosure.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string needNoteType
        {
            get { return CommonCodeInnerType.NeedNote.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string asReqRemoteUnitType
        {
            get { return CommonCodeInnerType.Amr.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string asReqMeterUnitType
        {
            get { return CommonCodeInnerType.Meter.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string asReqRemoteUnitTypeBySiteAs
        {
            get { return CommonCodeInnerType.AmrSiteAs.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string asReqMeterUnitTypeBySiteAs
        {
            get { return CommonCodeInnerType.MeterSiteAs.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string asReqMeterUnitEquipValveType
        {
            get { return CommonCodeInnerType.EquipValve.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string asReqMeterUnitEquipBoxType
        {
            get { return CommonCodeInnerType.EquipBox.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string asReqMeterTimeType
        {
            get { return CommonCodeInnerType.MeterTime.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string asFaultReasonHandleByReRegisterOnRemoteUnit
        {
            get { return CommonCodeInnerType.AmrReApply.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string asFaultReasonHandleByReRegisterOnMeterUnit
        {
            get { return CommonCodeInnerType.MeterReApply.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string asFaultReasonHandleByUnresolvable
        {
            get { return CommonCodeInnerType.Unresolvable.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string newType
        {
            get { return CommonCodeInnerType.New.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string closeType
        {
            get { return CommonCodeInnerType.Close.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string effectiveReplaceType
        {
            get { return CommonCodeInnerType.EffRpl.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string meterNewType
        {
            get { return CommonCodeInnerType.MeterNew.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string meterCloseType
        {
            get { return CommonCodeInnerType.MeterClose.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string meterReplaceType
        {
            get { return CommonCodeInnerType.MeterRpl.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        /// <summary>
        /// This reads the same enum members as asReqRemoteUnitTypeBySiteAs and
        /// asReqMeterUnitTypeBySiteAs, but through DTransText rather than CustomShort. A single
        /// code can therefore set these site-AS flags without setting the tri-state site-AS flag,
        /// or the other way round.
        /// </summary>
        private string remoteSiteAsType
        {
            get { return CommonCodeInnerType.AmrSiteAs.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        private string meterSiteAsType
        {
            get { return CommonCodeInnerType.MeterSiteAs.GetDisplayAttributeInfo(DisplayAttrType.NAME); }
        }
        public string MstInnerMngCode
        {
            get { return _mstInnerMngCode; }
            set
            {
                // The flags are derived only when the value actually changes, so assigning the
                // same code again does not rederive them. Since MstIndex is read here, it has to
                // be set before this property for the smart-meter and faucet checks to see it.
                if (SetProperty(ref _mstInnerMngCode, value))
                {
                    if (!string.IsNullOrWhiteSpace(_mstInnerMngCode))
                    {
                        if(_mstInnerMngCode == this.defaultNoteIdxType)
                        {
                            IsDefaultNoteIdxType = true;
                        }
                        else
                        {
                            IsDefaultNoteIdxType = false;
                        }

                        // The smart-meter test wins over the faucet test. Each true branch sets
                        // its own flag and clears the other, so moving from the smart-meter code
                        // straight to the faucet code (or back) leaves only one of them true.
                        if (_mstInnerMngCode == this.smartType && MstIndex != CommonIndex.NONE)
                        {
                            IsSmartMeterUnitType = true;
                            IsGaugeSuyClosure = false;
                        }
                        else if (_mstInnerMngCode == this.faucetType && MstIndex != CommonIndex.NONE)
                        {
                            IsSmartMeterUnitType = false;
                            IsGaugeSuyClosure = true;
                        }
                        else
                        {
                            IsSmartMeterUnitType = false;
                            IsGaugeSuyClosure = false;
                        }
                        if(_mstInnerMngCode == this.needNoteType)
                        {
                            IsNeedNoteType = true;
                        }
                        else
                        {
                            IsNeedNoteType = false;
                        }
                        // These three flags use null for "neither": true for the remote-unit code,
                        // false for the meter-unit code, and null for any other code. Bindings can
                        // therefore tell the two categories apart from "not an AS request".
                        if(_mstInnerMngCode == this.asReqRemoteUnitType)
                        {
                            IsAsReqTypeRemoteUnit = true;
                        }
                        else if(_mstInnerMngCode == this.asReqMeterUnitType)
                        {
                            IsAsReqTypeRemoteUnit = false;
                        }
                        else
                        {
                            IsAsReqTypeRemoteUnit = null;
                        }
                        if (_mstInnerMngCode == this.asReqRemoteUnitTypeBySiteAs)
                        {
                            IsAsReqTypeBySiteAsRemoteUnit = true;
                        }
                        else if (_mstInnerMngCode == this.asReqMeterUnitTypeBySiteAs)
                        {
                            IsAsReqTypeBySiteAsRemoteUnit = false;
                        }
                        else
                        {
                            IsAsReqTypeBySiteAsRemoteUnit = null;
                        }
                        // The valve branch sets the valve sub-flag and clears the box sub-flag,
                        // and the box branch the other way round, so switching directly between
                        // the two codes leaves only one sub-flag true. A non-equipment code resets
                        // all three.
                        if(_mstInnerMngCode == this.asReqMeterUnitEquipValveType)
                        {
                            IsAsReqTypeMeterUnitEquip = true;
                            IsAsReqTypeMeterUnitEquipByValve = true;
                            IsAsReqTypeMeterUnitEquipByBox = false;
                        }
                        else if(_mstInnerMngCode == this.asReqMeterUnitEquipBoxType)
                        {
                            IsAsReqTypeMeterUnitEquip = true;
                            IsAsReqTypeMeterUnitEquipByValve = false;
                            IsAsReqTypeMeterUnitEquipByBox = true;
                        }
                        else
                        {
                            IsAsReqTypeMeterUnitEquip = false;
                            IsAsReqTypeMeterUnitEquipByValve = false;
                            IsAsReqTypeMeterUnitEquipByBox = false;
                        }
                        if(_mstInnerMngCode == this.asReqMeterTimeType)
                        {
                            IsAsReqTypeMeterTime = true;
                        }
                        else
                        {
                            IsAsReqTypeMeterTime = false;
                        }
                        if(_mstInnerMngCode == this.asFaultReasonHandleByReRegisterOnRemoteUnit)
                        {
                            IsAsFaultReasonHandleByReRegisterOnRemoteUnit = true;
                        }
                        else if(_mstInnerMngCode == this.asFaultReasonHandleByReRegisterOnMeterUnit)
                        {
                            IsAsFaultReasonHandleByReRegisterOnRemoteUnit = false;
                        }
                        else
                        {
                            IsAsFaultReasonHandleByReRegisterOnRemoteUnit = null;
                        }
                        if(_mstInnerMngCode == this.asFaultReasonHandleByUnresolvable)
                        {
                            IsAsFaultReasonHandleByUnresolvable = true;
                        }
                        else
                        {
                            IsAsFaultReasonHandleByUnresolvable = false;
                        }
                        if(_mstInnerMngCode == this.newType)
                        {
                            IsNewType = true;
                        }
                        else
                        {
                            IsNewType = false;
                        }
                        if (_mstInnerMngCode == this.closeType)
                        {
                            IsCloseType = true;
                        }
                        else
                        {
                            IsCloseType = false;
                        }
                        if(_mstInnerMngCode == this.effectiveReplaceType)
                        {
                            IsEffectiveReplaceType = true;
                        }
                        else
                        {
                            IsEffectiveReplaceType = false;
                        }
                        if(_mstInnerMngCode == this.meterNewType)
                        {
                            IsMeterNewType = true;
                        }
                        else
                        {
                            IsMeterNewType = false;
                        }
                        if(_mstInnerMngCode == this.meterCloseType)
                        {
                            IsMeterCloseType = true;
                        }
                        else
                        {
                            IsMeterCloseType = false;
                        }
                        if(_mstInnerMngCode == this.meterReplaceType)
                        {
                            IsMeterReplaceType = true;
                        }
                        else
                        {
                            IsMeterReplaceType = false;
                        }
                        if(_mstInnerMngCode == this.remoteSiteAsType)
                        {
                            IsRemoteSiteAsType = true;
                        }
                        else
                        {
                            IsRemoteSiteAsType = false;
                        }
                        if(_mstInnerMngCode == this.meterSiteAsType)
                        {
                            IsMeterSiteAsType = true;
                        }
                        else
                        {
                            IsMeterSiteAsType = false;
                        }
                    }
                    else
                    {
                        // An empty or whitespace code resets only this subset of flags. The note,
                        // time-sync, fault-handle and site-AS flags keep their last values, and
                        // IsFaultReasonBySugiInputType is never set anywhere else in this class.
                        IsSmartMeterUnitType = false;
                        IsGaugeSuyClosure = false;
                        IsAsReqTypeRemoteUnit = null;
                        IsAsReqTypeBySiteAsRemoteUnit = null;
                        IsAsReqTypeMeterUnitEquip = false;
                        IsAsReqTypeMeterUnitEquipByValve = false;
                        IsAsReqTypeMeterUnitEquipByBox = false;
                        IsFaultReasonBySugiInputType = false;
                    }

                }
            }
        }
        /// <summary>
        /// This returns the raw inner management code unchanged and raises no change notification
        /// of its own.
        /// </summary>
        public string MstInnerMngCodeDisplayName
        {
            get { return this.MstInnerMngCode; }
        }
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                SetProperty(ref _isReadOnly, value);
            }
        }
        public bool IsDummy
        {
            get { return _isDummy; }
            set
            {
                if(SetProperty(ref _isDummy, value))
                {
                    if(_isDummy)
                    {
                        // Marking an entry as dummy nulls the tri-state unit flags and clears the
                        // equipment flags. Clearing IsDummy restores nothing; the flags stay as
                        // they are until MstInnerMngCode changes to a different value.
                        IsSmartMeterUnitType = null;
                        IsGaugeSuyClosure = null;
                        IsAsReqTypeRemoteUnit = null;
                        IsAsReqTypeBySiteAsRemoteUnit = null;
                        IsAsReqTypeMeterUnitEquip = false;
                        IsAsReqTypeMeterUnitEquipByValve = false;
                        IsAsReqTypeMeterUnitEquipByBox = false;
                    }
                }
            }
        }
        public bool IsDefaultNoteIdxType
        {
            get { return _isDefaultNoteIdxType; }
            set
            {
                SetProperty(ref _isDefaultNoteIdxType, value);
            }
        }
        public bool? IsSmartMeterUnitType
        {
            get { return _isSmartMeterUnitType; }
            set
            {
                SetProperty(ref _isSmartMeterUnitType, value);
            }
        }
        public bool? IsGaugeSuyClosure
        {
            get { return _isGaugeSuyClosure; }
            set
            {
                SetProperty(ref _isGaugeSuyClosure, value);
            }
        }
        public bool IsNeedNoteType
        {
            get { return _isNeedNoteType; }
            set
            {
                SetProperty(ref _isNeedNoteType, value);
            }
        }
        public bool? IsAsReqTypeRemoteUnit
        {
            get { return _isAsReqTypeRemoteUnit; }
            set
            {
                SetProperty(ref _isAsReqTypeRemoteUnit, value);
            }
        }
        public bool? IsAsReqTypeBySiteAsRemoteUnit
        {
            get { return _isAsReqTypeBySiteAsRemoteUnit; }
            set
            {
                SetProperty(ref _isAsReqTypeBySiteAsRemoteUnit, value);
            }
        }
        //AS요청 통신모듈 장비
        public bool IsAsReqTypeMeterUnitEquip
        {
            get { return _isAsReqTypeMeterUnitEquip; }
            set
            {
                SetProperty(ref _isAsReqTypeMeterUnitEquip, value);
            }
        }
        public bool IsAsReqTypeMeterUnitEquipByValve
        {
            get { return _isAsReqTypeMeterUnitEquipByValve; }
            set
            {
                SetProperty(ref _isAsReqTypeMeterUnitEquipByValve, value);
            }
        }
        public bool IsAsReqTypeMeterUnitEquipByBox
        {
            get { return _isAsReqTypeMeterUnitEquipByBox; }
            set
            {
                SetProperty(ref _isAsReqTypeMeterUnitEquipByBox, value);
            }
        }
        public bool IsAsReqTypeMeterTime
        {
            get { return _isAsReqTypeMeterTime; }
            set
            {
                SetProperty(ref _isAsReqTypeMeterTime, value);
            }
        }
        public bool? IsAsFaultReasonHandleByReRegisterOnRemoteUnit
        {
            get { return _isAsFaultReasonHandleByReRegisterOnRemoteUnit; }
            set
            {
                SetProperty(ref _isAsFaultReasonHandleByReRegisterOnRemoteUnit, value);
            }
        }
        public bool IsAsFaultReasonHandleByUnresolvable
        {
            get { return _isAsFaultReasonHandleByUnresolvable; }
            set
            {
                SetProperty(ref _isAsFaultReasonHandleByUnresolvable, value);
            }
        }
        public bool IsFaultReasonBySugiInputType
        {
            get { return _isFaultReasonBySugiInputType; }
            set
            {
                SetProperty(ref _isFaultReasonBySugiInputType, value);
            }
        }
        public bool IsNewType
        {
            get { return _isNewType; }
            set
            {
                SetProperty(ref _isNewType, value);
            }
        }
        public bool IsCloseType
        {
            get { return _isCloseType; }
            set
            {
                SetProperty(ref _isCloseType, value);
            }
        }
        public bool IsEffectiveReplaceType
        {
            get { return _isEffectiveReplaceType; }
            set
            {
                SetProperty(ref _isEffectiveReplaceType, value);
            }
        }
        public bool IsMeterNewType
        {
            get { return _isMeterNewType; }
            set
            {
                SetProperty(ref _isMeterNewType, value);
            }
        }
        public bool IsMeterCloseType
        {
            get { return _isMeterCloseType; }
            set
            {
                SetProperty(ref _isMeterCloseType, value);
            }
        }
        public bool IsMeterReplaceType
        {
            get { return _isMeterReplaceType; }
            set
            {
                SetProperty(ref _isMeterReplaceType, value);
            }
        }
        public bool IsRemoteSiteAsType
        {
            get { return _isRemoteSiteAsType; }
            set
            {
                SetProperty(ref _isRemoteSiteAsType, value);
            }
        }
        public bool IsMeterSiteAsType
        {
            get { return _isMeterSiteAsType; }
            set
            {
                SetProperty(ref _isMeterSiteAsType, value);
            }
        }
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {

            base.InitiaizeVM(caller);
        }
        public async override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        /// <summary>
        /// Dispose runs before the base teardown, so this class's cleanup comes first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }
        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes repeated Dispose calls a no-op at this level, but
            // base.Dispose is still called each time.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    #region :::::::::::::::::::: Dispose 처리 ::::::::::::::::::::::::::::::::::::::::
                    #endregion
                }

                #region :::::::::::::::::::: Unmanaged 리소스 Dispose 처리 ::::::::::::::::::::::::::::::::::::::::
                #endregion
            }
            base.Dispose(disposing);
        }
        #endregion
        // DeepCopy 구현
        protected virtual CommonCodeInfoDtoViewModel ShallowCopy()
        {
            return (CommonCodeInfoDtoViewModel)this.MemberwiseClone();
        }

        /// <summary>
        /// MemberwiseClone copies every field, including the derived flags, so the clone needs no
        /// recomputation. ResetCloneState is called before the user-info objects are replaced, so
        /// the clone does not share them with the source.
        /// </summary>
        public virtual CommonCodeInfoDtoViewModel DeepCopy()
        {
            CommonCodeInfoDtoViewModel clonedObj = (CommonCodeInfoDtoViewModel)MemberwiseClone();
            clonedObj.ResetCloneState();
            clonedObj.SaveUserInfo = SaveUserInfo?.DeepCopy();
            clonedObj.ModifyUserInfo = ModifyUserInfo?.DeepCopy();
            return clonedObj;
        }

        /// <summary>
        /// ICloneable is served by the deep copy, not by ShallowCopy.
        /// </summary>
        public object Clone()
        {
            return DeepCopy();
        }
    }
}
