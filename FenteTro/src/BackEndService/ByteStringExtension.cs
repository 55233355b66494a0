using Google.Protobuf;
using System.Text;

namespace FenteTro.BackEndService
{
    public static class ByteStringExtension
    {
        /// <summary>
        /// DataContent carries GZip-compressed UTF-8 text (SerializeUtil's default); this gives it
        /// back as text for the log.
        /// </summary>
        public static string ToDecompressUtf8String(this ByteString self)
        {
            return Encoding.UTF8.GetString(LanvoRix.Util.CompressUtil.Decompress(self.ToByteArray()));
        }
    }
}
