/*
 * Remote unit search control that exposes its appearance and actions to a host as dependency
 * properties: flags for the extra filters, the selected-filter text, the query and Excel export
 * buttons, and commands with parameters for query and export. The class stores those commands but
 * never executes them itself. Its one piece of behaviour is the TextChanged handler, which pushes
 * each edit of a bound TextBox to its source at once. The XAML is loaded only outside design mode.
 */
using LanvoRix;
using JalbeNex;
using FenteTro;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 검색
    /// </summary>
    public partial class UcRemoteUnitSearch : UserControl
    {/// <summary>
     /// [의존 속성] 더 많은 검색 조건 선택 버튼 표시 여부
     /// </summary>
        public static readonly DependencyProperty HasMoreFiltersProperty = DependencyProperty.Register(nameof(HasMoreFilters), typeof(bool), typeof(UcRemoteUnitSearch), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Defaults to true; like every flag here it has no change callback, so setting it only
        /// stores the value.
        /// </summary>
        public bool HasMoreFilters { get { return (bool)GetValue(HasMoreFiltersProperty); } set { SetValue(HasMoreFiltersProperty, value); } }

        /// <summary>
        /// [의존 속성] 더 많은 검색 조건 창 표시 여부 
        /// </summary>
        public static readonly DependencyProperty ShowMoreFiltersProperty = DependencyProperty.Register(nameof(ShowMoreFilters), typeof(bool), typeof(UcRemoteUnitSearch), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Also defaults to true, and nothing in this class ties it to HasMoreFilters; the two
        /// flags are set independently.
        /// </summary>
        public bool ShowMoreFilters { get { return (bool)GetValue(ShowMoreFiltersProperty); } set { SetValue(ShowMoreFiltersProperty, value); } }

        /// <summary>
        /// [의존 속성] 선택된 검색 조건 표시 여부 
        /// </summary>
        public static readonly DependencyProperty IsVisibleSelectedFiltersProperty = DependencyProperty.Register(nameof(IsVisibleSelectedFilters), typeof(bool), typeof(UcRemoteUnitSearch), new FrameworkPropertyMetadata(false));
        /// <summary>
        /// Unlike the other flags this one defaults to false, so the selected-filter summary is
        /// hidden until a host turns it on.
        /// </summary>
        public bool IsVisibleSelectedFilters { get { return (bool)GetValue(IsVisibleSelectedFiltersProperty); } set { SetValue(IsVisibleSelectedFiltersProperty, value); } }


        /// <summary>
        /// [의존 속성] 조회 버튼 표시 여부
        /// </summary>
        public static readonly DependencyProperty IsVisibleQueryActionProperty = DependencyProperty.Register(nameof(IsVisibleQueryAction), typeof(bool), typeof(UcRemoteUnitSearch), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Defaults to true, so the query button stays visible unless a host sets it false.
        /// </summary>
        public bool IsVisibleQueryAction { get { return (bool)GetValue(IsVisibleQueryActionProperty); } set { SetValue(IsVisibleQueryActionProperty, value); } }

        /// <summary>
        /// [의존 속성] 엑셀출력 버튼 표시 여부
        /// </summary>
        public static readonly DependencyProperty IsVisibleExcelExportProperty = DependencyProperty.Register(nameof(IsVisibleExcelExport), typeof(bool), typeof(UcRemoteUnitSearch), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Defaults to true; this flag and ExcelExportCommand are separate, so hiding the button
        /// leaves the command in place.
        /// </summary>
        public bool IsVisibleExcelExport { get { return (bool)GetValue(IsVisibleExcelExportProperty); } set { SetValue(IsVisibleExcelExportProperty, value); } }

        /// <summary>
        /// [의존 속성] 선택된 검색 조건 문자열
        /// </summary>
        public static readonly DependencyProperty SelectedFiltersProperty = DependencyProperty.Register(nameof(SelectedFilters), typeof(string), typeof(UcRemoteUnitSearch), new FrameworkPropertyMetadata("A,B,C,...D"));
        /// <summary>
        /// The registered default is a fixed comma-separated string, kept until a host binds or
        /// sets its own summary.
        /// </summary>
        public string SelectedFilters { get { return (string)GetValue(SelectedFiltersProperty); } set { SetValue(SelectedFiltersProperty, value); } }

        /// <summary>
        /// [의존 속성] 조회 수행 명령
        /// </summary>
        public static readonly DependencyProperty RunQueryCommandProperty = DependencyProperty.Register(nameof(RunQueryCommand), typeof(ICommand), typeof(UcRemoteUnitSearch), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Null by default; this class only stores the command, so no query runs unless a host
        /// supplies one.
        /// </summary>
        public ICommand RunQueryCommand { get { return (ICommand)GetValue(RunQueryCommandProperty); } set { SetValue(RunQueryCommandProperty, value); } }

        /// <summary>
        /// [의존 속성] 조회 수행 명령 파라메터
        /// </summary>
        public static readonly DependencyProperty RunQueryCommandParameterProperty = DependencyProperty.Register(nameof(RunQueryCommandParameter), typeof(object), typeof(UcRemoteUnitSearch), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Object-typed and null when unset, so any value can accompany RunQueryCommand.
        /// </summary>
        public object RunQueryCommandParameter { get { return GetValue(RunQueryCommandParameterProperty); } set { SetValue(RunQueryCommandParameterProperty, value); } }

        /// <summary>
        /// [의존 속성] 엑셀 출력 수행 명령
        /// </summary>
        public static readonly DependencyProperty ExcelExportCommandProperty = DependencyProperty.Register(nameof(ExcelExportCommand), typeof(ICommand), typeof(UcRemoteUnitSearch), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Null by default and never executed by this class; held for the export action as
        /// RunQueryCommand is for queries.
        /// </summary>
        public ICommand ExcelExportCommand { get { return (ICommand)GetValue(ExcelExportCommandProperty); } set { SetValue(ExcelExportCommandProperty, value); } }

        /// <summary>
        /// [의존 속성] 엑셀 출력 수행 명령 파라메터
        /// </summary>
        public static readonly DependencyProperty ExcelExportCommandParameterProperty = DependencyProperty.Register(nameof(ExcelExportCommandParameter), typeof(object), typeof(UcRemoteUnitSearch), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Counterpart of RunQueryCommandParameter for ExcelExportCommand; null when unset.
        /// </summary>
        public object ExcelExportCommandParameter { get { return GetValue(ExcelExportCommandParameterProperty); } set { SetValue(ExcelExportCommandParameterProperty, value); } }


        public UcRemoteUnitSearch()
        {
            // In design mode the constructor stops here, so the designer shows the control without
            // its XAML content.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on every text change; the default UpdateSourceTrigger for TextBox.Text is
        /// LostFocus, so without this push the source would only see typed text after the box loses
        /// focus.
        /// </summary>
        private void InputTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (sender is TextBox tbx)
                {
                    // TextBoxBase.Text 바인딩에 대해서 Set를 호출하도록 강제화
                    // Mode:TwoWay, UpdateSourceTrigger:Default을 가정함
                    tbx.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the push, including one from a TextBox with no Text binding
                // where GetBindingExpression yields null, is logged with type, message and stack
                // trace and then swallowed, so typing continues.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
    }
}
