using System;
using System.Collections.Generic;
using LanvoRix;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace FensaTia;

/// <summary>
/// Main Window를 닫기 요청할 때 보내는 이벤트 메세징 처리용 클래스
/// </summary>
public class CloseRequestEventArgs: EventArgs
{
    /// <summary>
    /// RequesterVM is optional and stays null when the request has no originating view model.
    /// </summary>
    public CloseRequestEventArgs(ViewModelBase? requesterVM = null)
    {
        this.RequesterVM = requesterVM;
    }
    public ViewModelBase? RequesterVM { get; set; }
}
/// <summary>
/// Carries the visibility that was requested for the receiver.
/// </summary>
public class ShowHideEventArgs : EventArgs
{
    public ShowHideEventArgs(bool isVisible)
    {
        this.IsVisible = isVisible;
    }
    public bool IsVisible { get; set; }
}

/// <summary>
/// 대상 윈도우 Open 요청
/// </summary>
public class WindowRequestEventArgs : EventArgs
{
    /// <summary>
    /// Holds a view model instance rather than a Type, despite the property name.
    /// </summary>
    public ViewModelBase? ViewModelType { get; set; }
}

/// <summary>
/// 데이터 리로드 요청 이벤트 메세지
/// </summary>
public class DataReloadRequestMessage
{
    /// <summary>
    /// Untyped payload. Receivers must cast it themselves.
    /// </summary>
    public object? Data { get; set; }
}

/// <summary>
/// MenuEnum을 통해 타겟 데이터를 주고 받아 거기에 맞는 데이터를 리로드 처리한다.
/// </summary>
/// <typeparam name="TEnumMenu"></typeparam>
public class DataReloadRequestMessageWithTarget<TEnumMenu> : DataReloadRequestMessage where TEnumMenu : Enum
{
    /// <summary>
    /// Sender defaults to the enum's zero value, which may also be a real member of that enum.
    /// </summary>
    public DataReloadRequestMessageWithTarget(IEnumerable<TEnumMenu> targetList) : this(targetList, default)
    {
    }
    /// <summary>
    /// The target list is stored as given, so a lazy sequence is enumerated again by each receiver.
    /// </summary>
    public DataReloadRequestMessageWithTarget(IEnumerable<TEnumMenu> targetList, TEnumMenu sender) 
    {
        this.TargetList = targetList;
        this.Sender = sender;
    }
    public IEnumerable<TEnumMenu> TargetList { get; }
    public TEnumMenu Sender { get; }
}

/// <summary>
/// targetList => selected TargetMenus <br/>
/// 
/// TEnumMenu => TargetMenu <br/>
/// </summary>
/// <typeparam name="TEnumMenu"></typeparam>
public class CommonBaseDataReloadRequestMessageWithTarget<TEnumMenu>: DataReloadRequestMessage where TEnumMenu : Enum
{
    /// <summary>
    /// Only the target menus are carried. No sender is recorded.
    /// </summary>
    public CommonBaseDataReloadRequestMessageWithTarget(IEnumerable<TEnumMenu> targetList)
    {
        this.TargetList = targetList;
    }
    public IEnumerable<TEnumMenu> TargetList { get; }
}

/// <summary>
/// Sender => Involved Sender Menu <br/> <br/>
/// 
/// TEnumMenu => TargetMenu <br/>
/// TEnumDataType => DataType <br/>
/// </summary>
/// <typeparam name="TEnumDataType"></typeparam>
public class CommonBaseDataReloadRequestMessage<TEnumMenu,TEnumDataType > : DataReloadRequestMessage where TEnumMenu : Enum where TEnumDataType : Enum
{
    /// <summary>
    /// Sender is set to the enum's default, meaning the zero value.
    /// </summary>
    public CommonBaseDataReloadRequestMessage(IEnumerable<TEnumDataType> dataTypeList)
    {
        this.Sender = default;
        this.DataTypeList = dataTypeList;
    }
    /// <summary>
    /// Receivers can compare Sender with their own menu to tell whether they sent the message.
    /// </summary>
    public CommonBaseDataReloadRequestMessage(TEnumMenu sender, IEnumerable<TEnumDataType> dataTypeList)
    {
        this.Sender = sender;
        this.DataTypeList = dataTypeList;
    }
    
    
    public TEnumMenu Sender { get; }
    public IEnumerable<TEnumDataType> DataTypeList { get; }
}

/// <summary>
/// 데이터 리로드 요청 + 부가 파라미터(int[], string[]) 포함 가능 
/// </summary>
/// <typeparam name="TEnum"></typeparam>
/// <typeparam name="TParam"></typeparam>
public class DataReloadRequestWithParamMessage<TEnum, TParam> where TEnum : Enum
{
    /// <summary>
    /// LoadParam is optional. When it is null, receivers reload without extra parameters.
    /// </summary>
    public DataReloadRequestWithParamMessage(TEnum target,DeliveredItem<TParam>? loadParam = null)
    {
        Target = target;
        LoadParam = loadParam;
    }

    public object? Sender { get; }
    public TEnum Target { get;}
    public DeliveredItem<TParam>? LoadParam { get;}
}

/// <summary>
/// Pairs one selected item with the menu that should receive it.
/// </summary>
public class ItemSelectedMessage<T,TMenuEnum> where TMenuEnum : Enum
{
    public ItemSelectedMessage(T item,TMenuEnum targetMenu)
    {
        Item = item;
        TargetMenu = targetMenu;
    }

    public T Item { get;}
    public TMenuEnum TargetMenu { get;}
}

/// <summary>
/// Carries several selected items together with the menus that should handle them.
/// </summary>
public class MultiItemsSelectedMessage<T,TMenuEnum> where TMenuEnum : Enum
{
    public MultiItemsSelectedMessage(IEnumerable<T> items,IEnumerable<TMenuEnum> targetMenus)
    {
        Items = items;
        TargetMenus = targetMenus;
    }

    public IEnumerable<T> Items { get; }
    public IEnumerable<TMenuEnum> TargetMenus { get; }
    public TMenuEnum Sender { get; }
}
