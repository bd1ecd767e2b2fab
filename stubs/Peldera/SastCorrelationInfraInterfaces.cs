// Stand-in for the Peldera.SastCorrelationInfra library, which no registry serves: the settings
// that its static-analysis client reads.
namespace Peldera.SastCorrelationInfra.Interfaces;

public interface ISastClientConfiguration
{
    string SastProxyHost { get; }
    int StatusCheckIntervalInSeconds { get; }
    string SastProxyApiVersion { get; }
    int ScanTimeoutInMinutes { get; }
    int ParallelScans { get; }
    int Retries { get; }
    int OldResultsThresholdMinutes { get; }
    int EngineResultsSendTimeOut { get; }
    int EngineResultsReceiveTimeOut { get; }
    ISastEnvironmentVariableNames SastEnvironmentVariableNames { get; }
    bool UseSastEngineDiscovery { get; }
    string SastUnSupportedLanguagesString { get; }
}

public interface ISastEnvironmentVariableNames
{
    string SastServerUrlKeyName { get; }
    string SastServerUserKeyName { get; }
    string SastProjectIdKeyName { get; }
    string SastProjectNameKeyName { get; }
    string SastCredentialsTypeKeyName { get; }
    string SastCredentialsValueKeyName { get; }
}
