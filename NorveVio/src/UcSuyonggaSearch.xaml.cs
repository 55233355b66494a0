/*
 * Carries the bindable settings of a search panel: flags for extra filters, the selected-filter
 * text, the query button and the Excel export button, plus two commands and their parameters, all
 * as dependency properties registered on this class. A host sets or binds them; the class never
 * executes either command itself. The one piece of behaviour is the TextChanged handler, which
 * pushes a bound TextBox value to its source on every keystroke and logs any exception raised
 * while doing so. The constructor returns early in a designer, and the Loaded and Unloaded
 * handlers are empty.
 */
using System;
using LanvoRix;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// 수용가 검색 UserControl
    /// </summary>
    public partial class UcSuyonggaSearch : UserControl
    {
        public UcSuyonggaSearch()
        {
            // Returning here in a designer leaves InitializeComponent uncalled, so the markup and
            // the handlers it wires up are not loaded in a preview.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            InitializeComponent();
        }

        #region 검색 컨트롤 의존 객체 프로퍼티
        /// <summary>
        /// 추가 필터 값을 가지고 있는지 여부를 지정할 수 있는 의존객체 프로퍼티
        /// </summary>
        public static readonly DependencyProperty HasMoreFiltersProperty =
          DependencyProperty.Register("HasMoreFilters",
                                      typeof(bool),
                                      typeof(UcSuyonggaSearch),
                                      new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Defaults to true. The wrapper only forwards to GetValue and SetValue, because bindings
        /// and markup write the dependency property directly and bypass this setter.
        /// </summary>
        public bool HasMoreFilters
        {
            get { return (bool)GetValue(HasMoreFiltersProperty); }
            set { SetValue(HasMoreFiltersProperty, value); }
        }
        /// <summary>
        /// 더 보기 클릭시 상세검색조건 표시 여부를 설정할 수 있는 의존객체 프로퍼티
        /// </summary>
        public static readonly DependencyProperty ShowMoreFiltersProperty =
          DependencyProperty.Register("ShowMoreFilters",
                                      typeof(bool),
                                      typeof(UcSuyonggaSearch),
                                      new FrameworkPropertyMetadata(true));

        public bool ShowMoreFilters
        {
            // Defaults to true with no change callback, so setting it runs no code here.
            get { return (bool)GetValue(ShowMoreFiltersProperty); }
            set { SetValue(ShowMoreFiltersProperty, value); }
        }
        /// <summary>
        /// 선택된 필터 표시 여부
        /// </summary>
        public static readonly DependencyProperty IsVisibleSelectedFiltersProperty =
          DependencyProperty.Register("IsVisibleSelectedFilters",
                                      typeof(bool),
                                       typeof(UcSuyonggaSearch),
                                      new FrameworkPropertyMetadata(false));
        /// <summary>
        /// 선택된 필터 표시 여부
        /// </summary>
        public bool IsVisibleSelectedFilters
        {
            // The only visibility flag registered with false as its default.
            get { return (bool)GetValue(IsVisibleSelectedFiltersProperty); }
            set { SetValue(IsVisibleSelectedFiltersProperty, value); }
        }

        /// <summary>
        /// 쿼리 버튼 표시 여부 프로퍼티
        /// </summary>
        public static readonly DependencyProperty IsVisibleQueryActionProperty =
          DependencyProperty.Register("IsVisibleQueryAction",
                                      typeof(bool),
                                       typeof(UcSuyonggaSearch),
                                      new FrameworkPropertyMetadata(true));

        public bool IsVisibleQueryAction
        {
            get { return (bool)GetValue(IsVisibleQueryActionProperty); }
            set { SetValue(IsVisibleQueryActionProperty, value); }
        }
        /// <summary>
        /// 엑셀내보내기 표시 여부 프로퍼티
        /// </summary>
        public static readonly DependencyProperty IsVisibleExcelExportProperty =
          DependencyProperty.Register("IsVisibleExcelExport",
                                      typeof(bool),
                                       typeof(UcSuyonggaSearch),
                                      new FrameworkPropertyMetadata(true));

        public bool IsVisibleExcelExport
        {
            // Like IsVisibleQueryAction, defaults to true.
            get { return (bool)GetValue(IsVisibleExcelExportProperty); }
            set { SetValue(IsVisibleExcelExportProperty, value); }
        }
        /// <summary>
        /// 선택된 필터 문자열 프로퍼티
        /// </summary>
        public static readonly DependencyProperty SelectedFiltersProperty =
          DependencyProperty.Register("SelectedFilters",
                                      typeof(string),
                                      typeof(UcSuyonggaSearch),
                                      new FrameworkPropertyMetadata("A,B,C,...D"));
        /// <summary>
        /// 선택된 필터 문자열
        /// </summary>
        public string SelectedFilters
        {
            // Reads "A,B,C,...D" until a host assigns or binds another string.
            get { return (string)GetValue(SelectedFiltersProperty); }
            set { SetValue(SelectedFiltersProperty, value); }
        }
        /// <summary>
        /// 검색을 실행하는 ICommand 프로퍼티
        /// </summary>
        public static readonly DependencyProperty RunQueryCommandProperty =
        DependencyProperty.Register("RunQueryCommand",
                                typeof(ICommand),
                                typeof(UcSuyonggaSearch),
                                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// 검색을 실행하는 ICommand
        /// </summary> 
        public ICommand RunQueryCommand
        {
            // Null by default. No registration here sets BindsTwoWayByDefault, so bindings on
            // these properties are one-way unless the binding itself sets Mode.
            get { return (ICommand)GetValue(RunQueryCommandProperty); }
            set { SetValue(RunQueryCommandProperty, value); }
        }
        /// <summary>
        /// 검색을 실행하는 ICommand의 매개변수 프로퍼티
        /// </summary>
        public static readonly DependencyProperty RunQueryCommandParameterProperty =
        DependencyProperty.Register("RunQueryCommandParameter",
                                typeof(object),
                                typeof(UcSuyonggaSearch),
                                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// 검색을 실행하는 ICommand의 매개변수
        /// </summary> 
        public object RunQueryCommandParameter
        {
            // Held separately from RunQueryCommand as an arbitrary object, and not read anywhere
            // in this code-behind.
            get { return GetValue(RunQueryCommandParameterProperty); }
            set { SetValue(RunQueryCommandParameterProperty, value); }
        }
        /// <summary>
        /// 엑셀 내보내기를 실행하는 ICommand 프로퍼티
        /// </summary>
        public static readonly DependencyProperty ExcelExportCommandProperty =
        DependencyProperty.Register("ExcelExportCommand",
                                typeof(ICommand),
                                typeof(UcSuyonggaSearch),
                                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// 엑셀 내보내기를 실행하는 ICommand
        /// </summary> 
        public ICommand ExcelExportCommand
        {
            get { return (ICommand)GetValue(ExcelExportCommandProperty); }
            set { SetValue(ExcelExportCommandProperty, value); }
        }
        /// <summary>
        /// 엑셀 내보내기를 실행하는 ICommand의 매개변수 프로퍼티
        /// </summary>
        public static readonly DependencyProperty ExcelExportCommandParameterProperty =
        DependencyProperty.Register("ExcelExportCommandParameter",
                                typeof(object),
                                typeof(UcSuyonggaSearch),
                                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// 엑셀 내보내기를 실행하는 ICommand의 매개변수
        /// </summary> 
        public object ExcelExportCommandParameter
        {
            get { return GetValue(ExcelExportCommandParameterProperty); }
            set { SetValue(ExcelExportCommandParameterProperty, value); }
        }
        #endregion

        /// <summary>
        /// Both lifetime handlers are empty, so loading or unloading the control does nothing here.
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Pushes the TextBox's Text to its binding source on every change. TextBox.Text updates
        /// its source only when focus leaves by default, so without this handler the source would
        /// lag until then.
        /// </summary>
        private void InputTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // A sender that is not a TextBox yields null, and the handler then does nothing.
                TextBox txt = sender as TextBox;
                if (txt != null)
                {
                    // If Text has no binding, GetBindingExpression returns null and the
                    // UpdateSource call throws a NullReferenceException, which the catch below
                    // logs rather than letting it leave the event.
                    var be = txt.GetBindingExpression(TextBox.TextProperty);
                    be.UpdateSource();
                }
            }
            catch (Exception ex)
            {
                // Joins the exception type, message and stack trace with CRLF into one string for
                // LogUtil.AddLog; nothing is rethrown, so typing carries on.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
    }
}
