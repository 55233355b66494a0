/*
 * Holds the bindable settings of a horizontal search bar: flags for extra filters, the
 * selected-filter text, the query button and the Excel export button, plus two commands and their
 * parameters. Each value lives in a dependency property registered on this class, so a host can
 * set, bind or style it and WPF raises change notification for it. No search or export runs here;
 * the commands are only stored. The constructor returns early in a designer, and the Loaded and
 * Unloaded handlers have empty bodies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// 수용가 검색 UserControl (가로형 디자인)
    /// </summary>
    public partial class UcHorizontalSuyonggaSearch : UserControl
    {
        public UcHorizontalSuyonggaSearch()
        {
            // In a designer the constructor stops before InitializeComponent, so a host surface
            // previews this control without loading its markup.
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
                                      typeof(UcHorizontalSuyonggaSearch),
                                      new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Defaults to true through its metadata. Like every wrapper here, it only forwards to
        /// GetValue and SetValue, because bindings, styles and markup set the dependency property
        /// directly and skip this setter, so logic added to the setter would not run for them.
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
                                      typeof(UcHorizontalSuyonggaSearch),
                                      new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Defaults to true and has no change callback, so setting it runs no code in this class;
        /// any visible effect comes from elements bound to it.
        /// </summary>
        public bool ShowMoreFilters
        {
            get { return (bool)GetValue(ShowMoreFiltersProperty); }
            set { SetValue(ShowMoreFiltersProperty, value); }
        }
        /// <summary>
        /// 선택된 필터 표시 여부
        /// </summary>
        public static readonly DependencyProperty IsVisibleSelectedFiltersProperty =
          DependencyProperty.Register("IsVisibleSelectedFilters",
                                      typeof(bool),
                                       typeof(UcHorizontalSuyonggaSearch),
                                      new FrameworkPropertyMetadata(false));
        /// <summary>
        /// 선택된 필터 표시 여부
        /// </summary>
        public bool IsVisibleSelectedFilters
        {
            // Registered with a false default, making it the only visibility flag here that starts
            // off.
            get { return (bool)GetValue(IsVisibleSelectedFiltersProperty); }
            set { SetValue(IsVisibleSelectedFiltersProperty, value); }
        }

        /// <summary>
        /// 쿼리 버튼 표시 여부 프로퍼티
        /// </summary>
        public static readonly DependencyProperty IsVisibleQueryActionProperty =
          DependencyProperty.Register("IsVisibleQueryAction",
                                      typeof(bool),
                                       typeof(UcHorizontalSuyonggaSearch),
                                      new FrameworkPropertyMetadata(true));

        /// <summary>
        /// The query-button flag and the Excel-export flag both default to true.
        /// </summary>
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
                                       typeof(UcHorizontalSuyonggaSearch),
                                      new FrameworkPropertyMetadata(true));

        public bool IsVisibleExcelExport
        {
            get { return (bool)GetValue(IsVisibleExcelExportProperty); }
            set { SetValue(IsVisibleExcelExportProperty, value); }
        }
        /// <summary>
        /// 선택된 필터 문자열 프로퍼티
        /// </summary>
        public static readonly DependencyProperty SelectedFiltersProperty =
          DependencyProperty.Register("SelectedFilters",
                                      typeof(string),
                                      typeof(UcHorizontalSuyonggaSearch),
                                      new FrameworkPropertyMetadata("A,B,C,...D"));
        /// <summary>
        /// 선택된 필터 문자열
        /// </summary>
        public string SelectedFilters
        {
            // The registered default is the literal "A,B,C,...D", so that text is what a reader
            // gets until the host assigns or binds another string; null is also accepted.
            get { return (string)GetValue(SelectedFiltersProperty); }
            set { SetValue(SelectedFiltersProperty, value); }
        }
        /// <summary>
        /// 검색을 실행하는 ICommand 프로퍼티
        /// </summary>
        public static readonly DependencyProperty RunQueryCommandProperty =
        DependencyProperty.Register("RunQueryCommand",
                                typeof(ICommand),
                                typeof(UcHorizontalSuyonggaSearch),
                                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// 검색을 실행하는 ICommand
        /// </summary> 
        public ICommand RunQueryCommand
        {
            // Defaults to null. No registration in this class passes BindsTwoWayByDefault, so a
            // binding on this or any other property here is one-way unless the binding sets its
            // own Mode.
            get { return (ICommand)GetValue(RunQueryCommandProperty); }
            set { SetValue(RunQueryCommandProperty, value); }
        }
        /// <summary>
        /// 검색을 실행하는 ICommand의 매개변수 프로퍼티
        /// </summary>
        public static readonly DependencyProperty RunQueryCommandParameterProperty =
        DependencyProperty.Register("RunQueryCommandParameter",
                                typeof(object),
                                typeof(UcHorizontalSuyonggaSearch),
                                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// 검색을 실행하는 ICommand의 매개변수
        /// </summary> 
        public object RunQueryCommandParameter
        {
            // Typed as object so any value fits; it is kept apart from the command, and this class
            // never calls Execute or CanExecute itself.
            get { return GetValue(RunQueryCommandParameterProperty); }
            set { SetValue(RunQueryCommandParameterProperty, value); }
        }
        /// <summary>
        /// 엑셀 내보내기를 실행하는 ICommand 프로퍼티
        /// </summary>
        public static readonly DependencyProperty ExcelExportCommandProperty =
        DependencyProperty.Register("ExcelExportCommand",
                                typeof(ICommand),
                                typeof(UcHorizontalSuyonggaSearch),
                                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// 엑셀 내보내기를 실행하는 ICommand
        /// </summary> 
        public ICommand ExcelExportCommand
        {
            // Follows the RunQueryCommand pattern: null by default, only stored, and never invoked
            // from this code-behind.
            get { return (ICommand)GetValue(ExcelExportCommandProperty); }
            set { SetValue(ExcelExportCommandProperty, value); }
        }
        /// <summary>
        /// 엑셀 내보내기를 실행하는 ICommand의 매개변수 프로퍼티
        /// </summary>
        public static readonly DependencyProperty ExcelExportCommandParameterProperty =
        DependencyProperty.Register("ExcelExportCommandParameter",
                                typeof(object),
                                typeof(UcHorizontalSuyonggaSearch),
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
        /// The Loaded and Unloaded handlers have empty bodies, so adding the control to or removing
        /// it from the visual tree runs no setup or cleanup here.
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }
    }
}
