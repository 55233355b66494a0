/*
 * Holds a number for display together with its formatted text, a unit, an optional up-or-down flag
 * and a new-data flag; Value is derived from ValueNumeric whenever ValueNumeric is assigned.
 */
using System.Runtime.CompilerServices;
using FensaTia;

namespace DorleZo;

public class ValueUpDownViewModel : ViewModelBase
{
	public ValueUpDownViewModel(double valueNumeric, bool isIntegerValue = true, bool? isIncreased = null!, string unit = "", bool hasNew = false) 
	{
		// Set before ValueNumeric so the first formatting already uses the requested integer or
		// one-decimal form.
		IsValueNumericInteger = isIntegerValue;
		ValueNumeric = valueNumeric;
		IsIncreased = isIncreased;
		Unit = unit;
		HasNew = hasNew;
	}

	private string _value = "";
	private double _valueNumeric;
	private bool _isValueNumericInteger = true;
	private string _unit = "";
	private bool? _isIncreased = null;
	private bool _hasNew;

	public string Value
	{
		get => _value;
		set => SetProperty(ref _value, value);
	}
	public double ValueNumeric
	{
		get => _valueNumeric;
		set
		{
			SetProperty(ref _valueNumeric, value);
			// Runs on every assignment, even an unchanged one, while changing
			// IsValueNumericInteger alone does not reformat. Under a comma-grouping culture
			// 1234.56 becomes "1,235" with N0 and "1,234.6" with N1.
			Value = IsValueNumericInteger ? $"{_valueNumeric:N0}" : $"{_valueNumeric:N1}";
		}
	}
	public bool IsValueNumericInteger
	{
		get => _isValueNumericInteger;
		set => SetProperty(ref _isValueNumericInteger, value);
	}
	public string Unit
	{
		get => _unit;
		set => SetProperty(ref _unit, value);
	}
	public bool? IsIncreased
	{
		get => _isIncreased;
		set => SetProperty(ref _isIncreased, value);
	}
	public bool HasNew
	{
		get => _hasNew;
		set => SetProperty(ref _hasNew, value);
	}
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}
	public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		return base.LoadAsync(loadParam, caller);
	}
}
