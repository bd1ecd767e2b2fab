using ScaResolver.CommandLineArgs.GeneralConfigurations;

namespace ScaResolver.Configuration;

public interface IConfigurationLoader
{
    bool IsYamlFileValid { get; }
    bool UsingDeprecatedConfigurationIni { get; }

    IScaResolverConfiguration? LoadCustomConfiguration(ICommonConfigurationFlags flags);

    IScaResolverConfiguration LoadConfiguration();
}
