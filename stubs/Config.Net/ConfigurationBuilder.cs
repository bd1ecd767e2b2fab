// Stand-in for Config.Net's ConfigurationBuilder, which no registry serves: builds a working
// settings interface over INI and YAML files, read by Microsoft.Extensions.Configuration.
using System.Globalization;
using System.Reflection;

using Microsoft.Extensions.Configuration;

namespace Config.Net;

public class ConfigurationBuilder<T> where T : class
{
    private readonly List<IConfiguration> _stores = new();

    public ConfigurationBuilder<T> UseIniFile(string path)
    {
        _stores.Add(new ConfigurationBuilder().AddIniFile(Path.GetFullPath(path), optional: true).Build());
        return this;
    }

    public ConfigurationBuilder<T> UseYamlFile(string path)
    {
        _stores.Add(new ConfigurationBuilder().AddYamlFile(Path.GetFullPath(path), optional: true).Build());
        return this;
    }

    public T Build()
    {
        T settings = DispatchProxy.Create<T, SettingsProxy>();
        ((SettingsProxy)(object)settings).Stores = _stores.ToList();
        return settings;
    }
}

/// <summary>
/// A property reads the first store, in the order added, that holds its key, else its
/// DefaultValue, else its type's default; a value set on the proxy is kept by it.
/// </summary>
internal class SettingsProxy : DispatchProxy
{
    private readonly Dictionary<string, object?> _setValues = new();

    internal IReadOnlyList<IConfiguration> Stores { get; set; } = Array.Empty<IConfiguration>();

    protected override object? Invoke(MethodInfo? targetMethod, object?[]? args)
    {
        string name = targetMethod!.Name.Substring("get_".Length);
        if (targetMethod.Name.StartsWith("set_"))
        {
            _setValues[name] = args![0];
            return null;
        }

        if (_setValues.TryGetValue(name, out object? setValue))
        {
            return setValue;
        }

        PropertyInfo property = targetMethod.DeclaringType!.GetProperty(name)!;
        object? value = Stores.Select(store => store[name]).FirstOrDefault(text => text != null)
                        ?? property.GetCustomAttribute<OptionAttribute>()?.DefaultValue;
        return Convert(value, property.PropertyType);
    }

    private static object? Convert(object? value, Type type)
    {
        Type valueType = Nullable.GetUnderlyingType(type) ?? type;
        return value switch
        {
            null => type.IsValueType ? Activator.CreateInstance(type) : null,

            string text when valueType.IsEnum => Enum.Parse(valueType, text, ignoreCase: true),

            string text => System.Convert.ChangeType(text, valueType, CultureInfo.InvariantCulture),

            _ => value,
        };
    }
}
