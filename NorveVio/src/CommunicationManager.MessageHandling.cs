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

        // CommunicationServiceSetup(): the copy built is in CommunicationManager.cs

        // CommunicationServiceTearDown(): the copy built is in CommunicationManager.cs

        // _instance (singleton): the copy built is in CommunicationManager.cs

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
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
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
            LogUtil.AddLog($"Make ProtoBuf Message", LogType.DEBUG);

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
