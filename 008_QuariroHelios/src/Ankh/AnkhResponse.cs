namespace Quariro.Ankh.Response;

/// <summary>The account server's answer: Code 0 is success, otherwise Message says why.</summary>
public sealed class AnkhResponse<T>
{
    public int Code { get; set; }
    public string? Message { get; set; }
    public T? Data { get; set; }
}

/// <summary>A signed-in account and the token that signs it in again.</summary>
public sealed class LoginResponse
{
    public long Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Token { get; set; } = string.Empty;
}

public sealed record AnkhUser(long Id, string Name);
