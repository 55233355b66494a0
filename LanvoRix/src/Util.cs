using System.Diagnostics;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Xml.Serialization;

namespace LanvoRix;

/// <summary>
/// 공용 유틸리티 (설정 암호화, JSON, 파일, 네트워크, 단위 변환)
/// </summary>
public static partial class Util
{
    public static class CONST_YN
    {
        public const string Y = "Y";
        public const string N = "N";
    }

    #region " 키 / 암호화 "
    public static string CreateUniqueKeyOnUUID() => Guid.NewGuid().ToString("N").ToUpper();

    private static readonly byte[] _configKey = SHA256.HashData(Encoding.UTF8.GetBytes(nameof(LanvoRix) + "." + nameof(ConfigInfo)));

    /// <summary>
    /// 설정값 암호화 (AES, IV를 앞에 붙여 Base64로 반환)
    /// </summary>
    public static string EncryptString(string plainText)
    {
        if (plainText is null)
            return null;
        using var aes = Aes.Create();
        aes.Key = _configKey;
        var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
        return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
    }

    public static string DecryptString(string cipherText)
    {
        if (string.IsNullOrEmpty(cipherText))
            return cipherText;
        try
        {
            var data = Convert.FromBase64String(cipherText);
            using var aes = Aes.Create();
            aes.Key = _configKey;
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
        }
        catch (Exception ex) when (ex is FormatException or CryptographicException or ArgumentException)
        {
            LogUtil.AddLog($"DecryptString Failed! {ex.Message}");
            return null;
        }
    }

    /// <summary>
    /// 비밀번호 등 단방향 암호화 (PBKDF2-SHA512, keySize 바이트) 후 Base64 반환
    /// </summary>
    public static string EncryptKeyAndConvertToBase64(string plainText, int keySize, string key)
    {
        if (string.IsNullOrEmpty(plainText))
            return "";
        var hash = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(plainText), Encoding.UTF8.GetBytes(key ?? ""), 1000, HashAlgorithmName.SHA512, keySize);
        return Convert.ToBase64String(hash);
    }
    #endregion

    #region " JSON / XML "
    private static readonly JsonSerializerOptions _jsonOptions = new() { WriteIndented = true };

    public static string JsonSerialize<T>(T obj) => JsonSerializer.Serialize(obj, _jsonOptions);

    public static T JsonDeSerialize<T>(string jsonValue)
        => string.IsNullOrWhiteSpace(jsonValue) ? default : JsonSerializer.Deserialize<T>(jsonValue, _jsonOptions);

    public static byte[] JsonSerializeToBytes<T>(T obj) => JsonSerializer.SerializeToUtf8Bytes(obj, _jsonOptions);

    public static bool JsonFileWrite<T>(T obj, string path)
    {
        try
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllText(path, JsonSerialize(obj), Encoding.UTF8);
            return true;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"JsonFileWrite Failed! {path}: {ex.Message}");
            return false;
        }
    }

    public static async Task<T> JsonFileRead<T>(string path)
    {
        try
        {
            if (!File.Exists(path))
                return default;
            await using var fs = File.OpenRead(path);
            return await JsonSerializer.DeserializeAsync<T>(fs, _jsonOptions);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"JsonFileRead Failed! {path}: {ex.Message}");
            return default;
        }
    }

    public static bool ReadXML<T>(string path, out T result)
    {
        result = default;
        try
        {
            if (!File.Exists(path))
                return false;
            using var fs = File.OpenRead(path);
            result = (T)new XmlSerializer(typeof(T)).Deserialize(fs);
            return result != null;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"ReadXML Failed! {path}: {ex.Message}");
            return false;
        }
    }

    /// <summary>
    /// GZip 압축
    /// </summary>
    public static class CompressUtil
    {
        public static byte[] Compress(byte[] data)
        {
            using var ms = new MemoryStream();
            using (var gz = new GZipStream(ms, CompressionLevel.Optimal))
                gz.Write(data, 0, data.Length);
            return ms.ToArray();
        }

        public static byte[] Decompress(byte[] data)
        {
            using var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress);
            using var ms = new MemoryStream();
            input.CopyTo(ms);
            return ms.ToArray();
        }
    }
    #endregion

    #region " 파일 / 프로세스 "
    public static byte[] ConvertFileInfoToByteArray(FileInfo fileInfo) => File.ReadAllBytes(fileInfo.FullName);

    /// <summary>
    /// 바이트 배열을 파일로 저장. 파일이 있고 덮어쓰기가 아니면 null
    /// </summary>
    public static FileInfo ConvertByteArrayToFile(byte[] data, string filePath, bool isOverwrite)
    {
        try
        {
            if (File.Exists(filePath) && !isOverwrite)
                return null;
            var dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllBytes(filePath, data);
            return new FileInfo(filePath);
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"ConvertByteArrayToFile Failed! {filePath}: {ex.Message}");
            return null;
        }
    }

    public static string DataSizeToHumanReadable(long byteLength, int decimalPlaces = 1)
    {
        string[] units = ["B", "KB", "MB", "GB", "TB"];
        double size = byteLength;
        var unit = 0;
        while (size >= 1024 && unit < units.Length - 1)
        {
            size /= 1024;
            unit++;
        }
        return $"{Math.Round(size, decimalPlaces)} {units[unit]}";
    }

    public static Process ExecuteProcess(string fileName)
        => Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });

    public static void OpenUrl(string url) => ExecuteProcess(url);
    #endregion

    #region " 네트워크 "
    public static async Task<bool> IsNetworkReacheableByTcpConnect(string host, int port, int timeoutMilliseconds = 3000)
    {
        try
        {
            using var client = new TcpClient();
            using var cts = new CancellationTokenSource(timeoutMilliseconds);
            await client.ConnectAsync(host, port, cts.Token);
            return client.Connected;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// 네트워크 상태를 로그로 남김
    /// </summary>
    public static void NetStatChek()
    {
        foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            LogUtil.AddLog($"NetStat: {nic.Name} / {nic.NetworkInterfaceType} / {nic.OperationalStatus}");
    }

    public static bool IsWmiEnable => OperatingSystem.IsWindows();
    #endregion

    #region " 수치 / 목록 "
    public static bool BetweenInclusive(int value, int min, int max) => value >= min && value <= max;

    public static double DegreeToRadian(double degree) => degree * Math.PI / 180.0;

    public static double RadianToDegree(double radian) => radian * 180.0 / Math.PI;

    public static IEnumerable<List<T>> SplitList<T>(this List<T> source, int size)
    {
        for (var i = 0; i < source.Count; i += size)
            yield return source.GetRange(i, Math.Min(size, source.Count - i));
    }

    /// <summary>
    /// 시 목록. restrictByNow 이면 현재 시까지
    /// </summary>
    public static List<int> MakeHourList(bool restrictByNow, DateTime now)
        => Enumerable.Range(0, restrictByNow ? now.Hour + 1 : 24).ToList();

    public static List<int> MakeMinuteList(bool restrictByNow, DateTime now)
        => Enumerable.Range(0, restrictByNow ? now.Minute + 1 : 60).ToList();
    #endregion
}
