using LanvoRix;

namespace Program.Tests;

public class LanvoRixTests
{
    [Theory]
    [InlineData(" y ", true)]
    [InlineData("N", false)]
    [InlineData("X", false)]
    [InlineData("", false)]
    public void YnToBoolReadsOnlyY(string yn, bool expected) => Assert.Equal(expected, yn.YnToBool());

    /// <summary>
    /// The user register's pattern password: a number is valid with 10 or 11 digits starting 010 (spaces
    /// and dashes left out); the user id is the number after 010, and the password, for 11 digits only, places the
    /// salt and the digits after 010 in the order the first of them picks. An invalid number gives neither.
    /// </summary>
    [Fact]
    public void UserIdAndPasswordComeFromAValidCellPhoneNumber()
    {
        Assert.True("010-123-4567".IsValidCellPhoneNumber());
        Assert.True("010 1234 5678".IsValidCellPhoneNumber());
        Assert.All(new[] { null, " ", "010-1234-567a", "011-1234-5678", "010-123-456", "010-1234-56789" }, n => Assert.False(n.IsValidCellPhoneNumber()));

        Assert.Equal("12345678", "010 1234-5678".GenerateUserIdFromCellPhoneNumber());
        Assert.Null("011-1234-5678".GenerateUserIdFromCellPhoneNumber());
        Assert.Null("011-1234-5678".GeneratePasswordFromCellPhoneNumber("a!b", true));
        Assert.Null("010-123-4567".GeneratePasswordFromCellPhoneNumber("a!b", true));

        var passwords = new Dictionary<string, string>
        {
            { "010-0123-4567", "a2301!6745" }, { "010-1023-4567", "a!23106745" }, { "010-2013-4567", "a!67451320" },
            { "010-3012-4567", "67451230a!" }, { "010-4012-3567", "6735a!1240" }, { "010-5012-3467", "210a!36475" },
            { "010-6012-3457", "21a035476!" }, { "010-7012-3456", "21a037!546" }, { "010-8012-3456", "b82103!546" },
            { "010-9012-3456", "2103!59b46" },
        };
        Assert.All(passwords, p => Assert.Equal(p.Value, p.Key.GeneratePasswordFromCellPhoneNumber("a!b", true)));
    }

    /// <summary>
    /// Incheon's meter serial drops its third digit and keeps the first 8 digits left; a shorter
    /// serial keeps all that is left.
    /// </summary>
    [Theory]
    [InlineData("12-3456789012", "12456789")]
    [InlineData("12-3456", "12456")]
    public void IncheonMeterSerialDropsTheThirdDigit(string serial, string expected)
        => Assert.Equal(expected, serial.ExtractMeterUnitSerialNumber(ServerCode.인천));

    /// <summary>
    /// The login state and the login result print without the session's login token.
    /// </summary>
    [Fact]
    public void LoginTokenIsNotPrinted()
    {
        Assert.DoesNotContain("secret-token-1", new UserLoginStatusInfo { UserSeqId = 7, LoginToken = "secret-token-1" }.ToString());
        Assert.DoesNotContain("secret-token-1", new LoginResultInfo { LoginId = "user01", LoginToken = "secret-token-1" }.ToString());
    }

    [Fact]
    public void LogUtilWritesALogLine()
    {
        var marker = "log-line-" + Guid.NewGuid();
        LogUtil.AddLog(marker);
        NLog.LogManager.Flush();

        var logs = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "LOG"), "*.log");
        Assert.Contains(logs, f => File.ReadAllText(f).Contains(marker));
    }
}
