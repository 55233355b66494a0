using LanvoRix;
using EldaVio;
using static EldaVio.MainService;
using System.Net;
using System.Net.Security;
using System.Collections.Concurrent;
using EldaVio;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;

namespace PellaRen.Client;
public class CommunicationClientManager
{
    private static readonly Lazy<CommunicationClientManager> _instance =
        new Lazy<CommunicationClientManager>(() => new CommunicationClientManager());

    public static CommunicationClientManager Instance => _instance.Value;

    private GrpcChannel? _MainServerChannel;
    
    private readonly object _channelLock = new object();

    private readonly ConcurrentBag<GrpcChannel> _createdChannels = new ConcurrentBag<GrpcChannel>();
    
    public readonly ConcurrentDictionary<string, GrpcChannel> ChannelDic = new ConcurrentDictionary<string, GrpcChannel>();

    public string? MainServerUrl { get; set; }

    private CommunicationClientManager()
    {
    }

    /// <summary>
    /// Set on an instance made by CreateInstanceAsHttp1: its channels are gRPC-Web over HTTP/1.1.
    /// </summary>
    private bool _isHttp1;

    /// <summary>
    /// A separate manager (not the shared Instance) whose channels are plain gRPC.
    /// </summary>
    public static CommunicationClientManager CreateInstance() => new();

    /// <summary>
    /// A separate manager whose channels are gRPC-Web over HTTP/1.1.
    /// </summary>
    public static CommunicationClientManager CreateInstanceAsHttp1() => new() { _isHttp1 = true };

    /// <summary>
    /// Header values the owner of this manager fills in for its messages (sender keys).
    /// </summary>
    public CommonDtoHeader HeaderDto { get; set; } = new();

    /// <summary>
    /// Points the manager at serverUrl and opens its main channel; false (logged) when the
    /// server is not reachable.
    /// </summary>
    public async Task<bool> Connect(string serverUrl)
    {
        try
        {
            ResetMainServerClient();
            MainServerUrl = serverUrl;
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
        ResetMainServerClient();
        return Task.FromResult(true);
    }

    public GrpcChannel? GetServerChannel(string serverUrl)
    {
        if (_isHttp1)
        {
            return GetServerChannelForWeb(serverUrl);
        }

        // Probes reachability with a 2000 timeout first, so an unreachable server yields null
        // instead of a lazily failing channel.
        if (NetUtil.CheckNetAvailable(serverUrl, 2000))
        {
            
            var sslOptions = new System.Net.Security.SslClientAuthenticationOptions
            {
                RemoteCertificateValidationCallback = (sender, cert, chain, errors) => errors == SslPolicyErrors.None
            };
            
            var handler = new SocketsHttpHandler
            {
                EnableMultipleHttp2Connections = true,
                SslOptions = sslOptions,
                KeepAlivePingDelay = TimeSpan.FromSeconds(60),
                KeepAlivePingTimeout = TimeSpan.FromSeconds(10),
                KeepAlivePingPolicy = HttpKeepAlivePingPolicy.Always
            };
            
            return GrpcChannel.ForAddress(serverUrl, new GrpcChannelOptions
            {
                HttpHandler = handler,
                DisposeHttpClient = true,
                MaxReceiveMessageSize = null,
                MaxSendMessageSize = null,
                HttpVersion = System.Net.HttpVersion.Version30, // 서버와 같은 버전을 명시
                HttpVersionPolicy = HttpVersionPolicy.RequestVersionOrLower
            });
        }

        return null;
    }

    /// <summary>
    /// gRPC-Web over HTTP/1.1 (for an instance made by CreateInstanceAsHttp1), with the same
    /// reachability probe and certificate rule as the plain channel but no keep-alive pings.
    /// </summary>
    private GrpcChannel? GetServerChannelForWeb(string serverUrl)
    {
        if (NetUtil.CheckNetAvailable(serverUrl, 2000))
        {
            var sslOptions = new System.Net.Security.SslClientAuthenticationOptions
            {
                RemoteCertificateValidationCallback = (sender, cert, chain, errors) => errors == SslPolicyErrors.None
            };

            var handler = new SocketsHttpHandler
            {
                SslOptions = sslOptions,
            };

            return GrpcChannel.ForAddress(serverUrl, new GrpcChannelOptions
            {
                HttpHandler = new GrpcWebHandler(GrpcWebMode.GrpcWeb, handler),
                DisposeHttpClient = true,
                MaxReceiveMessageSize = null,
                MaxSendMessageSize = null,
                HttpVersion = System.Net.HttpVersion.Version11,
            });
        }

        return null;
    }
    
    
    /// <summary>
    /// This takes no lock, so running it alongside GetMainServerClient can dispose a channel that
    /// was just handed out.
    /// </summary>
    public void ResetMainServerClient()
    {
        if (_MainServerChannel != null)
        {
            _MainServerChannel.Dispose();
            _MainServerChannel = null;
        }

        if (!ChannelDic.Values.IsNullOrEmpty())
        {
            foreach (var value in ChannelDic.Values)
            {
                value.Dispose();
            }
            
            ChannelDic.Clear();
        }

        while (_createdChannels.TryTake(out var created))
        {
            created.Dispose();
        }
    }

    public MainServiceClient GetMainServerClient()
    {
        lock (_channelLock)
        {
            // The cached channel is rebuilt when it is missing or shut down. The lock keeps
            // concurrent callers from creating and leaking duplicate channels.
            if (_MainServerChannel == null || _MainServerChannel.State == ConnectivityState.Shutdown)
            {
                string url = MainServerUrl ?? "";

                _MainServerChannel?.Dispose();

                _MainServerChannel = GetServerChannel(url);

                if (_MainServerChannel == null)
                {
                    throw new Exception("서버 접속에 실패하였습니다.");
                }
            }

            return new MainServiceClient(_MainServerChannel.Intercept(GzipRequestInterceptor.Instance));
        }
    }
    
    public MainServiceClient GetMainServerClient(string url)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            throw new Exception("url is null or empty");
        }

        // The channel is rebuilt when it is missing or shut down.
        ChannelDic.TryGetValue(url, out var channel);
        if (channel == null || channel.State == ConnectivityState.Shutdown)
        {
            if (channel != null)
            {
               
                // 기존 채널 삭제
                ChannelDic.TryRemove(new KeyValuePair<string, GrpcChannel>(url, channel));
                channel.Dispose();
            }

            // 새 채널 생성
            var candidate = GetServerChannel(url);
            if (candidate == null)
            {
                throw new Exception("서버 접속에 실패하였습니다.(" + url + ")");
            }

            // 경쟁 상태 시 먼저 들어온 게 유지됨
            channel = ChannelDic.GetOrAdd(url, candidate);
            if (!ReferenceEquals(channel, candidate))
            {
                candidate.Dispose(); // 생성한 채널은 폐기
            }
        }

        return new MainServiceClient(channel.Intercept(GzipRequestInterceptor.Instance));
    }

    /// <summary>
    /// Every call opens a new channel that is never reused. It is tracked and disposed by
    /// ResetMainServerClient.
    /// </summary>
    public MainServiceClient CreateMainServerClient()
    {
        string url = MainServerUrl ?? "";

        var channel = GetServerChannel(url);
        if (channel == null)
        {
            throw new Exception("서버 접속에 실패하였습니다.");
        }

        _createdChannels.Add(channel);

        // Every client wraps its channel with the gzip request interceptor.
        return new MainServiceClient(channel.Intercept(GzipRequestInterceptor.Instance));
    }

    public void sample()
    {
        var client = GetMainServerClient();

        var request = new DataMessage();
        var response = client.CallDataAsync(request);

        // Blocking on Result can deadlock when called on a synchronization context, and any
        // RpcException surfaces wrapped in an AggregateException.
        _ = response.ResponseAsync.Result;
    }
}
