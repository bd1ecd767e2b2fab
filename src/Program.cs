using CommandLine;

using Peldera.Infra;

using ScaResolver.CommandLineArgs;
using ScaResolver.CommandLineArgs.GeneralConfigurations;
using ScaResolver.CommandLineArgs.PackageManagers;
using ScaResolver.CommandLineArgs.Reports;
using ScaResolver.Configuration;

using YamlDotNet.Serialization;

namespace ScaResolver;

public static class Program
{
    public static int Main(string[] args)
    {
        var parser = new Parser(settings =>
        {
            settings.CaseInsensitiveEnumValues = true;
            settings.HelpWriter = Console.Error;
        });
        return parser.ParseArguments<ScaResolverFlags>(args).MapResult(Run, errors => errors.IsHelp() || errors.IsVersion() ? 0 : 1);
    }

    /// <summary>
    /// Loads the file that --config-path names, else the default files beside the program, merges
    /// the flags into one configuration and prints it as YAML.
    /// </summary>
    private static int Run(ScaResolverFlags flags)
    {
        try
        {
            IConfigurationLoader loader = new ConfigurationLoader();
            IScaResolverConfiguration? customConfiguration = loader.LoadCustomConfiguration(flags);
            IScaResolverConfiguration configurationFile = customConfiguration ?? loader.LoadConfiguration();
            if (customConfiguration == null && !loader.IsYamlFileValid)
            {
                Console.Error.WriteLine("Warning: Configuration.yml beside the program is not valid YAML.");
            }

            var configuration = new ScaResolverConfiguration
            {
                ScanPath = flags.ScanPath,
                UsingDeprecatedConfigurationIni = customConfiguration?.UsingDeprecatedConfigurationIni ??
                                                  loader.UsingDeprecatedConfigurationIni,
            };
            flags.HandleCommonConfigurationFlags(configuration, configurationFile);
            flags.HandlePackageManagersConfigurationFlags(configuration, configurationFile, new FileSystem());
            flags.HandleReportsConfigurationFlags(configuration, configurationFile);

            Console.Write(new SerializerBuilder().Build().Serialize(configuration));
            return 0;
        }
        catch (ArgumentException ex)
        {
            Console.Error.WriteLine(ex.Message);
            return 1;
        }
    }
}
