using ScaResolver.CommandLineArgs;
using ScaResolver.Configuration;

using Serilog.Events;

namespace ScaResolver.Tests;

public class ConfigurationLoaderTests
{
    [Fact]
    public void CustomYamlFileIsRead()
    {
        IScaResolverConfiguration configuration = SettingsFile.Load("ProjectName: demo\nLogLevel: debug\n", ".yaml");

        Assert.Equal("demo", configuration.ProjectName);
        Assert.Equal(LogEventLevel.Debug, configuration.LogLevel);
    }

    [Theory]
    [InlineData(".ini", "", false)]
    [InlineData(".ini", "LogLevel=Debug\n", true)]
    [InlineData(".conf", "LogLevel=Debug\n", true)]
    public void CustomIniIsDeprecatedOnlyWhenAValueDiffersFromItsDefault(string extension, string extraLines,
        bool deprecated)
    {
        string shippedIni = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Configuration.ini"));

        IScaResolverConfiguration configuration = SettingsFile.Load(shippedIni + extraLines, extension);

        Assert.Equal(deprecated, configuration.UsingDeprecatedConfigurationIni);
    }

    [Fact]
    public void BlankPathGivesNoConfiguration()
    {
        var flags = new ScaResolverFlags { ConfigFileLocation = " " };

        Assert.Null(new ConfigurationLoader().LoadCustomConfiguration(flags));
    }

    [Fact]
    public void DefaultValueComesFromTheOptionAttributeElseTheTable()
    {
        Type type = typeof(IScaResolverConfiguration);

        Assert.Equal((int)LogEventLevel.Information, ConfigurationLoader.GetDefaultValueForProperty(type, "LogLevel"));
        Assert.Equal("", ConfigurationLoader.GetDefaultValueForProperty(type, "ProjectName"));
        Assert.Null(ConfigurationLoader.GetDefaultValueForProperty(type, "LogsDirectory"));
    }
}
