using Config.Net;

using Peldera.SourceResolver.Infrastructure;

using Serilog.Events;

namespace ScaResolver.Configuration;

/// <summary>
/// The settings read from the configuration files. ProjectName and the three URLs have no
/// DefaultValue: ConfigurationLoader compares them with the values that the shipped
/// Configuration.ini holds.
/// </summary>
public interface IScaResolverConfiguration
{
    [Option(DefaultValue = LogEventLevel.Information)]
    LogEventLevel LogLevel { get; }

    string? ProjectName { get; }

    string? LogsDirectory { get; }

    bool BypassExitCode { get; }

    string? ContainersImagesCacheDirectory { get; }

    PythonVersion? PythonVersion { get; }

    string? NugetCliPath { get; }

    string? PipDepTreeVersion { get; }

    [Option(DefaultValue = 10)]
    int ScanReportMaxRetries { get; }

    [Option(DefaultValue = 30)]
    int ScanReportWaitForFinishDelayInSeconds { get; }

    string? ServerUrl { get; }

    string AuthenticationServerUrl { get; }

    string ScaAppUrl { get; }

    bool UsingDeprecatedConfigurationIni { get; set; }
}
