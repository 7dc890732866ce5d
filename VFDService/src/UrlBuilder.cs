/// <summary>
/// Forms a URL by placing the host between two resolved constant strings and appending the path.
/// </summary>
public sealed class UrlBuilder
{
    public static string BuildUrl(string host, string path)
    {
        path = StringResolver.ResolveString(-1998129455) + host + StringResolver.ResolveString(-1998129620) + path;
        return path;
    }
}
