/*
 * View-model for one legend entry of a map data layer. It exposes a marker brush, a title, layer
 * types and reference values as bindable properties through ViewModelBase's SetProperty. Two
 * setters also raise plain events so an owner can react: IsUseChecked raises CheckChanged with the
 * item itself, and IsSelection raises IsSelectionChanged with no argument.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Windows.Media;

namespace AlraVio
{
	public class DataLayerLegendItem : ViewModelBase
	{
		public event Action<DataLayerLegendItem>? CheckChanged;
		public event Action? IsSelectionChanged;

		private Brush _markerBrush = Brushes.White;
		public Brush MarkerBrush
		{
			get => _markerBrush;
			set => SetProperty(ref _markerBrush, value);
		}

		private string _legendTitle = string.Empty;
		public string LegendTitle
		{
			get => _legendTitle;
			set => SetProperty(ref _legendTitle, value);
		}
		private MapLayerLegendType _layerType = MapLayerLegendType.NONE;
		public MapLayerLegendType LayerType
		{
			get => _layerType;
			set => SetProperty(ref _layerType, value);
		}
		private bool _isUseChecked;
		public bool IsUseChecked
		{
			get => _isUseChecked;
			set
			{
				// CheckChanged is invoked on every assignment, even one that repeats the current
				// value, because the call does not depend on SetProperty's result. Handlers should
				// therefore tolerate repeated calls.
				SetProperty(ref _isUseChecked, value);
				CheckChanged?.Invoke(this);
			}
		}

		private bool _isSelection = false;
		public bool IsSelection
		{
			get => _isSelection;
			set
			{
				// This notification is also unconditional, and it carries no sender, so a handler
				// has to keep its own reference to the item.
				SetProperty(ref _isSelection, value);
				IsSelectionChanged?.Invoke();
			}
		}

		private bool _isColorMarkerView;
		/// <summary>
		/// 색 하나만 표시하는 형태신지 여부
		/// </summary>
		public bool IsColorMarkerView
		{
			get => _isColorMarkerView;
			set => SetProperty(ref _isColorMarkerView, value);
		}

		private int _itemValue;
		/// <summary>
		/// 동적으로 생성한 Legend의 기준값
		/// </summary>
		public int ItemValue
		{
			get => _itemValue;
			set => SetProperty(ref _itemValue, value);
		}

		private string _shapePropName = string.Empty;
		public string ShapePropName
		{
			get => _shapePropName;
			set => SetProperty(ref _shapePropName, value);
		}

		private string? _targetLayerName;
		public string? TargetLayerName
		{
			get => _targetLayerName;
			set => SetProperty(ref _targetLayerName, value);
		}

		private DataLayerType _dataLayerType = DataLayerType.NONE;
		public DataLayerType DataLayerType
		{
			get => _dataLayerType;
			set => SetProperty(ref _dataLayerType, value);
		}
	}
}
