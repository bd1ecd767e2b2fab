using System.Diagnostics.CodeAnalysis;

namespace ScaResolver.Utils;

public static class NullHandlingExtensions
{
    public static T Or<T>(this T? value, T fallback) where T : struct
    {
        return value ?? fallback;
    }

    public static T? Or<T>(this T? value, T? fallback) where T : struct
    {
        return value ?? fallback;
    }

    /// <summary>
    /// An empty string falls back as a null one does.
    /// </summary>
    public static string? Or(this string? value, string? fallback)
    {
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    public static T ThrowIfNull<T>([NotNull] this T? value, string name) where T : class
    {
        return value ?? throw new ArgumentNullException(name);
    }

    public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T>? source)
    {
        return source ?? Enumerable.Empty<T>();
    }

    public static IEnumerable<string>? Trim(this IEnumerable<string>? source)
    {
        return source?.Select(item => item.Trim());
    }

    public static bool IsNullOrEmpty([NotNullWhen(false)] this string? value)
    {
        return string.IsNullOrEmpty(value);
    }

    public static bool IsNullOrEmpty<T>([NotNullWhen(false)] this ICollection<T>? collection)
    {
        return collection == null || collection.Count == 0;
    }
}
