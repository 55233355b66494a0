using System;
using CommunityToolkit.Mvvm.Messaging;

namespace FensaTia
{
    /// <summary>
    /// Wraps WeakReferenceMessenger.Default, so registrations do not keep recipients alive. Every
    /// failure is logged and swallowed, never rethrown.
    /// </summary>
    public class MessagingManager : IMessagingService
    {
        private MessagingManager() { }

        /// <summary>
        /// 싱글톤 인스턴스. 어디서든 접근 가능합니다.
        /// </summary>
        public static MessagingManager Instance => _instance.Value;

        /// <summary>
        /// 특정 메시지를 수신할 핸들러를 등록합니다.
        /// </summary>
        public void RegisterMessage<TMessage>(object recipient, MessageHandler<object, TMessage> handler) where TMessage : class
        {
            try
            {
                // Registering the same recipient twice for one message type throws. That exception
                // is logged here, and the first handler stays in place.
                WeakReferenceMessenger.Default.Register<TMessage>(recipient, handler);
            }
            catch(Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// 특정 메시지 수신을 해제합니다.
        /// </summary>
        public void UnregisterMessage<TMessage>(object recipient) where TMessage : class
        {
            try
            {
                WeakReferenceMessenger.Default.Unregister<TMessage>(recipient);
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// 수신자의 모든 메시지 등록을 해제합니다. (소멸자 등에서 사용)
        /// </summary>
        public void UnregisterAllMessages<TMessage>(object recipient) where TMessage : class
        {
            try
            {
                // Removes every registration of the recipient, whatever the type argument.
                WeakReferenceMessenger.Default.UnregisterAll(recipient);
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// 메시지를 해당 타입을 수신할 핸들러(등록된)에게 보냅니다. 메시지는 등록된 핸들러의 수신반경 범위까지 송신됨
        /// </summary>
        public TMessage SendMessage<TMessage>(TMessage message) where TMessage : class
        {
            try
            {
               // The messenger returns the same message instance, so receivers can fill in a reply
               // on it.
               return WeakReferenceMessenger.Default.Send(message);
            }
            catch (Exception ex)
            {
                LanvoRix.LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                // On failure the caller gets null instead of its message.
                return default;
            }
        }

        private static readonly Lazy<MessagingManager> _instance = new(() => new MessagingManager());
    }
}
