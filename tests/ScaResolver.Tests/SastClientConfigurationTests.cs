using Peldera.SastCorrelationInfra.Interfaces;

using ScaResolver.Configuration.Sast;

namespace ScaResolver.Tests;

public class SastClientConfigurationTests
{
    [Fact]
    public void ServesTheSastClientInterface()
    {
        ISastClientConfiguration configuration = new SastClientConfiguration { OldResultsThresholdMinutes = 5 };

        Assert.Equal(5, configuration.OldResultsThresholdMinutes);
        Assert.Equal("surl", configuration.SastEnvironmentVariableNames.SastServerUrlKeyName);
        Assert.Equal("JavaScript", configuration.SastUnSupportedLanguagesString);
    }
}
