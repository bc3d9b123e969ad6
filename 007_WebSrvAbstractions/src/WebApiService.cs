using System.Reflection;
using System.Text.Json;
using RestSharp;
using WebSrv.Abstractions.Launcher;
using WebSrv.Abstractions.Request;
using WebSrv.Entities;

namespace WebSrv.Abstractions;

/// <summary>
/// Sends the web API's requests. Fill (or Create) sets every [WebSrvApi] delegate field of a
/// container to a call of its route: the attribute gives the resource, method, encryption, whether
/// the call is signed with the session (auth) and the domain. Domain "" is ServerConfig.WebServerUrl;
/// a bare host (the login host LoginContainer names) is ServerConfig.CoreServerUrl when that is set;
/// a full URL is used as it is. An answer with a non-zero Code, or a failed HTTP call, throws
/// WebSrvApiException carrying the resource.
/// </summary>
public sealed class WebApiService
{
    public delegate Task<EntityResponse<T>> PostEntityDelegate<T, TReq>(TReq request);

    public delegate Task<EntityListResponse<T>> PostEntityListDelegate<T, TReq>(TReq request);

    public delegate Task<EntityResponse<T>> GetEntityDelegate<T>();

    /// <summary>JSON of the web API: snake_case names (entity_id), read case-insensitively.</summary>
    public static JsonSerializerOptions SerializerOptions { get; } = new(JsonSerializerDefaults.Web)
    {
        PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
    };

    private readonly IWebSrvCore _core;
    private readonly RestClient _client = new(new RestClientOptions { Timeout = TimeSpan.FromSeconds(30) });

    public WebApiService(IWebSrvCore core, ServerConfig config)
    {
        _core = core;
        Config = config;
    }

    public ServerConfig Config { get; }

    public T Create<T>() where T : new()
    {
        var container = new T();
        Fill(container);
        return container;
    }

    public void Fill(object container)
    {
        foreach (var field in container.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var api = field.GetCustomAttribute<WebSrvApiAttribute>();
            if (api == null || !field.FieldType.IsGenericType) continue;
            var kind = field.FieldType.GetGenericTypeDefinition();
            var maker = kind == typeof(PostEntityDelegate<,>) ? nameof(MakePost)
                : kind == typeof(PostEntityListDelegate<,>) ? nameof(MakePostList)
                : kind == typeof(GetEntityDelegate<>) ? nameof(MakeGet)
                : null;
            if (maker == null) continue;
            var method = typeof(WebApiService).GetMethod(maker, BindingFlags.NonPublic | BindingFlags.Instance)!
                .MakeGenericMethod(field.FieldType.GetGenericArguments());
            field.SetValue(container, method.Invoke(this, [api]));
        }
    }

    private PostEntityDelegate<T, TReq> MakePost<T, TReq>(WebSrvApiAttribute api)
        => request => CallAsync<EntityResponse<T>>(api, request);

    private PostEntityListDelegate<T, TReq> MakePostList<T, TReq>(WebSrvApiAttribute api)
        => request => CallAsync<EntityListResponse<T>>(api, request);

    private GetEntityDelegate<T> MakeGet<T>(WebSrvApiAttribute api)
        => () => CallAsync<EntityResponse<T>>(api, null);

    private async Task<TResponse> CallAsync<TResponse>(WebSrvApiAttribute api, object? body) where TResponse : ResponseBase
    {
        var request = new WebSrvRequest(api.ApiRes, api.Method);
        if (body != null) request.AddJsonBody(body);

        RestResponse response;
        try
        {
            response = await SendAsync(request, api.Host, api.EncryptionType, api.LockToken, api.LockToken);
        }
        catch (Exception e) when (e is not WebSrvApiException)
        {
            throw new WebSrvApiException(e, e.Message, request);
        }

        if (!response.IsSuccessStatusCode)
            throw new WebSrvApiException($"HTTP {(int)response.StatusCode} {response.ErrorMessage}".TrimEnd(), request.Resource,
                JsonSerializer.Serialize(request.Parameters, SerializerOptions), response.Content);

        string text;
        TResponse? result;
        try
        {
            // Encrypted routes answer in cipher, but an error they cannot encrypt comes as JSON.
            var encrypted = api.EncryptionType != EncryptionType.NoEncryption
                            && response.ContentType?.StartsWith("application/octet-stream", StringComparison.Ordinal) == true;
            text = !encrypted ? response.Content ?? string.Empty
                : api.EncryptionType == EncryptionType.LoginEncryption ? _core.ParseLoginResponse(response.RawBytes!)
                : _core.HttpDecrypt(response.RawBytes!);
            result = JsonSerializer.Deserialize<TResponse>(text, SerializerOptions);
        }
        catch (Exception e)
        {
            throw new WebSrvApiException(e, "unreadable answer: " + e.Message, request);
        }

        if (result == null)
            throw new WebSrvApiException("empty answer", request);
        if (result.Code != 0)
            throw new WebSrvApiException($"Code={result.Code} Msg={result.Message}", request.Resource,
                JsonSerializer.Serialize(request.Parameters, SerializerOptions), text, result);
        return result;
    }

    /// <summary>
    /// Sends an unencrypted request to the configured web server, signed with the session when
    /// one is signed in; with lockToken the session is held (read lock) while the request runs, so
    /// a refresh cannot change it meanwhile. The answer is returned as it came, whatever its status.
    /// </summary>
    public Task<RestResponse?> ExecuteDefault(WebSrvRequest request, bool lockToken)
        => SendAsync(request, string.Empty, EncryptionType.NoEncryption, true, lockToken)!;

    private async Task<RestResponse> SendAsync(WebSrvRequest request, string domain, EncryptionType encryption, bool sign, bool hold)
    {
        var json = request.Parameters == null ? string.Empty : JsonSerializer.Serialize(request.Parameters, SerializerOptions);
        var rest = new RestRequest(ResolveUrl(domain, request.Resource), request.Method);
        if (request.Parameters != null)
        {
            if (encryption == EncryptionType.NoEncryption)
                rest.AddStringBody(json, ContentType.Json);
            else
                rest.AddParameter(new BodyParameter(_core.HttpEncrypt(request.Resource, json), ContentType.Binary, DataFormat.Binary));
        }

        if (!sign)
            return await _client.ExecuteAsync(rest);
        if (hold)
            return await _core.AuthEntity.ReadAsync(auth => SignedAsync(auth));
        return await SignedAsync(_core.AuthEntity.Value);

        Task<RestResponse> SignedAsync(AuthenticationEntity? auth)
        {
            if (!string.IsNullOrEmpty(auth?.EntityID))
            {
                rest.AddHeader("user-id", auth.EntityID);
                rest.AddHeader("user-token", _core.ComputeDynamicToken(request.Resource, json));
            }

            return _client.ExecuteAsync(rest);
        }
    }

    private string ResolveUrl(string domain, string resource)
    {
        var baseUrl = string.IsNullOrEmpty(domain) ? Config.WebServerUrl
            : domain.Contains("://", StringComparison.Ordinal) ? domain
            : !string.IsNullOrEmpty(Config.CoreServerUrl) ? Config.CoreServerUrl
            : "https://" + domain;
        return baseUrl.TrimEnd('/') + "/" + resource.TrimStart('/');
    }
}
