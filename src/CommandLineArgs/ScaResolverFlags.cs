using CommandLine;

using Peldera.SourceResolver.Infrastructure;

using ScaAppClient.ServiceClients.ReportExporter.Enums;

using ScaResolver.CommandLineArgs.GeneralConfigurations;
using ScaResolver.CommandLineArgs.PackageManagers;
using ScaResolver.CommandLineArgs.Reports;

using Serilog.Events;

namespace ScaResolver.CommandLineArgs;

/// <summary>
/// The command line of the ScaResolver command, parsed by CommandLineParser.
/// </summary>
public class ScaResolverFlags : ICommonConfigurationFlags, IPackageManagersConfigurationFlags, IReportsConfigurationFlags
{
    [Option("scan-path", HelpText = "Folder to scan; nuget.exe is looked up under it.")]
    public string? ScanPath { get; set; }

    [Option("quiet")]
    public bool IsQuiet { get; set; }

    [Option("log-level")]
    public LogEventLevel? LogLevel { get; set; }

    [Option("project-name")]
    public string? ProjectName { get; set; }

    [Option("bypass-exit-code")]
    public bool? BypassExitCode { get; set; }

    [Option("proxies", HelpText = "Items of the form type=address, e.g. https=http://proxy.local:3128.")]
    public ICollection<string>? Proxies { get; set; }

    [Option("config-path", HelpText = "A .yml/.yaml or INI settings file read instead of the default ones.")]
    public string? ConfigFileLocation { get; set; }

    [Option("python-version")]
    public PythonVersion? PythonVersion { get; set; }

    [Option("bower-additional-parameters")]
    public string? BowerAdditionalParameters { get; set; }

    [Option("composer-additional-parameters")]
    public string? ComposerAdditionalParameters { get; set; }

    [Option("gradle-additional-parameters")]
    public string? GradleAdditionalParameters { get; set; }

    [Option("lerna-additional-parameters")]
    public string? LernaAdditionalParameters { get; set; }

    [Option("maven-additional-parameters")]
    public string? MavenAdditionalParameters { get; set; }

    [Option("npm-additional-parameters")]
    public string? NpmAdditionalParameters { get; set; }

    [Option("nuget-additional-parameters")]
    public string? NugetAdditionalParameters { get; set; }

    [Option("pip-additional-parameters")]
    public string? PipAdditionalParameters { get; set; }

    [Option("sbt-additional-parameters")]
    public string? SbtAdditionalParameters { get; set; }

    [Option("yarn-additional-parameters")]
    public string? YarnAdditionalParameters { get; set; }

    [Option("ivy-additional-parameters")]
    public string? IvyAdditionalParameters { get; set; }

    [Option("cocoa-pods-additional-parameters")]
    public string? CocoaPodsAdditionalParameters { get; set; }

    [Option("gradle-dev-dependencies-scopes")]
    public IEnumerable<string>? GradleDevDependenciesScopes { get; set; }

    [Option("gradle-plugin-dependencies-scopes")]
    public IEnumerable<string>? GradlePluginDependenciesScopes { get; set; }

    [Option("gradle-include-scopes")]
    public IEnumerable<string>? GradleIncludeScopes { get; set; }

    [Option("gradle-excluded-scopes")]
    public IEnumerable<string>? GradleExcludedScopes { get; set; }

    [Option("gradle-modules-to-ignore")]
    public IEnumerable<string>? GradleModulesToIgnore { get; set; }

    [Option("gradle-modules-to-include")]
    public IEnumerable<string>? GradleModulesToInclude { get; set; }

    [Option("nuget-cli-path")]
    public string? NugetCliPath { get; set; }

    [Option("ivy-report-target")]
    public string? IvyReportTarget { get; set; }

    [Option("ivy-report-files-dir")]
    public string? IvyReportFilesDir { get; set; }

    [Option("report-path")]
    public string? ReportPath { get; set; }

    [Option("report-type")]
    public IEnumerable<ReportType>? ReportType { get; set; }

    [Option("report-content")]
    public IEnumerable<ReportContent>? ReportContent { get; set; }

    [Option("report-extension")]
    public IEnumerable<ReportExtension>? ReportExtension { get; set; }
}
