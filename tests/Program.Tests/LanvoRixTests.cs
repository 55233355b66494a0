using LanvoRix;

namespace Program.Tests;

public class LanvoRixTests
{
    [Fact]
    public async Task ConfigValueIsSavedEncryptedAndReadBack()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        var config = new ConfigInfo { AuthenticationCode = "SITE-CODE-42", IsAuthenticationCompleted = true };

        Assert.True(Util.JsonFileWrite(config, path));
        var text = File.ReadAllText(path);
        Assert.DoesNotContain("SITE-CODE-42", text);

        var loaded = await Util.JsonFileRead<ConfigInfo>(path);
        Assert.Equal("SITE-CODE-42", loaded.AuthenticationCode);
        Assert.True(loaded.IsAuthenticationCompleted);
    }

    [Fact]
    public void TamperedCipherTextDoesNotDecrypt()
    {
        var config = new ConfigInfo { IsAuthenticationCompletedEncrypted = "bm90IGEgY2lwaGVy" };
        Assert.False(config.IsAuthenticationCompleted);
    }

    [Theory]
    [InlineData(" y ", true)]
    [InlineData("N", false)]
    [InlineData("X", false)]
    [InlineData("", false)]
    public void YnToBoolReadsOnlyY(string yn, bool expected) => Assert.Equal(expected, yn.YnToBool());

    [Fact]
    public void BoolToYnRoundTrips()
    {
        Assert.Equal("Y", true.BoolToYn());
        Assert.Equal("N", false.BoolToYn());
        Assert.True(true.BoolToYn().YnToBool());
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
