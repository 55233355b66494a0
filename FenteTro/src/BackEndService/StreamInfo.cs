using EldaVio;
using Grpc.Core;

namespace FenteTro.BackEndService
{
    public class StreamInfo
    {
        // Stream 별 동시 WriteAsync 요청이 들어올 경우 BackEnd 측에서 DataMessage 가 섞일 수 있으므로
        // 완전 처리되기 전까지는 WriteAsync 요청이 들어와도 대기 상태가 되도록 한다
        /// <summary>Write Lock을 기본적으로 기다리는 시간 (초)</summary>
        private const int DefaultWriteLockWaitSec = 120;

        public AsyncDuplexStreamingCall<DataMessage, DataMessage> Stream { set; get; } = null!;
        public MainService.MainServiceClient MainServiceClient { set; get; } = null!;
        public bool IsRunning { get; set; }
        public DateTime LastKeepAliveTime { get; set; }

        // --- Write Lock (동시 WriteAsync 방지) ---
        private readonly SemaphoreSlim _writeLock = new SemaphoreSlim(1, 1);

        /// <summary>동시 호출을 막고 안전하게 WriteAsync 요청을 전송한다</summary>
        public async Task<bool> SendAsync(DataMessage message, int lockWaitSec = DefaultWriteLockWaitSec)
        {
            // Waits 5 seconds less than asked and never below 0; the default 120 gives a 115
            // second wait, and 5 or less means the lock is tried only once.
            int waitSec = Math.Max(0, lockWaitSec - 5);
            if (!await _writeLock.WaitAsync(TimeSpan.FromSeconds(waitSec)))
            {
                // false means the lock was not acquired within the wait and nothing was sent.
                return false;
            }
            try
            {
                await Stream.RequestStream.WriteAsync(message);
                return true;
            }
            finally
            {
                // Released in finally so that a failed write does not keep the stream locked for
                // later senders.
                _writeLock.Release();
            }
        }
    }

}
