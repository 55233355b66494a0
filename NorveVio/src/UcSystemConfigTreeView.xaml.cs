/*
 * Selection tree control for configuration items whose code-behind exposes display settings and
 * search hooks as dependency properties: a title, selected and total counts, checkbox visibility
 * and caption, the filter button flag, and keyword search text, enablement, command and parameter.
 * No property has a change callback and the class holds no logic of its own, so setting a value
 * here does nothing beyond storing it. The XAML is loaded only outside design mode.
 */
using LanvoRix;
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 환경설정항목선택 컨트롤
    /// </summary>
    public partial class UcSystemConfigTreeView : UserControl
    {
        #region 외부에서 입력받는 표시 항목 - 의존성 속성

        /// <summary>
        /// [의존 속성] 타이틀 (예: 컨트롤 선택, 링크선 선택, 변압기 선택 등)
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(UcSystemConfigTreeView), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Null by default; the control supplies no title of its own.
        /// </summary>
        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }

        /// <summary>
        /// [의존 속성] 트리뷰 선택 건수 (0 이상)
        /// </summary>
        public static readonly DependencyProperty SelectedCountProperty = DependencyProperty.Register(nameof(SelectedCount), typeof(int), typeof(UcSystemConfigTreeView), new FrameworkPropertyMetadata(0));
        /// <summary>
        /// Defaults to 0 with no validate or coerce callback, so the non-negative range in the
        /// summary is kept by the caller; a value is stored as given.
        /// </summary>
        public int SelectedCount { get { return (int)GetValue(SelectedCountProperty); } set { SetValue(SelectedCountProperty, value); } }

        /// <summary>
        /// [의존 속성] 전체 건수 (0 이상)
        /// </summary>
        public static readonly DependencyProperty TotalCountProperty = DependencyProperty.Register(nameof(TotalCount), typeof(int), typeof(UcSystemConfigTreeView), new FrameworkPropertyMetadata(0));
        /// <summary>
        /// Default 0 and stored as given; the two counts are independent properties, so a host
        /// keeps them consistent, for example 3 selected of 10 total.
        /// </summary>
        public int TotalCount { get { return (int)GetValue(TotalCountProperty); } set { SetValue(TotalCountProperty, value); } }

        /// <summary>
        /// [의존 속성] 트리뷰 체크 박스 표시 여부
        /// </summary>
        public static readonly DependencyProperty UseCheckBoxProperty = DependencyProperty.Register(nameof(UseCheckBox), typeof(bool), typeof(UcSystemConfigTreeView), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Defaults to true, so checkboxes are shown unless a host turns them off.
        /// </summary>
        public bool UseCheckBox { get { return (bool)GetValue(UseCheckBoxProperty); } set { SetValue(UseCheckBoxProperty, value); } }

        /// <summary>
        /// [의존 속성] 체크 박스 타이틀
        /// </summary>
        public static readonly DependencyProperty TCheckBoxTitleProperty = DependencyProperty.Register(nameof(CheckBoxTitle), typeof(string), typeof(UcSystemConfigTreeView), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The static field is named TCheckBoxTitleProperty but registers the name CheckBoxTitle,
        /// which XAML and this wrapper use; a rename must keep GetValue and SetValue on this same
        /// field.
        /// </summary>
        public string CheckBoxTitle { get { return (string)GetValue(TCheckBoxTitleProperty); } set { SetValue(TCheckBoxTitleProperty, value); } }

        /// <summary>
        /// [의존 속성] 필터(표시 내용) 버튼 표시 여부
        /// </summary>
        public static readonly DependencyProperty CanTargetChangeProperty = DependencyProperty.Register(nameof(CanTargetChange), typeof(bool), typeof(UcSystemConfigTreeView), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Defaults to true, so the filter button is available unless a host sets it false.
        /// </summary>
        public bool CanTargetChange { get { return (bool)GetValue(CanTargetChangeProperty); } set { SetValue(CanTargetChangeProperty, value); } }

        /// <summary>
        /// [의존 속성] 키워드 검색 활성화
        /// </summary>
        public static readonly DependencyProperty IsKeywordSearchEnabledProperty = DependencyProperty.Register(nameof(IsKeywordSearchEnabled), typeof(bool), typeof(UcSystemConfigTreeView), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Defaults to true; this flag is separate from KeywordSearchCommand and does not change
        /// its CanExecute.
        /// </summary>
        public bool IsKeywordSearchEnabled { get { return (bool)GetValue(IsKeywordSearchEnabledProperty); } set { SetValue(IsKeywordSearchEnabledProperty, value); } }

        /// <summary>
        /// [의존 속성] 트리 키워드 검색
        /// </summary>
        public static readonly DependencyProperty SearchKeywordProperty = DependencyProperty.Register(nameof(SearchKeyword), typeof(string), typeof(UcSystemConfigTreeView), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Null by default; the metadata does not bind two-way by default, so a binding must set
        /// Mode=TwoWay for typed keywords to reach the host.
        /// </summary>
        public string SearchKeyword { get { return (string)GetValue(SearchKeywordProperty); } set { SetValue(SearchKeywordProperty, value); } }

        /// <summary>
        /// [의존 속성] 트리 키워드 검색 명령
        /// </summary>
        public static readonly DependencyProperty KeywordSearchCommandProperty = DependencyProperty.Register(nameof(KeywordSearchCommand), typeof(ICommand), typeof(UcSystemConfigTreeView), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Null by default and never executed by this class; it only stores the command for keyword
        /// search.
        /// </summary>
        public ICommand KeywordSearchCommand { get { return (ICommand)GetValue(KeywordSearchCommandProperty); } set { SetValue(KeywordSearchCommandProperty, value); } }

        /// <summary>
        /// [의존 속성] 트리 키워트 검색 명령 파라미터
        /// </summary>
        public static readonly DependencyProperty KeywordSearchCommandParameterProperty = DependencyProperty.Register(nameof(KeywordSearchCommandParameter), typeof(object), typeof(UcSystemConfigTreeView), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Object-typed and null when unset, so any value can accompany KeywordSearchCommand.
        /// </summary>
        public object KeywordSearchCommandParameter { get { return GetValue(KeywordSearchCommandParameterProperty); } set { SetValue(KeywordSearchCommandParameterProperty, value); } }
        #endregion
              
        #region 생성자, 화면_로드_함수        
        public UcSystemConfigTreeView()
        {
            // The designer stops here, so design mode shows the control without its XAML content.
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

        #endregion
    }
}
