/*
 * Base view model built on ObservableValidator that gives each instance a unique increasing ID,
 * links it to an optional parent view model and ties their lifetimes together through a weakly
 * subscribed Destroying event. When a parent raises Destroying, each child detaches, runs
 * Destroyed and raises its own Destroying, so destruction spreads down the tree one level at a
 * time. Editing and status properties raise change notifications through SetProperty, and setting
 * IsDirty also raises DataChanged unless IsDirtyUpdateImplicitly is set. The lifecycle hooks
 * (InitiaizeVM, Init, LoadAsync, ReLoadAsync, ResetVM, CallCommAPI) mostly just log and are meant
 * to be overridden, and ResetCloneState strips subscribers and the parent from a copied instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using LanvoRix;

namespace FensaTia
{
    /// <summary>
    /// ViewModel의 공통 기반 클래스입니다.
    /// <para>
    /// ObservableValidator를 상속하여 INotifyPropertyChanged 및 유효성 검사를 지원합니다.
    /// 계층 구조의 ViewModel 간 부모-자식 관계를 형성하며, 약한 이벤트 기반으로
    /// 데이터 변경, 항목 선택, 체크 상태 등의 이벤트를 전파합니다.
    /// </para>
    /// </summary>
    public class ViewModelBase : ObservableValidator, IDisposable
    {
        /// <summary>
        /// ViewModelBase 기본 생성자입니다.
        /// </summary>
        protected ViewModelBase() : this(null) { }
        /// <summary>
        /// 부모 ViewModel을 지정하여 생성합니다.
        /// </summary>
        /// <param name="parentViewModel">부모 ViewModel</param>
        protected ViewModelBase(ViewModelBase parentViewModel = null)
        {
            // Interlocked.Increment on the shared static counter keeps IDs unique even when view
            // models are built on several threads at once; the first instance ever created gets 1.
            ClassInstanceID = Interlocked.Increment( ref _classInstanceID );
            // ParentViewModel is still null here, so ApplyParentViewModel only subscribes to the
            // new parent; a null parent leaves the instance detached.
            ApplyParentViewModel( parentViewModel );
            // InitMessaging is virtual and runs from this constructor, so an override runs before
            // the derived constructor body and cannot rely on fields that body sets.
            InitMessaging( ".ctor" );
        }

        /// <summary>
        /// 여러 개의 속성 변경 알림을 한 번에 발생시킵니다.
        /// </summary>
        /// <param name="propertyNames">변경 알림을 발생시킬 속성 이름 배열</param>
        protected void OnPropertiesChanged( params string[] propertyNames )
        {
            // Raises one PropertyChanged per name, in array order; an empty array raises nothing.
            foreach( string name in propertyNames ) {
                OnPropertyChanged( name );
            }
        }

        /// <summary>
        /// 지정한 속성의 변경 알림을 명시적으로 발생시킵니다.
        /// </summary>
        /// <param name="propertyName">변경 알림을 발생시킬 속성 이름 (기본값: 호출부 멤버 이름)</param>
        public void NotifyPropertyChange( [CallerMemberName] string propertyName = "" )
        {
            // With no argument, CallerMemberName fills in the calling member, so a call from a
            // property setter notifies that property.
            OnPropertyChanged( propertyName );
        }

        protected object _itemsVMLock { get; set; } = new();

        protected object _itemsVMLock2 { get; set; } = new();

        /// <summary>
        /// The setter is protected, so a derived class can assign this directly, but that skips the
        /// weak Destroying subscription that ApplyParentViewModel manages.
        /// </summary>
        protected ViewModelBase ParentViewModel { get; set; }
        protected IMessagingService MessagingService { get; set; }
        // 클래스 인스턴스 ID (각 ViewModel 객체를 고유하게 식별)
        public long ClassInstanceID { get; }

        /// <summary>
        /// One counter shared by every type derived from ViewModelBase, so IDs are unique across
        /// all of them, not per type.
        /// </summary>
        private static long _classInstanceID = 0;
        // ObservableObject / ObservableValidator 이벤트의 backing field에 접근하는 리플렉션 핸들.
        // ResetCloneState에서 구독자 목록을 비우는 데 사용한다.
        private static readonly FieldInfo _fiPropertyChanged =
            typeof( ObservableObject ).GetField( "PropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic )!;
        /// <summary>
        /// Looked up once per type; if a field name is not found the value is null, and
        /// ResetCloneState's null-conditional calls then skip that field.
        /// </summary>
        private static readonly FieldInfo _fiPropertyChanging =
            typeof( ObservableObject ).GetField( "PropertyChanging", BindingFlags.Instance | BindingFlags.NonPublic )!;
        private static readonly FieldInfo _fiErrorsChanged =
            typeof( ObservableValidator ).GetField( "ErrorsChanged", BindingFlags.Instance | BindingFlags.NonPublic )!;

        private string _errorMessage = "";
        // Last Error Message
        [XmlIgnore]
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                // Unlike the SetProperty-backed properties below, this setter and those of LogStr,
                // IsDirtyMessageList and WhoAmI raise no change notification, so bound views do
                // not refresh when they are assigned.
                _errorMessage = value;
            }
        }

        string _logStr = "";
        [XmlIgnore]
        public string LogStr
        {
            get => _logStr;
            set { _logStr = value; }
        }

        IEnumerable<string> _isDirtyMessageList = null!;
        [XmlIgnore]
        public IEnumerable<string> IsDirtyMessageList
        {
            get => _isDirtyMessageList;
            set { _isDirtyMessageList = value; }
        }

        UiMsgType _uiMsgType = UiMsgType.NONE;
        [XmlIgnore]
        public UiMsgType UiMsgType
        {
            get => _uiMsgType;
            // SetProperty raises PropertyChanging/PropertyChanged only when the new value differs
            // from the stored one.
            set { SetProperty( ref _uiMsgType, value ); }
        }

        EditModeType _editMode = EditModeType.VIEW;
        [XmlIgnore]
        public EditModeType EditMode
        {
            get => _editMode;
            set { SetProperty( ref _editMode, value ); }
        }


        /// <summary>
        /// TouchTime, TimeCreate and TimeModified each read DateTime.Now in their own initializer,
        /// so they start at the construction time in local time and may differ by a few ticks.
        /// </summary>
        DateTime _touchTime = DateTime.Now;
        [XmlIgnore]
        public DateTime TouchTime
        {
            get => _touchTime;
            set { SetProperty( ref _touchTime, value ); }
        }


        bool _isDebugMode = false;
        [XmlIgnore]
        public bool IsDebugMode
        {
            get => _isDebugMode;
            set { SetProperty( ref _isDebugMode, value ); }
        }

        bool _subDataChangedFlag = false;
        [XmlIgnore]
        public bool SubDataChangedFlag
        {
            get => _subDataChangedFlag;
            set { SetProperty( ref _subDataChangedFlag, value ); }
        }

        IEnumerable<object> _headerSequence = null!;
        public IEnumerable<object> HeaderSequence
        {
            get => _headerSequence;
            set { SetProperty( ref _headerSequence, value ); }
        }

        bool _isDirty = false;
        public bool IsDirty
        {
            get => _isDirty;
            set
            {
                // PropertyChanged fires only on a real change, but the DataChanged below fires on
                // every assignment: setting IsDirty to true twice raises PropertyChanged once and
                // DataChanged twice.
                SetProperty( ref _isDirty, value );

                // When IsDirtyUpdateImplicitly is true the flag still changes and notifies
                // bindings, but DataChanged listeners are not told.
                if( !IsDirtyUpdateImplicitly ) {
                    OnDataChanged( new DataChangedEventArgs( _isDirty ) );
                }
            }
        }

        bool _isDirtyUpdateImplicitly = false;
        public bool IsDirtyUpdateImplicitly
        {
            get => _isDirtyUpdateImplicitly;
            set { SetProperty( ref _isDirtyUpdateImplicitly, value ); }
        }

        bool _sendUpdateNoti = true;
        public bool SendUpdateNoti
        {
            get => _sendUpdateNoti;
            set { SetProperty( ref _sendUpdateNoti, value ); }
        }

        bool _isLoaded = false;
        [XmlIgnore]
        public bool IsLoaded
        {
            get => _isLoaded;
            set
            {
                SetProperty( ref _isLoaded, value );
            }
        }

        DateTime _timeCreate = DateTime.Now;
        [XmlIgnore]
        public DateTime TimeCreate
        {
            get => _timeCreate;
            set { SetProperty( ref _timeCreate, value ); }
        }

        DateTime _timeModified = DateTime.Now;
        [XmlIgnore]
        public DateTime TimeModified
        {
            get => _timeModified;
            set { SetProperty( ref _timeModified, value ); }
        }

        string _whoAmI = "ViewModelBase";

        [XmlIgnore]
        public string WhoAmI
        {
            get => _whoAmI;
            set { _whoAmI = value; }
        }
        /// <summary>
        /// Set by LoadAsync and cleared by Dispose.
        /// </summary>
        object _loadParam = null!;

        [XmlIgnore]
        protected object LoadParam
        {
            get { return _loadParam; }
            set { SetProperty( ref _loadParam, value ); }
        }
        object _tag = null!;

        [XmlIgnore]
        private object Tag
        {
            get { return _tag; }
            set { SetProperty( ref _tag, value ); }
        }

        void ApplyParentViewModel( ViewModelBase parent )
        {

            // Unsubscribing from the old parent first means a view model never listens to two
            // parents, and re-applying the same parent does not add a second handler.
            if( ParentViewModel != null ) {
                WeakEventManager<ViewModelBase, EventArgs>.RemoveHandler( ParentViewModel, "Destroying", ViewModelDestroying );
            }

            ParentViewModel = parent;

            if( ParentViewModel != null ) {
                // WeakEventManager keeps only a weak reference to this listener, so the parent's
                // Destroying event does not keep a child alive.
                WeakEventManager<ViewModelBase, EventArgs>.AddHandler( ParentViewModel, "Destroying", ViewModelDestroying );
            }
        }

        /// <summary>
        /// Walks ParentViewModel links upward and returns the topmost one, or this when there is no
        /// parent; for child -&gt; parent -&gt; root it stops after two hops and returns root. Any
        /// chain of more than 100 ancestors is treated as a cycle and throws, whether or not it
        /// really loops.
        /// </summary>
        public virtual ViewModelBase FindRootViewModel()
        {
            int count = 0;

            ViewModelBase vmThis = this;
            ViewModelBase parentViewModel = ParentViewModel;

            while( parentViewModel != null ) {
                vmThis = parentViewModel;
                parentViewModel = parentViewModel.ParentViewModel;

                count++;

                if( count > 100 ) {
                    throw new Exception( "Check if Circular VM" );
                }

            }

            return vmThis;
        }

        public virtual void ChangeParentViewModel( ViewModelBase parent )
        {
            // Same detach-then-attach path as the constructor, exposed as virtual so derived
            // classes can add their own steps.
            ApplyParentViewModel( parent );
        }

        /// <summary>
        /// Handler for the parent's Destroying: it detaches first, so the Destroyed call below
        /// finds no parent and just raises this instance's Destroying for its own children.
        /// </summary>
        private void ViewModelDestroying( object sender, EventArgs e )
        {
            if( ParentViewModel != null ) {
                WeakEventManager<ViewModelBase, EventArgs>.RemoveHandler( this.ParentViewModel, "Destroying", ViewModelDestroying );
                ParentViewModel = null;
            }
            Destroyed();
        }

        /// <summary>
        /// Called directly, this detaches from the parent so a later destruction of that parent
        /// does not notify this instance again, then raises Destroying for children. It does not
        /// call Dispose.
        /// </summary>
        public virtual void Destroyed()
        {
            if( ParentViewModel != null ) {
                WeakEventManager<ViewModelBase, EventArgs>.RemoveHandler( this.ParentViewModel, "Destroying", ViewModelDestroying );
                ParentViewModel = null;
            }

            OnDestroying();
        }

        #region InitiaizeVM,Init
        public virtual void InitiaizeVM( [CallerMemberName] string caller = "" )
        {
            // The base hook only logs; it and Init, ResetVM and CallCommAPI do no other work in
            // this class.
            LogUtil.AddLog("InitiaizeVM Called: caller=" + caller);
        }

        public virtual void Init( [CallerMemberName] string caller = "" )
        {
            LogUtil.AddLog("Init Called: caller=" + caller);
        }
        #endregion
        /// <summary>
        /// Contains no await, so it runs synchronously and returns an already completed task.
        /// LogStr is cleared to null rather than "", and IsLoaded is set before LoadParam.
        /// </summary>
        public virtual async Task LoadAsync( object loadParam = null!, [CallerMemberName] string caller = "" )
        {
            LogStr = null!;
            IsLoaded = true;
            LoadParam = loadParam;

            LogUtil.AddLog($"LoadAsync Called: loadParam={loadParam},caller={caller}, IsLoaded={IsLoaded}");
        }

        public virtual async Task ReLoadAsync( object loadParam = null!, [CallerMemberName] string caller = "" )
        {
            LogUtil.AddLog($"ReLoadAsync Called: loadParam={loadParam},caller={caller}, IsLoaded={IsLoaded}");

            // Passes the caller through, so LoadAsync logs the original caller rather than
            // ReLoadAsync; the IsLoaded logged above is the value before this reload.
            await LoadAsync(loadParam,caller);
        }

        public virtual void ResetVM( [CallerMemberName] string caller = "" )
        {
            LogUtil.AddLog("ResetVM Called: caller=" + caller);
        }

        /// <summary>
        /// Empty in this class; it is the hook the constructor invokes with ".ctor" as caller.
        /// </summary>
        public virtual void InitMessaging( [CallerMemberName] string caller = "" )
        {
        }

        public virtual async Task<RunResult> CallCommAPI( object apiType = null!, object callParam = null!, [CallerMemberName] string caller = "" )
        {
            LogUtil.AddLog($"CallCommAPI Called: apiType={apiType},callParam={callParam},caller={caller}");

            // Makes no call at all and always reports RunResult.Success unless overridden.
            return RunResult.Success;
        }
        #region TestCommand

        private RelayCommand<object> _testCommand;
        private AsyncRelayCommand<object> _testAsyncCommand;
        /// <summary>
        /// A public field rather than a property; ApplicationCommands.NotACommand never executes,
        /// so it can be bound where a command is required but nothing should happen.
        /// </summary>
        public ICommand EmptyCommand = ApplicationCommands.NotACommand;

        public ICommand TestCommand
        {
            get
            {
                // Created on the first read and cached, so every binding shares one command
                // instance and the same CanExecute logic.
                return _testCommand ??= new RelayCommand<object>(TestExecute, CanTestExecute);
            }
        }

        public ICommand TestAsyncCommand
        {
            get
            {
                return _testAsyncCommand ??= new AsyncRelayCommand<object>(TestExecuteAsync, CanTestExecuteAsync);
            }
        }

        protected virtual bool CanTestExecute(object obj)
        {
            return true;
        }

        protected virtual void TestExecute(object obj)
        {
            // Checked again because TestExecute can be called directly, not only through the
            // command's CanExecute gate.
            if( CanTestExecute(obj) == false ) {
                return;
            }
            Console.WriteLine($"{obj}");
        }

        protected virtual bool CanTestExecuteAsync(object obj)
        {
            return true;
        }

        protected virtual async Task<object> TestExecuteAsync(object obj)
        {
            if( CanTestExecuteAsync(obj) ) {
                Console.WriteLine($"{obj}");
            }

            object retObj = null;

            // Holds the command busy for one second, so while it runs the AsyncRelayCommand
            // reports itself as executing.
            await Task.Delay(1000);

            return Task.FromResult<object>(retObj);
        }

        #endregion

        /// <summary>
        /// Guards Dispose so that only the first call does any work.
        /// </summary>
        protected bool disposedValue = false;

        protected virtual void Dispose( bool disposing )
        {
            if( !disposedValue ) {
                if( disposing ) {
                    // Disposal only clears LoadParam, which raises a property change through
                    // SetProperty; event subscribers and the parent link are left in place.
                    if( LoadParam != null ) {
                        LoadParam = null;
                    }
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Raised by OnDestroying; child view models subscribe to it weakly through
        /// ApplyParentViewModel.
        /// </summary>
        public event EventHandler Destroying;

        public void OnDestroying()
        {
            Destroying?.Invoke(this, EventArgs.Empty);
        }

        public virtual event EventHandler<DataChangedEventArgs> DataChanged;

        public void OnDataChanged(DataChangedEventArgs args)
        {
            // As with the other On* methods, nothing happens when there are no subscribers.
            DataChanged?.Invoke(this, args);
        }

        public virtual event EventHandler<DataItemSelectedEventArgs> DataItemSelected;

        public void OnDataItemSelected(DataItemSelectedEventArgs args)
        {
            DataItemSelected?.Invoke(this, args);
        }

        public virtual event EventHandler<DataItemCheckedEventArgs> DataItemsChecked;

        public void OnDataItemsChecked(DataItemCheckedEventArgs args)
        {
            DataItemsChecked?.Invoke(this, args);
        }

        public event EventHandler<DataItemRemovedEventArgs> DataItemRemoved;

        public void OnDataItemRemoved(DataItemRemovedEventArgs args)
        {
            DataItemRemoved?.Invoke(this, args);
        }

        public event EventHandler<RunResultEventArgs> RunCompleted;

        public void OnRunCompleted(RunResultEventArgs args)
        {
            RunCompleted?.Invoke(this, args);
        }

        /// <summary>
        /// <para>
        /// 이 인스턴스의 모든 이벤트 구독자(사용자 지정 이벤트, PropertyChanged, PropertyChanging,
        /// ErrorsChanged)와 부모 ViewModel 참조를 비운다.
        /// </para>
        /// <para>
        /// 복제된 사본이 원본의 구독자를 물려받지 않도록, 파생 클래스가 복제 마무리에서 호출한다.
        /// </para>
        /// </summary>
        protected void ResetCloneState()
        {
            // Assigning null to these field-like events inside the class drops every subscriber at
            // once.
            Destroying      = null;
            DataChanged     = null;
            DataItemSelected = null;
            DataItemsChecked = null;
            DataItemRemoved  = null;
            RunCompleted     = null;

            // 리플렉션으로 backing event field를 초기화한다.
            _fiPropertyChanged?.SetValue( this, null );
            _fiPropertyChanging?.SetValue( this, null );
            _fiErrorsChanged?.SetValue( this, null );

            // Leaves the copy with no parent, so FindRootViewModel on it returns the copy itself.
            ParentViewModel = null;
        }

        private void ClearEventField( Type declaringType, string eventFieldName )
        {
            try {
                // Looks up a non-public instance field on declaringType and sets it to null on
                // this object; a missing field does nothing, and any exception is logged with
                // LogType.ERROR instead of being rethrown.
                FieldInfo? fi = declaringType.GetField( eventFieldName,
                    BindingFlags.NonPublic | BindingFlags.Instance );
                fi?.SetValue( this, null );
            } catch( Exception ex ) {
                LogUtil.AddLog( $"ResetCloneState.ClearEventField({eventFieldName}) 실패: {ex.Message}", LogType.ERROR );
            }
        }
    }
}
