namespace WebSrv.Abstractions;

/// <summary>The envelope of every answer: Code 0 is success, otherwise Message says why.</summary>
public class ResponseBase
{
    public int Code { get; set; }
    public string? Message { get; set; }
}

public class EntityResponse<T> : ResponseBase
{
    public T? Entity { get; set; }
}

public class EntityListResponse<T> : ResponseBase
{
    public List<T>? Entities { get; set; }
}
