using EldaVio;

namespace FenteTro.BackEndService
{
    /// <summary>
    /// Holds the open duplex streams to the back end and one cancellation source shared by them.
    /// </summary>
    public class StreamPool
    {
        public static readonly int STREAM_POOL_COUNT = 50;
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private readonly List<StreamInfo> _objects = new List<StreamInfo>();
        

        public CancellationToken GetToken() 
        { 
            return _cancellationTokenSource.Token;
        }

        public void Cancel()
        {
            _cancellationTokenSource.Cancel();
        }

        public void Reset()
        {
            _cancellationTokenSource.Cancel();
            // The short wait gives work listening to the old token a chance to see the cancel
            // before a new source takes its place.
            Task.Delay(TimeSpan.FromMilliseconds(1)).Wait();
            _cancellationTokenSource = new CancellationTokenSource();
        }

        public void SetAll(List<StreamInfo> streamInfos)
        {
            lock (_objects)
            {
                _objects.Clear();
                _objects.AddRange(streamInfos);
            }
        }
        public void AddAll(List<StreamInfo> streamInfos)
        {
            lock (_objects)
            {
                _objects.AddRange(streamInfos);
            }
        }
        public List<StreamInfo> GetAll()
        {
            // Returns a copy, so callers may iterate it while the pool changes; the copy is taken
            // without the lock.
            return _objects.ToList();
        }

        public void Dispose(StreamInfo streamInfo)
        {
            lock (_objects)
            {
                // Both steps swallow errors, so a broken stream is still removed from the pool.
                try { streamInfo.Stream.RequestStream.CompleteAsync().Wait(); } catch (Exception) { }
                try { streamInfo.Stream.Dispose(); } catch (Exception) { }
                _objects.Remove(streamInfo);
            }
        }

        public void Dispose()
        {
            _cancellationTokenSource.Cancel();

            lock (_objects)
            {
                // Iterates a copy, so clearing the list afterwards cannot break the loop.
                foreach (StreamInfo streamInfo in GetAll())
                {
                    try { streamInfo.Stream.RequestStream.CompleteAsync().Wait(); } catch (Exception) { }
                    try { streamInfo.Stream.Dispose(); } catch (Exception) { }
                }
                _objects.Clear();
            }
        }
    }


}
