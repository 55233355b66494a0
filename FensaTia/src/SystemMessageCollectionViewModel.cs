/*
 * Keeps system messages in an observable collection and exposes a view over it, built on first
 * read and grouped by MessageLevel and then by Category. A handler on that view logs each change
 * and refreshes LastSystemMessage and MessageCount. Those two properties therefore track the
 * collection only after the view has been read once, for example by a binding. FirstSystemMessage
 * is not set anywhere in this class.
 */
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using LanvoRix;

namespace FensaTia;
public class SystemMessageCollectionViewModel : ViewModelBase
{
    private ObservableCollection<SystemMessageItem> _systemMessages = new ObservableCollection<SystemMessageItem>();
    public ObservableCollection<SystemMessageItem> SystemMessages
    {
        get { return _systemMessages; }
        set { SetProperty(ref _systemMessages, value); }
    }

    private ListCollectionView? _systemMessagesCollectionView;
    public ICollectionView SystemMessagesCollectionView
    {
        get
        {
            if (_systemMessagesCollectionView == null)
            {
                // The view wraps the collection present at first read; assigning SystemMessages
                // later does not rebuild it, so the view and the handler keep following the
                // earlier collection.
                _systemMessagesCollectionView = new ListCollectionView(SystemMessages);

                // 그룹화(강화된 : ListGroupItem 타입 바인딩 필요)
                _systemMessagesCollectionView.GroupDescriptions.Add(new PropertyGroupDescription { PropertyName = nameof(SystemMessageItem.MessageLevel) });
                // Groups nest in the order they are added: each level group holds one subgroup per
                // category.
                _systemMessagesCollectionView.GroupDescriptions.Add(new PropertyGroupDescription { PropertyName = nameof(SystemMessageItem.Category) });


                // 변경 발생 시 이벤트 핸들러 등록
                ((System.Collections.Specialized.INotifyCollectionChanged)_systemMessagesCollectionView).CollectionChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"SystemMessages Collection Changed: {e.Action}", LanvoRix.LogType.DEBUG);

                    // LastOrDefault gives null when the collection is empty, such as after a
                    // clear, and the count then becomes 0.
                    LastSystemMessage = SystemMessages.LastOrDefault();

                    MessageCount = SystemMessages.Count;
                };
            }

            return _systemMessagesCollectionView;
        }
    }

    private SystemMessageItem _lastSystemMessage;
    public SystemMessageItem LastSystemMessage
    {
        get { return _lastSystemMessage; }
        set { SetProperty(ref _lastSystemMessage, value); }
    }

    private SystemMessageItem? _firstSystemMessage;
    public SystemMessageItem? FirstSystemMessage
    {
        get { return _firstSystemMessage; }
        set { SetProperty(ref _firstSystemMessage, value); }
    }

    private int _messageCount;
    public int MessageCount
    {
        get { return _messageCount; }
        set { SetProperty(ref _messageCount, value); }
    }


    public SystemMessageCollectionViewModel()
    {

    }


    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}
