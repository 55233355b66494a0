/*
 * Keeps gRPC channels to MainService servers and hands out MainServiceClient wrappers over them.
 * Connect sets MainServerUrl and builds the main channel. The parameterless getters build their
 * main channel lazily under _channelLock and rebuild it once it is shut down. The URL overloads
 * cache one channel per URL in ChannelDic or _webChannelDic. Plain gRPC channels use HTTP/2 with
 * keep-alive pings and are wrapped with GzipRequestInterceptor. gRPC-Web channels use HTTP/1.1 and
 * are not wrapped. ResetMainServerClient disposes every channel held, including those from
 * CreateMainServerClient, so the next getter call builds a new one.
 */
using LanvoRix;
using EldaVio;
using static EldaVio.MainService;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Grpc.Net.Client;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace MelvaNex.Client
{
    /// <summary>
    /// Process-wide holder of gRPC channels: one main-server channel per kind plus one channel per
    /// URL in ChannelDic. The gRPC-Web clients draw on their own main channel slot and URL cache.
    /// </summary>
    public class CommunicationClientManager
    {
        /// <summary>
        /// Lazy's default thread-safe mode builds the shared instance only once, on the first read
        /// of Instance, even when several threads read it at the same time.
        /// </summary>
        private static readonly Lazy<CommunicationClientManager> _instance = new(() => new CommunicationClientManager());
        private GrpcChannel _MainServerChannel = null;
        private GrpcChannel _MainServerWebChannel = null;
        private readonly object _channelLock = new();
        /// <summary>
        /// Holds channels made by CreateMainServerClient, which are never reused, so that
        /// ResetMainServerClient can still dispose them.
        /// </summary>
        private readonly ConcurrentBag<GrpcChannel> _createdChannels = new();

        /// <summary>
        /// Plain gRPC channels keyed by the exact URL string passed to GetMainServerClient(url).
        /// </summary>
        public readonly ConcurrentDictionary<string, GrpcChannel> ChannelDic = new();
        private readonly ConcurrentDictionary<string, GrpcChannel> _webChannelDic = new();

        private CommunicationClientManager() { }

        public static CommunicationClientManager Instance => _instance.Value;

        /// <summary>
        /// Set on an instance made by CreateInstanceAsHttp1: its main channel is the gRPC-Web one
        /// over HTTP/1.1.
        /// </summary>
        private bool _isHttp1;

        /// <summary>
        /// A separate manager (not the shared Instance) whose main channel is plain gRPC.
        /// </summary>
        public static CommunicationClientManager CreateInstance() => new();

        /// <summary>
        /// A separate manager whose main channel is gRPC-Web over HTTP/1.1.
        /// </summary>
        public static CommunicationClientManager CreateInstanceAsHttp1() => new() { _isHttp1 = true };

        /// <summary>
        /// Header values the owner of this manager fills in for its messages (sender keys).
        /// </summary>
        public CommonDtoHeader HeaderDto { get; set; } = new();

        /// <summary>
        /// Must be set, normally by Connect, before the parameterless getters or
        /// CreateMainServerClient are called, because they build channels from it.
        /// </summary>
        public string MainServerUrl {  get; set;}

        /// <summary>
        /// Points the manager at serverUrl and opens its main channel; false (logged) when the
        /// server is not reachable.
        /// </summary>
        public async Task<bool> Connect(string serverUrl)
        {
            // Reset comes first so channels to a previous URL, including the per-URL caches, are
            // disposed and the next build targets serverUrl.
            try
            {
                ResetMainServerClient();
                MainServerUrl = serverUrl;
                // The reachability check inside blocks, so it runs on the thread pool. The
                // returned client is discarded: the call only fills _MainServerChannel, or throws
                // "Channel connect fail", which the catch turns into false.
                await Task.Run(() => GetMainServerClient());
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"Connect({serverUrl}) failed: {ex.Message}", LogType.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Closes every channel this manager holds.
        /// </summary>
        public Task<bool> Disconnect()
        {
            // Completes synchronously and reports true whatever was open.
            ResetMainServerClient();
            return Task.FromResult(true);
        }

        public GrpcChannel GetServerChannel(string serverUrl)
        {
            // Returns null instead of a channel when this check fails. The callers turn that null
            // into an exception.
            if (NetUtil.CheckNetAvailable(serverUrl, 2000))
            {
                // The certificate is accepted only when no SSL policy errors are reported.
                var sslOptions = new System.Net.Security.SslClientAuthenticationOptions
                {
                    RemoteCertificateValidationCallback = (sender, cert, chain, errors) => errors == System.Net.Security.SslPolicyErrors.None
                };

                // Pings every 30 seconds with a 10-second timeout, even while no call is active,
                // so an idle HTTP/2 connection is noticed when it drops.
                var handler = new System.Net.Http.SocketsHttpHandler
                {
                    EnableMultipleHttp2Connections = true,

                    SslOptions = sslOptions,
                    KeepAlivePingDelay = TimeSpan.FromSeconds(30),
                    KeepAlivePingTimeout = TimeSpan.FromSeconds(10),
                    KeepAlivePingPolicy = System.Net.Http.HttpKeepAlivePingPolicy.Always,
                };

                // Null message sizes remove both size limits. DisposeHttpClient makes disposing
                // the channel also dispose the handler. RequestVersionOrLower lets the request
                // fall back below HTTP/2.
                return GrpcChannel.ForAddress(serverUrl, new GrpcChannelOptions
                {
                    HttpHandler = handler,
                    DisposeHttpClient = true,
                    MaxReceiveMessageSize = null,
                    MaxSendMessageSize = null,

                    HttpVersion = System.Net.HttpVersion.Version20,
                    HttpVersionPolicy = System.Net.Http.HttpVersionPolicy.RequestVersionOrLower,
                });
            }

            return null;
        }

        public GrpcChannel GetServerChannelForWeb(string serverUrl)
        {
            if (NetUtil.CheckNetAvailable(serverUrl, 2000))
            {
                var sslOptions = new System.Net.Security.SslClientAuthenticationOptions
                {
                    RemoteCertificateValidationCallback = (sender, cert, chain, errors) => errors == System.Net.Security.SslPolicyErrors.None
                };

                // No keep-alive settings here, since this connection is HTTP/1.1.
                var handler = new System.Net.Http.SocketsHttpHandler
                {
                    EnableMultipleHttp2Connections = true,

                    SslOptions = sslOptions,
                };

                // The GrpcWebHandler wrapper carries calls as gRPC-Web. No message sizes are set,
                // so the library default limits apply, unlike GetServerChannel.
                return GrpcChannel.ForAddress(serverUrl, new GrpcChannelOptions
                {
                    HttpHandler = new Grpc.Net.Client.Web.GrpcWebHandler(handler),
                    DisposeHttpClient = true,

                    HttpVersion = System.Net.HttpVersion.Version11,
                });
            }

            return null;
        }

        public void ResetMainServerClient()
        {
            if (_MainServerChannel != null)
            {
                _MainServerChannel.Dispose();
                // Nulling the field lets the getters see it as missing and build a new channel.
                _MainServerChannel = null;
            }
            if (_MainServerWebChannel != null)
            {
                _MainServerWebChannel.Dispose();
                _MainServerWebChannel = null;
            }
            // Every cached channel is disposed before the dictionary is cleared, so no cleared
            // entry is left open.
            if (ChannelDic.Values.IsNullOrEmpty() == false)
            {
                foreach (var item in ChannelDic.Values)
                {
                    item.Dispose();
                }

                ChannelDic.Clear();
            }
            foreach (var item in _webChannelDic.Values)
            {
                item.Dispose();
            }
            _webChannelDic.Clear();

            // TryTake empties the bag one channel at a time, so each created channel is disposed
            // once and the bag ends empty.
            while (_createdChannels.TryTake(out var created))
            {
                created.Dispose();
            }
        }

        public MainServiceClient GetMainServerClient()
        {
            // The lock lets only one thread check and rebuild the shared channel, so concurrent
            // callers cannot each build one.
            lock (_channelLock)
            {
                // A disposed channel reports Shutdown, so a channel closed elsewhere is replaced
                // here instead of being reused.
                if (_MainServerChannel == null || _MainServerChannel.State == ConnectivityState.Shutdown)
                {
                    _MainServerChannel?.Dispose();
                    // An instance from CreateInstanceAsHttp1 builds its main channel as gRPC-Web.
                    // Every other instance builds plain gRPC.
                    _MainServerChannel = _isHttp1 ? GetServerChannelForWeb(MainServerUrl) : GetServerChannel(MainServerUrl);
                    if (_MainServerChannel == null)
                    {
                        throw new Exception("Channel connect fail");
                    }
                }

                // Each call returns a new client over the same shared channel.
                var client = new MainServiceClient(_MainServerChannel.Intercept(GzipRequestInterceptor.Instance));
                return client;
            }
        }

        /// <summary>
        /// Uses its own _MainServerWebChannel, kept apart from the channel of GetMainServerClient,
        /// so a web client always runs on a gRPC-Web channel.
        /// </summary>
        public MainServiceClient GetMainServerWebClient()
        {
            lock (_channelLock)
            {
                if (_MainServerWebChannel == null || _MainServerWebChannel.State == ConnectivityState.Shutdown)
                {
                    _MainServerWebChannel?.Dispose();
                    _MainServerWebChannel = GetServerChannelForWeb(MainServerUrl);
                    if (_MainServerWebChannel == null)
                    {
                        throw new Exception("Channel connect fail");
                    }
                }

                // Unlike the plain client, this channel is not wrapped with
                // GzipRequestInterceptor.
                var client = new MainServiceClient(_MainServerWebChannel);
                return client;
            }
        }

        public MainServiceClient GetMainServerClient(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new Exception("url is null or empty");
            }

            // This lookup runs without a lock. Races between threads are settled by GetOrAdd
            // below.
            ChannelDic.TryGetValue(url, out var channel);

            if (channel == null || channel.State == ConnectivityState.Shutdown)
            {
                // 關閉舊的 channel（如果有）
                if (channel != null)
                {
                    // Removing by key and value deletes the entry only if it still holds this dead
                    // channel, so a replacement another thread has already stored is kept.
                    ChannelDic.TryRemove(new KeyValuePair<string, GrpcChannel>(url, channel));
                    channel.Dispose();
                }

                // 建立新連線
                var newChannel = GetServerChannel(url);
                if (newChannel == null)
                {
                    throw new Exception($"Channel({url}) connect fail");
                }

                // 加入字典（支援多執行緒）
                channel = ChannelDic.GetOrAdd(url, newChannel);

                // 若此 channel 非剛建立（表示那一瞬間其他執行緒已建立）
                if (channel != newChannel)
                {
                    newChannel.Dispose(); // 不使用自己建立的，關閉多餘 channel
                }
            }

            // The same channel may serve many clients. Only ResetMainServerClient disposes it.
            var grpcClient = new MainServiceClient(channel.Intercept(GzipRequestInterceptor.Instance));
            return grpcClient;
        }

        /// <summary>
        /// Keeps its own per-URL cache apart from ChannelDic, so one URL has one channel of each
        /// kind.
        /// </summary>
        public MainServiceClient GetMainServerWebClient(string url)
        {            
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new Exception("url is null or empty");
            }

            _webChannelDic.TryGetValue(url, out var channel);

            if (channel == null || channel.State == ConnectivityState.Shutdown)
            {
                // 關閉舊的 channel（如果有）
                if (channel != null)
                {
                    // Removes the entry only while it still maps to this dead channel, as in the
                    // plain-gRPC overload.
                    _webChannelDic.TryRemove(new KeyValuePair<string, GrpcChannel>(url, channel));
                    channel.Dispose();
                }

                // 建立新連線
                var newChannel = GetServerChannelForWeb(url);
                if (newChannel == null)
                {
                    throw new Exception($"Channel({url}) connect fail");
                }

                // 加入字典（支援多執行緒）
                channel = _webChannelDic.GetOrAdd(url, newChannel);

                // 若此 channel 非剛建立（表示那一瞬間其他執行緒已建立）
                if (channel != newChannel)
                {
                    newChannel.Dispose(); // 不使用自己建立的，關閉多餘 channel
                }
            }

            // Web clients get no GzipRequestInterceptor, matching GetMainServerWebClient().
            var grpcClient = new MainServiceClient(channel);

            return grpcClient;
        }

        /// <summary>
        /// Builds a new channel on every call that is never reused; it is tracked and disposed by
        /// ResetMainServerClient.
        /// </summary>
        public MainServiceClient CreateMainServerClient()
        {
            // Always builds a plain gRPC channel, even on an instance made by
            // CreateInstanceAsHttp1.
            var channel = GetServerChannel(MainServerUrl);
            if (channel == null)
            {
                throw new Exception("Channel connect fail");
            }

            _createdChannels.Add(channel);

            var client = new MainServiceClient(channel.Intercept(GzipRequestInterceptor.Instance));
            return client;
        }
    }
}
