namespace Quariro.Common.Util;

public static class QuariroServerEndpoint
{
    /// <summary>
    /// Reads one API domain address ("host", "host:port" or an http(s) URL without a path) and
    /// gives it as "scheme://host[:port]" (https when no scheme is given, default port left out).
    /// </summary>
    public static bool TryNormalizeApiDomainEndpoint(string? input, out string canonical, out string? error)
    {
        canonical = string.Empty;
        error = null;
        var text = input?.Trim();
        if (string.IsNullOrEmpty(text))
        {
            error = "empty endpoint";
            return false;
        }

        if (!text.Contains("://", StringComparison.Ordinal))
            text = "https://" + text;
        if (!Uri.TryCreate(text, UriKind.Absolute, out var uri)
            || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            || string.IsNullOrEmpty(uri.Host)
            || uri.AbsolutePath != "/" || uri.Query.Length > 0 || uri.Fragment.Length > 0)
        {
            error = "not a single http(s) address: " + input;
            return false;
        }

        canonical = uri.IsDefaultPort ? $"{uri.Scheme}://{uri.IdnHost}" : $"{uri.Scheme}://{uri.IdnHost}:{uri.Port}";
        return true;
    }
}
