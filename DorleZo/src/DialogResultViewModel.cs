/*
 * Describes one dialog button as fixed data: the value it returns, whether it is the primary,
 * default or cancel button, optional replacement text and its width.
 */
using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;

namespace DorleZo;

public class DialogResultViewModel : ViewModelBase
{
	/// <summary>
	/// All six values are fixed here and have no setters afterwards; buttonWidth falls back to 140
	/// and overrideMessage to null when omitted.
	/// </summary>
	public DialogResultViewModel(DialogReturnType result, bool isPrimary, bool isDefault, bool isCancel, string? overrideMessage = null, double buttonWidth = 140) 
	{
		Result = result;
		IsPrimary = isPrimary;
		IsDefault = isDefault;
		IsCancel = isCancel;
		OverrideMessage = overrideMessage;
		ButtonWidth = buttonWidth;
	}
	public DialogReturnType Result { get; }
	public bool IsPrimary { get; }
	public bool IsDefault { get; }
	public bool IsCancel { get; }
	public string? OverrideMessage { get; }
	public double ButtonWidth { get; }

	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}
	public override Task LoadAsync(object? loadParam = null, [CallerMemberName]string caller = "")
	{
		return base.LoadAsync(loadParam, caller);
	}
}
