/*
 * Makes a TextBlock behave like selectable text. A mouse press records a start position and
 * captures the mouse, and dragging paints a highlight background between that point and the
 * pointer. Releasing the button stores the covered text in _selectedText. A double click
 * highlights all content and, when IsAutoCopy is true, copies it to the clipboard; Ctrl+C copies
 * the stored text. The highlight is formatting applied through TextRange, not a native selection,
 * and Enter or loss of focus strips it from all content and reapplies the Text binding cached on
 * the first press.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace DorleZo;

/// <summary>
/// 選択可能な文字列表示用の <see cref="TextBlock"/> を表します。    
/// </summary>
public class SelectableTextBlock : TextBlock
{
    #region フィールド
    /// <summary>
    /// Holds the text captured by the last mouse release or select-all. Ctrl+C and auto-copy both
    /// put this value on the clipboard, and ClearSelection sets it to null.
    /// </summary>
    private string _selectedText = "";          // 文字選択する文字列テキスト

    private TextPointer? _startSelectPosition;  // IBeamカーソルの始点
    private TextPointer? _endSelectPosition;    // IBeamカーソルの終点
    /// <summary>
    /// Cached once, on the first mouse press, from the Text property's binding expression; it stays
    /// null when Text is not bound.
    /// </summary>
    private Binding? _parentBinding;            // 親のバインディングしている内容

    /// <summary>
    /// Both brushes are resolved once in the constructor, so later changes to those resources are
    /// not picked up.
    /// </summary>
    private Brush? _selectionBackgroundColor;   // 文字選択した時の文字背景色
    private Brush? _selectionForegroundColor;   // 文字選択した時の文字色
    #endregion

    #region　プロパティー
    /// <summary>
    /// 文字列を選択した時点でクリップボードへ自動コピーを行う。
    /// </summary>
    public static readonly DependencyProperty IsAutoCopyProperty
        = DependencyProperty.Register(nameof(IsAutoCopy), typeof(bool), typeof(SelectableTextBlock),
            new FrameworkPropertyMetadata(true));
    #endregion

    static SelectableTextBlock()
    {
        // スタイルの定義を明示的にウィンドウ毎に検索無しでも反映
        DefaultStyleKeyProperty.OverrideMetadata(typeof(SelectableTextBlock),
                new FrameworkPropertyMetadata(typeof(SelectableTextBlock)));
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public SelectableTextBlock()
    {
        // A TextBlock is not focusable by default. Both the key handling and the restore on focus
        // loss depend on the control receiving focus.
        Focusable = true;

        // FindResource throws if a key is not found, so both brush resources must be reachable
        // when the control is constructed.
        _selectionBackgroundColor = FindResource("TextSelectionBackgroundBrush") as Brush;
        _selectionForegroundColor = FindResource("TextSelectionForegroundBrush") as Brush;
    }

    /// <summary>
    /// アプリケーション コードまたは内部プロセス(<see cref="BuildWindowCore"/> など) から
    /// <see cref="Control.ApplyTemplate"/> を呼び出すときに呼び出します。
    /// </summary>
    public override void OnApplyTemplate() => base.OnApplyTemplate();

    #region マウスイベント処理

    /// <summary>
    /// (オーバーライド) マウスのボタンが押されたときに発生するイベントをオーバーライドする
    /// </summary>
    /// <param name="e">イベントのパラメータ</param>
    protected override void OnMouseDown(MouseButtonEventArgs e)
    {
        base.OnMouseDown(e);

        // The binding is read only on the first press, before this control has applied any
        // highlight, so that RestoreControl can reattach it later.
        if (_parentBinding is null)
        {
            BindingExpression? bindingExpression = GetBindingExpression(TextProperty);
            _parentBinding = bindingExpression?.ParentBinding;
        }

        Focus();             // 表示テキストをフォーカスする

        // ClickCount is 2 on the second press of a double click, which selects everything instead
        // of starting a drag; a triple click also takes this branch.
        if (e.ClickCount >= 2)
        {
            SelectAll();     // 全選択

            if (IsAutoCopy)
            {
                Clipboard.SetText(_selectedText);   // クリップボード取り込み
            }

        }
        else
        {
            Point clickPosition = e.GetPosition(this);           // クリック位置
            // Passing true snaps to the nearest character position. The end starts equal to the
            // start, so a click without a drag stores an empty string on release.
            _startSelectPosition = GetPositionFromPoint(clickPosition, true);
            _endSelectPosition = _startSelectPosition;
            // Capturing the mouse keeps move and release events arriving if the pointer leaves the
            // control during a drag.
            CaptureMouse();         // マウスキャプチャ
        }

        // Marking the press handled stops it from bubbling to parent elements.
        e.Handled = true;
    }

    /// <summary>
    /// (オーバーライド) マウスが移動したときに発生するイベントをオーバーライドする
    /// </summary>
    /// <param name="e">イベントのパラメータ</param>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        // The selection is updated only while a start point exists. After a double click the start
        // is ContentStart, so a drag extends from the beginning of the text.
        if (e.LeftButton == MouseButtonState.Pressed && _startSelectPosition is not null)
        {
            UpdateSelection(e);
            e.Handled = true;
        }
    }

    /// <summary>
    /// (オーバーライド) マウスのボタンが上げられたときに発生するイベントをオーバーライドする
    /// </summary>
    /// <param name="e">イベントのパラメータ</param>
    protected override void OnMouseUp(MouseButtonEventArgs e)
    {
        base.OnMouseUp(e);

        // The text is stored on every release, whichever button was used, and the capture is
        // released after the range is read.
        _selectedText = GetSelectedText();  // テキスト選択された文字列を保存する
        ReleaseMouseCapture();
        e.Handled = true;
    }

    /// <summary>
    /// (オーバーライド) マウスこのオブジェクト領域へ入ったとき発生するイベントをオーバーライド
    /// </summary>
    /// <param name="e">イベントのパラメータ</param>
    protected override void OnMouseEnter(MouseEventArgs e)
    {
        base.OnMouseEnter(e);

        if (Cursor != Cursors.IBeam)
        {
            Cursor = Cursors.IBeam;
        }
    }

    /// <summary>
    /// (オーバーライド) マウスこのオブジェクト領域へ離れた時発生するイベントをオーバーライド
    /// </summary>
    /// <param name="e">イベントのパラメータ</param>
    protected override void OnMouseLeave(MouseEventArgs e) => base.OnMouseLeave(e);

    #endregion

    #region キーボードイベント処理
    /// <summary>
    /// (オーバーライド) キーが押されるイベントが発生する前に呼び出される。
    /// </summary>
    /// <param name="e">イベントのパラメータ</param>
    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
        base.OnPreviewKeyDown(e);

        // The modifier test is an exact match, so Ctrl+Shift+C does not copy.
        if (e.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)            // txtBoxでのCtrl+Cは異常動作するのでここで動作させる
        {
            Clipboard.SetText(_selectedText);
        }
        else if (e.Key == Key.Enter)
        {
            // Enter ends the selection: the highlight is removed and the cached binding is
            // reapplied.
            RestoreControl();
        }
    }
    #endregion

    protected override void OnLostFocus(RoutedEventArgs e)
    {
        base.OnLostFocus(e);

        // Leaving the control clears the highlight in the same way Enter does.
        RestoreControl();
    }

    /// <summary>
    /// 文字列を選択した時点でクリップボードへ自動コピーを行う。
    /// </summary>
    public bool IsAutoCopy
    {
        get { return (bool)GetValue(IsAutoCopyProperty); }
        set { SetValue(IsAutoCopyProperty, value); }
    }

    #region 文字選択処理

    /// <summary>
    /// テキストボックス系の文字列に背景色を付ける
    /// </summary>
    /// <param name="startPointer">文字選択開始ポイント</param>
    /// <param name="endPointer">文字選択終了ポイント</param>
    private void SetSelection(TextPointer? startPointer, TextPointer? endPointer, Brush? selectionBackgroundBrush)
    {
        // Does nothing if either end is missing. A null brush clears the background over the
        // range, and ClearSelection relies on this.
        if (startPointer is not null && endPointer is not null)
        {
            // 選択領域を背景色で選択処理
            TextRange range = new TextRange(startPointer, endPointer);
            range.ApplyPropertyValue(TextElement.BackgroundProperty, selectionBackgroundBrush);
        }
    }

    /// <summary>
    /// テキストの選択解除する
    /// </summary>
    private void ClearSelection()
    {
        // selectionを全解除
        SetSelection(ContentStart, ContentEnd, null);
        _selectedText = null;
    }

    /// <summary>
    /// 選択した文字バインド状態のリストア
    /// </summary>
    private void RestoreControl()
    {
        ClearSelection();

        if (_parentBinding is not null)
        {
            // Reapplying the binding makes Text read from its source again.
            SetBinding(TextProperty, _parentBinding);
        }
    }

    /// <summary>
    /// テキスト選択領域を更新する
    /// </summary>
    /// <param name="e">マウスイベントのパラメータ</param>
    private void UpdateSelection(MouseEventArgs e)
    {
        Point clickPosition = e.GetPosition(this);          // クリック位置
        _endSelectPosition = GetPositionFromPoint(clickPosition, true);
        // The whole content is cleared before repainting, so dragging back toward the start
        // shrinks the visible highlight instead of leaving the earlier one.
        ClearSelection();
        SetSelection(_startSelectPosition, _endSelectPosition, _selectionBackgroundColor);
    }

    /// <summary>
    /// テキストを全選択する
    /// </summary>
    private void SelectAll()
    {
        ClearSelection();

        _startSelectPosition = ContentStart;    // 文字列全選択
        _endSelectPosition = ContentEnd;

        SetSelection(_startSelectPosition, _endSelectPosition, _selectionBackgroundColor);
        _selectedText = GetSelectedText();      // テキスト選択された文字列を保存する

    }

    /// <summary>
    /// 文字選択された文字列を取得する
    /// </summary>
    /// <returns>選択された文字列</returns>
    private string? GetSelectedText()
    {
        if (_startSelectPosition is not null && _endSelectPosition is not null)
        {
            TextRange range = new TextRange(_startSelectPosition, _endSelectPosition);
            return range.Text;
        }

        // With no recorded range, the whole Text is returned.
        return Text;
    }
    #endregion
}
