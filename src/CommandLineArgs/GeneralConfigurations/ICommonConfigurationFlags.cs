using Serilog.Events;

namespace ScaResolver.CommandLineArgs.GeneralConfigurations;

public interface ICommonConfigurationFlags
{
    bool IsQuiet { get; }
    LogEventLevel? LogLevel { get; }
    string? ProjectName { get; }
    bool? BypassExitCode { get; }
    ICollection<string>? Proxies { get; }
    string? ConfigFileLocation { get; }
}
