// Stand-in for the Peldera.SourceResolver.Infrastructure library, which no registry serves: parses
// the proxies given on the command line.
namespace Peldera.SourceResolver.Infrastructure.HttpRequests;

public enum ProxyType
{
    Http,
    Https,
}

public record Proxy(Uri Address);

public static class ProxyArgumentsParser
{
    /// <summary>
    /// Each item reads type=address, such as https=http://user:pass@proxy.local:3128; the type names
    /// a ProxyType in any case and the address is an absolute URI. Anything else throws.
    /// </summary>
    public static IDictionary<ProxyType, Proxy> ParseProxies(ICollection<string> proxies)
    {
        var parsed = new Dictionary<ProxyType, Proxy>();
        foreach (string item in proxies)
        {
            string[] parts = item.Split('=', 2);
            if (parts.Length != 2 || !Enum.TryParse(parts[0], true, out ProxyType type) || !Enum.IsDefined(type) ||
                !Uri.TryCreate(parts[1], UriKind.Absolute, out Uri? address))
            {
                throw new FormatException($"'{item}' is not of the form type=address");
            }

            parsed.Add(type, new Proxy(address));
        }

        return parsed;
    }
}
