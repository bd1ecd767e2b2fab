// Stand-in for the Peldera.Infra library, which no registry serves: the file system and the
// options attribute that ScaResolver uses.
namespace Peldera.Infra;

public interface IFileSystem
{
    IEnumerable<string> EnumerateFiles(string path, string searchPattern);
}

public class FileSystem : IFileSystem
{
    /// <summary>
    /// Lists the files under the path and its subfolders whose names match the pattern in any case.
    /// </summary>
    public IEnumerable<string> EnumerateFiles(string path, string searchPattern)
    {
        return Directory.EnumerateFiles(path, searchPattern,
            new EnumerationOptions { RecurseSubdirectories = true, MatchCasing = MatchCasing.CaseInsensitive });
    }
}

[AttributeUsage(AttributeTargets.Property)]
public class ConfigurationOptionsAttribute : Attribute
{
    public bool AllowDefault { get; set; }
}
