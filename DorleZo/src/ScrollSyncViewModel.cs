/*
 * Keeps a scroll position that several views can share: a view reports its offsets through
 * ScrollOffsetSyncCommand, and VerticalOffset and HorizontalOffset, which other views can bind to,
 * take only the axes selected in ScrollType.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using FensaTia;
using CommunityToolkit.Mvvm.Input;

namespace DorleZo;

public class ScrollSyncViewModel : ViewModelBase
{
    private double _verticalOffset;
    private double _horizontalOffset;
    /// <summary>
    /// Defaults to vertical only, so horizontal offsets are dropped unless ScrollType is changed.
    /// </summary>
    private ScrollType _scrollType = ScrollType.VERTICAL;

    public ScrollSyncViewModel() : base()
    {

    }

    public ScrollType ScrollType
    {
        get => _scrollType;
        set => SetProperty(ref _scrollType, value);
    }

    /// <summary>
    /// 세로 스크롤바 위치
    /// </summary>
    public double VerticalOffset
    {
        get => _verticalOffset;
        set => SetProperty(ref _verticalOffset, value);
    }

    /// <summary>
    /// 가로 스크롤바 위치
    /// </summary>
    public double HorizontalOffset
    {
        get => _horizontalOffset;
        set => SetProperty(ref _horizontalOffset, value);
    }

    /// <summary> DataGrid2의 ScrollChanged 이벤트의 값으로 VertOffset, HorzOffset 프로퍼티업데이트</summary>
    /// <value> DataGrid2의 ScrollChanged 이벤트의 값으로 VertOffset, HorzOffset 프로퍼티업데이트</value>
    public ICommand ScrollOffsetSyncCommand => new RelayCommand<object>(obj =>
    {
        // The parameter must be a two-item tuple of doubles, vertical first; anything else is
        // ignored. With ScrollType VERTICAL and (120.0, 40.0), only VerticalOffset becomes 120 and
        // HorizontalOffset keeps its value.
        if (obj is (double newVertOffset, double newHorzOffset))
        {
            if (ScrollType.HasFlag(ScrollType.VERTICAL))
                VerticalOffset = newVertOffset;

            if (ScrollType.HasFlag(ScrollType.HORIZONTAL))
                HorizontalOffset = newHorzOffset;
        }
    });

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
