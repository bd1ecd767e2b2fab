// Stand-in for Config.Net's OptionAttribute, which no registry serves: the value a setting takes
// when no store holds its key.
namespace Config.Net;

[AttributeUsage(AttributeTargets.Property)]
public class OptionAttribute : Attribute
{
    public object? DefaultValue { get; set; }
}
