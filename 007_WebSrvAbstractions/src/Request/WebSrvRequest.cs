using RestSharp;

namespace WebSrv.Abstractions.Request;

/// <summary>A request to a route of the web API; Parameters is the JSON body when one is added.</summary>
public sealed class WebSrvRequest(string resource, Method method)
{
    public string Resource { get; } = resource;

    public Method Method { get; } = method;

    public object? Parameters { get; private set; }

    public WebSrvRequest AddJsonBody(object body)
    {
        Parameters = body;
        return this;
    }
}
