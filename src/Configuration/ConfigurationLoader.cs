/*
 * Loads resolver settings with Config.Net from a `Configuration.yml` and a legacy
 * `Configuration.ini` next to the executable, or from a custom file named by a flag. It detects
 * use of the legacy INI by comparing every interface property against its declared default. Those
 * defaults are found by reflection on `OptionAttribute.DefaultValue`, with a small fallback table.
 * Before building, the YAML file is parsed once to decide whether it can be added as a source. The
 * result of that check is exposed through `IsYamlFileValid`.
 */
using System.Reflection;

using Config.Net;

using Peldera.Infra;

using ScaResolver.CommandLineArgs.GeneralConfigurations;

using YamlDotNet.Serialization;

namespace ScaResolver.Configuration;

public class ConfigurationLoader : IConfigurationLoader
{
    private enum ConfigurationFileType
    {
        Yaml,
        Ini,
        None,
        Unknown,
    }

    public bool IsYamlFileValid { get; private set; }
    public bool UsingDeprecatedConfigurationIni { get; private set; }

    /// <summary>
    /// An extension other than ini, yml or yaml is still read as INI; only a blank or missing
    /// location yields null.
    /// </summary>
    public IScaResolverConfiguration? LoadCustomConfiguration(ICommonConfigurationFlags flags)
    {
        var configurationFileType = GetConfigurationFileType(flags.ConfigFileLocation);
        return configurationFileType switch
        {
            ConfigurationFileType.Ini => LoadCustomIniConfiguration(flags.ConfigFileLocation!),

            ConfigurationFileType.Yaml => LoadCustomYamlConfiguration(flags.ConfigFileLocation!),

            ConfigurationFileType.None => null,

            _ => LoadCustomIniConfiguration(flags.ConfigFileLocation!),
        };
    }

    /// <summary>
    /// Compares case-insensitively without the dot, so `settings.YAML` maps to Yaml and a path
    /// without an extension maps to Unknown.
    /// </summary>
    private static ConfigurationFileType GetConfigurationFileType(string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return ConfigurationFileType.None;
        }

        var extension = Path.GetExtension(path)
            .ToLowerInvariant()
            .TrimStart('.');

        return extension switch
        {
            "ini" => ConfigurationFileType.Ini,

            "yml" or "yaml" => ConfigurationFileType.Yaml,

            _ => ConfigurationFileType.Unknown,
        };
    }

    /// <summary>
    /// Walks interfaces and base classes recursively; `Distinct` removes types reached by more than
    /// one path, such as an interface inherited through two parents.
    /// </summary>
    private static IEnumerable<Type> GetAncestorTypesAndSelf(Type? type)
    {
        if (type == null)
        {
            return Enumerable.Empty<Type>();
        }

        return Enumerable.Repeat(type, 1)
            .Concat(type.GetInterfaces()
                .SelectMany(GetAncestorTypesAndSelf))
            .Concat(GetAncestorTypesAndSelf(type.BaseType)).Distinct();
    }

    /// <summary>
    /// Computed once per process: every public instance property declared on the configuration
    /// interface or any interface it inherits.
    /// </summary>
    private static readonly PropertyInfo[] ScaResolverConfigurationProperties =
        GetAncestorTypesAndSelf(typeof(IScaResolverConfiguration))
            .SelectMany(c =>
                c.FindMembers(MemberTypes.Property, BindingFlags.Instance | BindingFlags.Public, (_, _) => true, null))
            .OfType<PropertyInfo>().ToArray();

    /// <summary>
    /// True only when every property equals its default under `IsEqual`; one differing property
    /// marks the configuration as customised.
    /// </summary>
    public static bool IsUsingDefaultConfiguration(IScaResolverConfiguration configuration)
    {
        return ScaResolverConfigurationProperties.All(propertyInfo =>
        {
            object? propertyValue = propertyInfo.GetValue(configuration);

            var defaultValue = GetDefaultValueForProperty(typeof(IScaResolverConfiguration), propertyInfo.Name);
            return IsEqual(propertyValue, defaultValue);
        });
    }

    /// <summary>
    /// Beyond plain equality it accepts three loose matches: no declared default with a current
    /// value of false; a string default "true" or "false" matching the same bool; and an int
    /// default equal to the enum's numeric value, e.g. default 2 and an enum whose value is 2.
    /// </summary>
    private static bool IsEqual(object? currentValue, object? defaultValue)
    {
        if (currentValue != defaultValue && (defaultValue == null || !defaultValue.Equals(currentValue)))
        {
            if (defaultValue == null && currentValue is false)
            {
                return true;
            }

            if (defaultValue is string defaultValueString && currentValue is bool currentValueBool)
            {
                if (bool.TryParse(defaultValueString, out var defaultValueBool) && defaultValueBool == currentValueBool)
                {
                    return true;
                }
            }

            if (currentValue is Enum currentValueEnum && defaultValue is int defaultValueInt)
            {
                return defaultValueInt == Convert.ToInt32(currentValueEnum);
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Fallback defaults for four properties whose option attributes declare none, so that values
    /// read from a file can still be compared.
    /// </summary>
    private static readonly IDictionary<string, object> NonDefaultFromConfigurationFile = new Dictionary<string, object>
    {
        { nameof(IScaResolverConfiguration.ServerUrl), "https://api-sca.scanner.example" },
        { nameof(IScaResolverConfiguration.AuthenticationServerUrl), "https://platform.scanner.example" },
        { nameof(IScaResolverConfiguration.ScaAppUrl), "https://sca.scanner.example" },
        { nameof(IScaResolverConfiguration.ProjectName), "" },
    };

    /// <summary>
    /// For an interface, `BaseType` is null, so the search covers the type plus all interfaces it
    /// inherits. The first `DefaultValue` named argument of an `OptionAttribute` on a property with
    /// this name wins; the table above is used only when that value is null or absent.
    /// </summary>
    public static object? GetDefaultValueForProperty(Type type, string propertyName)
    {
        var objectHierarchy = new List<Type> { type };
        for (Type? currentType = type.BaseType; currentType != null && currentType != typeof(object);
             currentType = currentType.BaseType)
        {
            objectHierarchy.Add(currentType);
        }

        objectHierarchy.AddRange(type.GetInterfaces());

        object? optionDefaultValue = objectHierarchy
            .SelectMany(currentType => currentType
                .FindMembers(MemberTypes.Property, BindingFlags.Public | BindingFlags.Instance,
                    (objMemberInfo, _) => propertyName == objMemberInfo.Name, null))
            .SelectMany(c => c.CustomAttributes)
            .Where(c => c.AttributeType == typeof(OptionAttribute))
            .SelectMany(c => c.NamedArguments)
            .Where(c => c.MemberName == "DefaultValue")
            .Select(c => c.TypedValue.Value)
            .FirstOrDefault();

        return optionDefaultValue ?? (NonDefaultFromConfigurationFile.ContainsKey(propertyName)
            ? NonDefaultFromConfigurationFile[propertyName]
            : null);
    }

    /// <summary>
    /// Reads the INI alone first, solely to see whether it holds non-default values, then builds
    /// the returned configuration from a fresh builder with the YAML file (if it parsed) added
    /// before the INI.
    /// </summary>
    public IScaResolverConfiguration LoadConfiguration()
    {
        var (configYamlFilePath, iniFilePath) = GetDefaultConfigurationPath();

        var builder = new ConfigurationBuilder<IScaResolverConfiguration>();

        builder.UseIniFile(iniFilePath);
        var readConfigFromIni = builder.Build();

        UsingDeprecatedConfigurationIni = !IsUsingDefaultConfiguration(readConfigFromIni);
        builder = new ConfigurationBuilder<IScaResolverConfiguration>();

        (bool configurationFileIsYaml, bool yamlFileIsEmpty) = CheckYamlFile(configYamlFilePath);

        // An empty YAML file is still valid even though it is not added as a source; a missing or
        // unparsable file gives false for both flags, so it is invalid.
        IsYamlFileValid = configurationFileIsYaml || yamlFileIsEmpty;

        if (configurationFileIsYaml)
        {
            builder.UseYamlFile(configYamlFilePath);
        }

        builder.UseIniFile(iniFilePath);
        return builder.Build();
    }

    /// <summary>
    /// Any exception (missing file, unreadable file, YAML syntax error) yields `(false, false)`; a
    /// file with only comments or document markers deserializes to null but counts as empty.
    /// </summary>
    private static (bool configurationFileIsYaml, bool yamlFileIsEmpty) CheckYamlFile(string yamlFilePath)
    {
        var deserializer = new Deserializer();

        try
        {
            using StreamReader sr = File.OpenText(yamlFilePath);

            string contents = sr.ReadToEnd();

            bool yamlFileIsEmpty = !contents.Split('\n').Select(c => c.Trim()).Any(ValidLine);

            return (deserializer.Deserialize<Dictionary<object, object>>(contents) != null, yamlFileIsEmpty);
        }
        catch (Exception)
        {
            return (false, false);
        }

        // Comment lines, blank lines and the `---`/`...` document markers don't count as content.
        static bool ValidLine(string line)
        {
            return !line.StartsWith('#') && !string.IsNullOrWhiteSpace(line) &&
                   "...".Equals(line) == false &&
                   "---".Equals(line) == false;
        }
    }

    private static IScaResolverConfiguration LoadCustomIniConfiguration(string path)
    {
        var config = new ConfigurationBuilder<IScaResolverConfiguration>()
            .UseIniFile(path)
            .Build();
        // A custom INI file is flagged as deprecated use whenever any property differs from its
        // default.
        config.UsingDeprecatedConfigurationIni = !IsUsingDefaultConfiguration(config);
        return config;
    }

    private static IScaResolverConfiguration LoadCustomYamlConfiguration(string path)
    {
        return new ConfigurationBuilder<IScaResolverConfiguration>()
            .UseYamlFile(path)
            .Build();
    }

    /// <summary>
    /// If the main module's file name is unavailable, the directory is empty and both paths are
    /// bare file names resolved against the working directory.
    /// </summary>
    private static (string configYamlFilePath, string deprecatedIniFilePath) GetDefaultConfigurationPath()
    {
        string binaryDirectory = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName) ??
                                 string.Empty;
        string configYamlFilePath = Path.Combine(binaryDirectory, "Configuration.yml");
        string configIni = Path.Combine(binaryDirectory, "Configuration.ini");
        return (configYamlFilePath, configIni);
    }
}
