using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using PellaRen.Client;
using PellaRen.Model;
using System;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 통신 매니저
    /// </summary>
    public partial class CommunicationManager : ICommonDtoCommunicationService, ICommunicationService
    {

        /// <summary>
        /// 통신 서비스 세팅
        /// </summary>
        /// <param name="serverInfoList"></param>
        /// <returns></returns>
        public async Task<bool> CommunicationServiceSetup(object[] serverInfoList)
        {
            // The parameter is only read for its length in the log, so a null array throws here
            // and the method returns false instead of faulting the task.
            try
            {
                LogUtil.AddLog($"CommunicationServiceSetup: serverInfo={serverInfoList.Length}", LogType.Trouble);

                // Both managers are taken from their process-wide singletons, so calling setup
                // again just reassigns the same instances.
                this.PortalServiceManager = MelvaNex.Client.CommunicationClientManager.Instance;

                this.MainServiceManager = CommunicationClientManager.Instance;

                return true;
            }
            catch (Exception e)
            {
                // Failures are logged and reported as false rather than rethrown, so callers must
                // check the returned flag.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.Error);
                return false;
            }
        }

        /// <summary>
        /// 통신 서비스 해제
        /// </summary>
        /// <returns></returns>
        public async Task<bool> CommunicationServiceTearDown()
        {
            try
            {
                // Nothing is released here; the client managers set during setup stay assigned
                // after teardown.
                LogUtil.AddLog($"CommunicationServiceTearDown", LogType.Trouble);

                return true;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.Error);
                return false;
            }
        }

        #region [SRP] Singleton

        /// <summary>
        /// Lazy gives thread-safe, one-time construction on first access of the value.
        /// </summary>
        private static readonly Lazy<CommunicationManager>
        _instance = new Lazy<CommunicationManager>(() => new CommunicationManager());

        #endregion // [SRP] Singleton

        /// <summary>
        /// 메시지 수신 처리
        /// </summary>
        /// <param name="commonDtoMessage"></param>
        /// <returns></returns>
        public async Task<bool> HandleMessageReceiving(CommonDtoMessage commonDtoMessage)
        {
            try
            {
                // The message is not inspected; every call reports success.
                LogUtil.AddLog($"HandleMessageReceiving");

                return true;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.Error);
                return false;
            }
        }

        /// <summary>
        /// DTO 메시지를 ProtoBuf 메시지로 변환
        /// </summary>
        /// <param name="commonDtoMessage"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        internal static DataMessage ClientTransferMessage<T>(CommonDtoMessage commonDtoMessage)
        {
            LogUtil.AddLog($"Make ProtoBuf Message", LogType.Trouble);

            // A null input fails fast before conversion is attempted.
            if (commonDtoMessage == null)
            {
                throw new ArgumentNullException(nameof(commonDtoMessage));
            }

            var dataMessage = commonDtoMessage.ToProtoBufType();

            // A null conversion result is reported as an ArgumentNullException under the local
            // variable's name, not as a conversion failure.
            if (dataMessage == null)
            {
                throw new ArgumentNullException(nameof(dataMessage));
            }

            return dataMessage;
        }
    }
}
