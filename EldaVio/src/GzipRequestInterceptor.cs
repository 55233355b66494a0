using Grpc.Core;
using Grpc.Core.Interceptors;

namespace EldaVio
{
    /// <summary>
    /// Asks the gRPC client to gzip every request message it sends (the calls of MainService:
    /// unary CallData and duplex StreamData).
    /// </summary>
    public class GzipRequestInterceptor : Interceptor
    {
        public static GzipRequestInterceptor Instance { get; } = new();

        private static ClientInterceptorContext<TRequest, TResponse> WithGzip<TRequest, TResponse>(ClientInterceptorContext<TRequest, TResponse> context)
            where TRequest : class
            where TResponse : class
        {
            var headers = context.Options.Headers ?? new Metadata();
            if (headers.Get("grpc-internal-encoding-request") == null)
            {
                headers.Add("grpc-internal-encoding-request", "gzip");
            }

            return new ClientInterceptorContext<TRequest, TResponse>(context.Method, context.Host, context.Options.WithHeaders(headers));
        }

        public override TResponse BlockingUnaryCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, BlockingUnaryCallContinuation<TRequest, TResponse> continuation)
            => continuation(request, WithGzip(context));

        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
            => continuation(request, WithGzip(context));

        public override AsyncDuplexStreamingCall<TRequest, TResponse> AsyncDuplexStreamingCall<TRequest, TResponse>(ClientInterceptorContext<TRequest, TResponse> context, AsyncDuplexStreamingCallContinuation<TRequest, TResponse> continuation)
            => continuation(WithGzip(context));
    }
}
