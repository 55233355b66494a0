/*
 * Implements IKeyLock as a singleton that never touches hardware: IsKeyLockExists returns the
 * caller's override if one is given, otherwise true, paired with the current local time.
 */
using LanvoRix;

using static LanvoRix.LogUtil;

namespace JalbeNex
{
    public class RockeyManagerMock : IKeyLock
    {
        #region Singleton Implementation

        private static readonly Lazy<RockeyManagerMock> _instance =
            new Lazy<RockeyManagerMock>(() => new RockeyManagerMock());

        public static RockeyManagerMock Instance => _instance.Value;

        private RockeyManagerMock() { }

        #endregion

        public bool IsSuccess { get; set; } = true;

        #region IKeyLock Interface Implement

        public (bool, DateTime) IsKeyLockExists(bool? overrideReturnValue = null)
        {
            try
            {
                // Without an override, the mock reports a present key lock on every call.
                return (overrideReturnValue ?? true, DateTime.Now);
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
