/*
 * Wraps a native dongle library behind a lazily created singleton that implements IKeyLock. Each
 * query method sets up its own local argument variables, assigns the same fixed P1–P4 values, and
 * calls the native Rockey entry point with a command code from Ry4Cmd. Find1 issues only RY_FIND.
 * Check, SiteID and UserID run RY_FIND, RY_OPEN and RY_READ_USERID in that order and stop at the
 * first non-zero status, then read the hex digits of LP1 as decimal text. IsKeyLockExists reports
 * presence through Find1 unless the caller supplies an override.
 */
using System.Runtime.InteropServices;

using LanvoRix;

using static LanvoRix.LogUtil;

namespace JalbeNex
{
    #region 상수 및 열거형 정의

    // Rockey 명령어
    internal enum Ry4Cmd : ushort
    {
        /// <summary>
        /// Each value is cast to ushort and passed as the function argument of Rockey, so it must
        /// match the command codes the native library expects.
        /// </summary>
        RY_FIND = 1,
        RY_FIND_NEXT = 2,
        RY_OPEN = 3,
        RY_CLOSE = 4,
        RY_READ = 5,
        RY_WRITE = 6,
        RY_RANDOM = 7,
        RY_SEED = 8,
        RY_WRITE_USERID = 9,
        RY_READ_USERID = 10,
        RY_SET_MOUDLE = 11,
        RY_CHECK_MOUDLE = 12,
        RY_WRITE_ARITHMETIC = 13,
        RY_CALCULATE1 = 14,
        RY_CALCULATE2 = 15,
        RY_CALCULATE3 = 16,
        RY_DECREASE = 17
    }

    // Rockey 에러 코드
    internal enum Ry4ErrCode : uint
    {
        ERR_SUCCESS = 0,
        ERR_NO_PARALLEL_PORT = 0x80300001,
        ERR_NO_DRIVER = 0x80300002,
        /// <summary>
        /// Find1 treats this code and ERR_NO_ROCKEY as the only signs that no dongle is present.
        /// </summary>
        ERR_NO_ROCKEY_APP = 0x00000003,
        ERR_NO_ROCKEY = 0x80300003,
        ERR_INVALID_PASSWORD = 0x80300004,
        ERR_INVALID_PASSWORD_OR_ID = 0x80300005,
        ERR_SETID = 0x80300006,
        ERR_INVALID_ADDR_OR_SIZE = 0x80300007,
        ERR_UNKNOWN_COMMAND = 0x80300008,
        ERR_NOTBELEVEL3 = 0x80300009,
        ERR_READ = 0x8030000A,
        ERR_WRITE = 0x8030000B,
        ERR_RANDOM = 0x8030000C,
        ERR_SEED = 0x8030000D,
        ERR_CALCULATE = 0x8030000E,
        ERR_NO_OPEN = 0x8030000F,
        ERR_OPEN_OVERFLOW = 0x80300010,
        ERR_NOMORE = 0x80300011,
        ERR_NEED_FIND = 0x80300012,
        ERR_DECREASE = 0x80300013,
        ERR_AR_BADCOMMAND = 0x80300014,
        ERR_AR_UNKNOWN_OPCODE = 0x80300015,
        ERR_AR_WRONGBEGIN = 0x80300016,
        ERR_AR_WRONG_END = 0x80300017,
        ERR_AR_VALUEOVERFLOW = 0x80300018,
        ERR_TOOMUCHTHREAD = 0x80300025,
        ERR_RECEIVE_NULL = 0x80300100,
        ERR_PRNPORT_BUSY = 0x80300101,
        ERR_UNKNOWN_SYSTEM = 0x80300102,
        ERR_UNKNOWN = 0x8030FFFF
    }

    #endregion

    /// <summary>
    /// Rockey 동글 관리를 위한 싱글톤 매니저 클래스입니다.
    /// Rockey4ND_X64.dll의 함수들을 C#에서 사용할 수 있도록 DllImport로 가져옵니다.
    /// </summary>
    public class RockeyManager : IKeyLock
    {
        #region 싱글톤 구현

        /// <summary>
        /// With its default mode, Lazy creates the instance once, even under concurrent first
        /// access, and only when Instance is first read.
        /// </summary>
        private static readonly Lazy<RockeyManager> _instance =
            new Lazy<RockeyManager>(() => new RockeyManager());

        public static RockeyManager Instance => _instance.Value;

        /// <summary>
        /// The constructor is private, so Instance is the only way to obtain the object.
        /// </summary>
        private RockeyManager() { }

        #endregion

        #region DllImport 선언

        // Rockey4ND_X64.dll에서 Rockey 함수 가져오기
        [DllImport("./LIB/Rockey4ND_X64.dll", EntryPoint = "Rockey", SetLastError = true)]
        private static extern ushort Rockey(
            ushort function,
            out ushort handle,
            out uint lp1,
            out uint lp2,
            out ushort p1,
            out ushort p2,
            out ushort p3,
            out ushort p4,
            ref byte buffer);

        #endregion

        #region Rockey 동글 제어 함수

        /// <summary>Rockey 동글이 연결되어 있는지 확인</summary>
        public bool Find1()
        {
            try
            {
                // Only buffer[0] and handle[0] are passed by reference, so the native side
                // receives their addresses; the other handle slots are never passed.
                byte[] buffer = new byte[1000];
                ushort[] handle = new ushort[32];
                ushort P1 = 0;
                ushort P2 = 0;
                ushort P3 = 0;
                ushort P4 = 0;
                uint LP1 = 0;
                uint LP2 = 0;

                // Fixed values go into P1–P4 before RY_FIND; because these parameters are passed
                // by address, the native call gets the addresses of these variables.
                P1 = 55032;
                P2 = 55781;
                P3 = 5871;
                P4 = 6874;

                // Only RY_FIND is issued here; no open or read follows.
                var ret = Rockey((ushort)Ry4Cmd.RY_FIND, out handle[0], out LP1, out LP2, out P1, out P2, out P3, out P4, ref buffer[0]);
                // Any other status, including success and every other error code, is reported as a
                // present dongle.
                if ((Ry4ErrCode)ret == Ry4ErrCode.ERR_NO_ROCKEY || (Ry4ErrCode)ret == Ry4ErrCode.ERR_NO_ROCKEY_APP)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised on the call, such as a library that cannot be loaded, are
                // logged and reported as an absent dongle.
                AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return false;
            }
        }

        /// <summary>Rockey 동글의 사용자 ID가 주어진 ID와 일치하는지 확인</summary>
        public int Check(double rockeyID)
        {
            try
            {
                byte[] buffer = new byte[1000];
                ushort[] handle = new ushort[32];
                ushort P1 = 0;
                ushort P2 = 0;
                ushort P3 = 0;
                ushort P4 = 0;
                uint LP1 = 0;
                uint LP2 = 0;

                P1 = 55032;
                P2 = 55781;
                P3 = 5871;
                P4 = 6874;

                // The three calls share the same variables, so whatever RY_FIND writes into
                // handle[0], LP1, LP2 and P1–P4 becomes the input of RY_OPEN, and likewise for
                // RY_READ_USERID.
                var ret = Rockey((ushort)Ry4Cmd.RY_FIND, out handle[0], out LP1, out LP2, out P1, out P2, out P3, out P4, ref buffer[0]);
                // A non-zero native status is returned as is, widened from ushort to int, so
                // callers can tell it apart from 0 (match) and -1 (mismatch or exception).
                if (ret != 0) return ret;

                ret = Rockey((ushort)Ry4Cmd.RY_OPEN, out handle[0], out LP1, out LP2, out P1, out P2, out P3, out P4, ref buffer[0]);
                if (ret != 0) return ret;

                ret = Rockey((ushort)Ry4Cmd.RY_READ_USERID, out handle[0], out LP1, out LP2, out P1, out P2, out P3, out P4, ref buffer[0]);
                if (ret != 0) return ret;

                // LP1 is formatted as lowercase hex and that text is parsed as a decimal number:
                // LP1 = 0x1234 gives "1234", which equals a rockeyID of 1234. A hex digit a–f
                // makes double.Parse throw, and the catch turns that into -1.
                if (rockeyID == double.Parse($"{LP1:x2}"))
                    return 0;
                else
                    return -1;
            }
            catch (Exception ex)
            {
                AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return -1;
            }
        }

        /// <summary>Rockey 사이트 ID 읽기</summary>
        public int SiteID()
        {
            try
            {
                byte[] buffer = new byte[1000];
                ushort[] handle = new ushort[32];
                ushort P1 = 0;
                ushort P2 = 0;
                ushort P3 = 0;
                ushort P4 = 0;
                uint LP1 = 0;
                uint LP2 = 0;

                P1 = 55032;
                P2 = 55781;
                P3 = 5871;
                P4 = 6874;

                var ret = Rockey((ushort)Ry4Cmd.RY_FIND, out handle[0], out LP1, out LP2, out P1, out P2, out P3, out P4, ref buffer[0]);
                if (ret != 0) return ret;

                ret = Rockey((ushort)Ry4Cmd.RY_OPEN, out handle[0], out LP1, out LP2, out P1, out P2, out P3, out P4, ref buffer[0]);
                if (ret != 0) return ret;

                ret = Rockey((ushort)Ry4Cmd.RY_READ_USERID, out handle[0], out LP1, out LP2, out P1, out P2, out P3, out P4, ref buffer[0]);
                if (ret != 0) return ret;

                // This uses the same hex-as-decimal reading, zero-padded to eight digits: LP1 =
                // 0x1234567 gives "1234567", then 1234567, then "01234567". A uint has at most
                // eight hex digits, so any value that parses yields exactly eight characters here.
                var asd = $"{int.Parse($"{LP1:x2}"):D8}";
                // The first three digits form the site ID; in the example above, "012" returns 12.
                return int.Parse(asd.Substring(0, 3));
            }
            catch (Exception ex)
            {
                AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return -1;
            }
        }

        /// <summary>Rockey 사용자 ID 읽기</summary>
        public int UserID()
        {
            try
            {
                byte[] buffer = new byte[1000];
                ushort[] handle = new ushort[32];
                ushort P1 = 0;
                ushort P2 = 0;
                ushort P3 = 0;
                ushort P4 = 0;
                uint LP1 = 0;
                uint LP2 = 0;

                P1 = 55032;
                P2 = 55781;
                P3 = 5871;
                P4 = 6874;

                var ret = Rockey((ushort)Ry4Cmd.RY_FIND, out handle[0], out LP1, out LP2, out P1, out P2, out P3, out P4, ref buffer[0]);
                if (ret != 0) return ret;

                ret = Rockey((ushort)Ry4Cmd.RY_OPEN, out handle[0], out LP1, out LP2, out P1, out P2, out P3, out P4, ref buffer[0]);
                if (ret != 0) return ret;

                ret = Rockey((ushort)Ry4Cmd.RY_READ_USERID, out handle[0], out LP1, out LP2, out P1, out P2, out P3, out P4, ref buffer[0]);
                if (ret != 0) return ret;

                var asd = $"{int.Parse($"{LP1:x2}"):D8}";
                // The remaining five digits form the user ID; for "01234567" this is "34567",
                // returned as 34567.
                return int.Parse(asd.Substring(3, asd.Length - 3));
            }
            catch (Exception ex)
            {
                AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return -1;
            }
        }

        #endregion

        #region IKeyLock Interface Implement

        /// <summary>
        /// The tuple pairs the presence result with the local time it was produced.
        /// </summary>
        public (bool, DateTime) IsKeyLockExists(bool? overrideReturnValue = null)
        {
            try
            {
                // A non-null override is returned directly and the dongle is never queried.
                if (overrideReturnValue is not null)
                {
                    return (overrideReturnValue.Value, DateTime.Now);
                }

                return (Find1(), DateTime.Now);
            }
            catch (Exception ex)
            {
                AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return (false, DateTime.Now);
            }
        }

        #endregion
    }
}
