using JalbeNex;

namespace Program.Tests;

/// <summary>
/// The dongle's native library (LIB/Rockey4ND_X64.dll) is not on this machine, as on any machine
/// without the key: the checks must then report no key.
/// </summary>
public class JalbeNexTests
{
    [Fact]
    public void KeyLockCheckWithoutTheDongleLibraryReportsNoKey()
    {
        var (isValid, readTime) = RockeyManager.Instance.IsKeyLockExists();

        Assert.False(isValid);
        Assert.True(DateTime.Now - readTime < TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void UserIdCheckWithoutTheDongleLibraryIsNoMatch()
    {
        Assert.NotEqual(0, RockeyManager.Instance.Check(12345678));
    }
}
