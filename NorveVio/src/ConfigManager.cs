/*
 * Manages one application settings file stored as JSON at a caller-given path, through a single
 * lazily created instance. Every path operation except CreateConfig first calls ConfigExist, which
 * fails on a blank path, a missing file or a zero-length file, and stops there with that failure's
 * reason. Each method catches any exception and logs its type, message and stack trace at ERROR
 * level. The methods that return a result turn the exception into a failure carrying the type and
 * message. Saving stamps SaveTime and FilePath on the caller's object, and loading stamps LoadTime
 * on the object it reads.
 */
using LanvoRix;
using FensaTia.Localization;
using System;
using System.IO;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 단말기정보관리기 > 설정파일
    /// </summary>
    public class ConfigManager : IConfig<AppConfigInfo>
    {

        #region [SRP] Singleton
        /// <summary>
        /// 클래스 생성자 - Singleton
        /// </summary>
        private ConfigManager() { }

        /// <summary>
        /// Lazy&lt;T&gt; with its default mode is thread-safe, so the private constructor runs
        /// once, on the first read of Instance, even if several threads ask at the same moment.
        /// </summary>
        private static readonly Lazy<ConfigManager>
        _instance = new Lazy<ConfigManager>(() => new ConfigManager());
        /// <summary>
        /// 클래스 초기화
        /// </summary>
        public static ConfigManager Instance
        {
            get
            {
                return _instance.Value;
            }
        }
        #endregion [SRP] Singleton

        /// <summary>
        /// 로그 정보 처리 변수
        /// </summary>
        private string? _logStr = null;

        /// <summary>
        /// 설정파일 생성하기
        /// </summary>
        /// <param name="path"></param>
        /// <param name="configObject"></param>
        /// <returns></returns>
        public RunResult CreateConfig(string path, AppConfigInfo configObject)
        {
            // A null configObject fails before anything is touched. Otherwise the object is
            // stamped and handed to Util.JsonFileWrite without requiring a file to exist at path,
            // which is what makes this the method for a first write.
            try
            {
                LogUtil.AddLog(nameof(CreateConfig));

                //NULL 체크
                if (configObject == null)
                    return new(false, $"{nameof(configObject)}: {Res.common_NullValue}");

                //설정파일 존재 여부 체크
                var _configIsExist = ConfigExist(path).IsSuccess;

                //설정파일 저장 시간 업데이트
                configObject.SaveTime = DateTime.Now;
                // SaveTime and FilePath are set on the caller's object before the write, so they
                // keep these values even when the write then reports failure.
                configObject.FilePath = path;

                //JSON 파일로 저장
                if (!Util.JsonFileWrite(configObject, path))
                    return new(false, $"{nameof(path)}: JsonFileWrite Failed!");

                return new(true);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return new(false, $"{e.GetType()}\r\n{e.Message}");
            }
        }

        /// <summary>
        /// 설정파일 저장하기
        /// </summary>
        /// <param name="path"></param>
        /// <param name="configObject"></param>
        /// <returns></returns>
        public RunResult SaveConfig(string path, AppConfigInfo configObject)
        {

            // The file must already exist and be non-empty, so this method can update settings but
            // cannot create them; a first save has to go through CreateConfig.
            try
            {
                LogUtil.AddLog(nameof(SaveConfig));

                //파일 존재 여부 체크
                var _fileCheckResult = ConfigExist(path);

                //체크결과 확인
                if (_fileCheckResult == null || _fileCheckResult.IsSuccess == false)
                    return new(false, $"{nameof(path)}: {_fileCheckResult.Reason}");

                //설정파일 저장하기 시간 업데이트
                configObject.SaveTime = DateTime.Now;

                //JSON 파일로 저장
                if (!Util.JsonFileWrite(configObject, path))
                    return new(false, $"{nameof(path)}: JsonFileWrite Failed!");

                //설정파일 저장 시간 업데이트
                configObject.SaveTime = DateTime.Now;
                // FilePath is assigned only on the success path, so a failed write leaves the
                // object's previous FilePath in place.
                configObject.FilePath = path;

                return new(true);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return new(false, $"{e.GetType()}\r\n{e.Message}");
            }
        }

        /// <summary>
        /// 설정파일 로드하기
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public async Task<(RunResult, AppConfigInfo)> LoadConfig(string path)
        {
            // No branch returns a null config. Each failure pairs its RunResult with a new
            // AppConfigInfo, so callers must check the RunResult's IsSuccess rather than test the
            // object for null. LoadTime is stamped only when the read returned an object.
            try
            {
                LogUtil.AddLog(nameof(LoadConfig));

                //파일 존재 여부 체크
                var _fileCheckResult = ConfigExist(path);

                //체크결과 확인
                if (_fileCheckResult == null || _fileCheckResult.IsSuccess == false)
                    return (new(false, $"{nameof(path)}: {_fileCheckResult.Reason}"), new AppConfigInfo());

                //JSON 파일 불러오기
                var _loadInfo = await Util.JsonFileRead<AppConfigInfo>(path);

                //불러온 JSON 객체 NULL 체크
                if (_loadInfo == null)
                    return (new(false, $"{nameof(Util.JsonFileRead)} result is NULL!"), new AppConfigInfo());

                //로드 시간 업데이트
                _loadInfo.LoadTime = DateTime.Now;

                //로드 결과 반환
                return (new(true), _loadInfo);

            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                // The fresh AppConfigInfo here keeps the tuple shape the same as in the success
                // path, even after an exception such as a read error.
                return (new(false, $"{e.GetType()}\r\n{e.Message}"), new AppConfigInfo());
            }
        }

        /// <summary>
        /// 설정파일 삭제하기
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public RunResult DeleteConfig(string path)
        {
            // A missing or zero-length file is reported as a failure rather than treated as
            // already deleted, because ConfigExist must pass before File.Delete runs.
            try
            {
                LogUtil.AddLog(nameof(DeleteConfig));

                //파일 존재 여부 체크
                var _fileCheckResult = ConfigExist(path);

                //체크결과 확인
                if (_fileCheckResult == null || _fileCheckResult.IsSuccess == false)
                    return new(false, $"{nameof(path)}: {_fileCheckResult.Reason}");

                //파일이 있으면 제거하기
                File.Delete(path);

                return new(true);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return new(false, $"{e.GetType()}\r\n{e.Message}");
            }
        }

        /// <summary>
        /// 설정파일 암호화 하기
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public RunResult EncryptConfig(string path)
        {
            try
            {
                LogUtil.AddLog(nameof(EncryptConfig));

                //파일 존재 여부 체크
                var _fileCheckResult = ConfigExist(path);

                //체크결과 확인
                if (_fileCheckResult == null || _fileCheckResult.IsSuccess == false)
                    return new(false, $"{nameof(path)}: {_fileCheckResult.Reason}");

                return new(true);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return new(false, $"{e.GetType()}\r\n{e.Message}");
            }
        }

        /// <summary>
        /// 설정파일 암호화 해제 하기
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public RunResult DecryptConfig(string path)
        {
            try
            {
                LogUtil.AddLog(nameof(DecryptConfig));

                //파일 존재 여부 체크
                var _fileCheckResult = ConfigExist(path);

                //체크결과 확인
                if (_fileCheckResult == null || _fileCheckResult.IsSuccess == false)
                    return new(false, $"{nameof(path)}: {_fileCheckResult.Reason}");

                return new(true);
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return new(false, $"{e.GetType()}\r\n{e.Message}");
            }
        }

        /// <summary>
        /// 설정파일 존재여부
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public RunResult ConfigExist(string path)
        {
            // The checks run in order: blank path, then File.Exists, then length. For example, "
            // " fails at the first check. A path to a 0-byte file passes File.Exists but fails the
            // length check, with the same null-or-empty reason as a blank path.
            try
            {
                LogUtil.AddLog(nameof(ConfigExist));

                //파일 경로 NULL 체크
                if(string.IsNullOrWhiteSpace(path))
                    return new(false, $"{nameof(path)}: {Res.common_NullOrEmptyValue}");
                
                //파일 경로 체크
                if (!File.Exists(path))
                    return new(false, $"{nameof(path)}: {Res.common_FileNotExists}");

                //FileInfo 로 File 구성하기
                var fileInfo = new FileInfo(path);

                // A 0-byte file counts as absent, so SaveConfig, LoadConfig and DeleteConfig all
                // refuse to act on a truncated settings file.
                if (fileInfo == null || fileInfo.Length <= 0)
                    return new(false, $"{nameof(path)}: {Res.common_NullOrEmptyValue}");

                return new(true);
            }
            catch (Exception e)
            {
                // Any exception raised while checking becomes a failure result, so callers only
                // ever receive a RunResult from this method.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return new(false, $"{e.GetType()}\r\n{e.Message}");
            }
        }

        /// <summary>
        /// 신규설정여부
        /// </summary>
        /// <param name="configObject"></param>
        /// <returns></returns>
        public bool? IsNewConfig(AppConfigInfo? configObject)
        {
            // The answer has three values: null for a missing object or an exception, true when
            // IsIntact is set, and false otherwise. Callers must therefore tell null apart from
            // false.
            try
            {
                LogUtil.AddLog(nameof(IsNewConfig));

                if(configObject == null)
                    return null;

                if (configObject.IsIntact)
                    return true;

                return false;
            }
            catch(Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                return null;
            }
        }
    }
}
