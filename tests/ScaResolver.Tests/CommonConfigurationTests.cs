using Peldera.SourceResolver.Infrastructure.HttpRequests;

using ScaResolver.CommandLineArgs;
using ScaResolver.CommandLineArgs.GeneralConfigurations;
using ScaResolver.Configuration;

using Serilog.Events;

namespace ScaResolver.Tests;

public class CommonConfigurationTests
{
    private static readonly IScaResolverConfiguration File =
        SettingsFile.Load(SettingsFile.Required + "ProjectName: fromfile\nLogLevel: Warning\nBypassExitCode: true\n");

    [Fact]
    public void FlagBeatsTheFileAndTheFileFillsTheRest()
    {
        var configuration = new ScaResolverConfiguration();

        new ScaResolverFlags { ProjectName = "demo", LogLevel = LogEventLevel.Error }
            .HandleCommonConfigurationFlags(configuration, File);

        Assert.Equal("demo", configuration.ProjectName);
        Assert.Equal(LogEventLevel.Error, configuration.LogLevel);
        Assert.True(configuration.BypassExitCode);
        Assert.Equal("Logs", configuration.LogsDirectory);
        Assert.Equal("Cache", configuration.ContainersImagesCacheDirectory);
    }

    [Theory]
    [InlineData("ProjectName", "LogsDirectory: Logs\nContainersImagesCacheDirectory: Cache\n")]
    [InlineData("LogsDirectory", "ProjectName: demo\nContainersImagesCacheDirectory: Cache\n")]
    [InlineData("ContainersImagesCacheDirectory", "ProjectName: demo\nLogsDirectory: Logs\n")]
    public void MissingSettingThrowsNamingIt(string name, string yaml)
    {
        IScaResolverConfiguration file = SettingsFile.Load(yaml);

        var exception = Assert.Throws<ArgumentNullException>(() =>
            new ScaResolverFlags().HandleCommonConfigurationFlags(new ScaResolverConfiguration(), file));

        Assert.Equal(name, exception.ParamName);
    }

    [Fact]
    public void ProxiesAreParsedAndABadOneThrows()
    {
        var configuration = new ScaResolverConfiguration();

        new ScaResolverFlags { Proxies = ["https=http://user:pass@proxy.local:3128"] }
            .HandleCommonConfigurationFlags(configuration, File);

        Assert.Equal(new Uri("http://user:pass@proxy.local:3128"), configuration.Proxies![ProxyType.Https].Address);
        Assert.Throws<ArgumentException>(() =>
            new ScaResolverFlags { Proxies = ["https:proxy.local"] }.HandleCommonConfigurationFlags(configuration, File));
    }
}
