using CommunityToolkit.Mvvm.Messaging;

namespace FensaTia
{
    /// <summary>
    /// All messages are routed by their type. Generic messages with different type arguments reach
    /// different handlers.
    /// </summary>
    public interface IMessagingService
    {
        /// <summary>
        /// 특정 메시지를 수신할 핸들러를 등록합니다.
        /// </summary>
        void RegisterMessage<TMessage>(object recipient, MessageHandler<object, TMessage> handler) where TMessage : class;

        /// <summary>
        /// 특정 메시지 수신을 해제합니다.
        /// </summary>
        void UnregisterMessage<TMessage>(object recipient) where TMessage : class;

        /// <summary>
        /// 수신자의 모든 메시지 등록을 해제합니다. (소멸자 등에서 사용)
        /// </summary>
        void UnregisterAllMessages<TMessage>(object recipient) where TMessage : class;

        /// <summary>
        /// 메시지를 해당 타입을 수신할 핸들러(등록된)에게 보냅니다. 메시지는 등록된 핸들러의 수신반경 범위까지 송신됨
        /// </summary>
        TMessage  SendMessage<TMessage>(TMessage message) where TMessage : class;
    }
}
