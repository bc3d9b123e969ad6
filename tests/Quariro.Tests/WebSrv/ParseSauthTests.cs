using WebSrv.Abstractions;

namespace Quariro.Tests.WebSrv;

public class ParseSauthTests
{
    private static readonly ILoginService Login = SauthLoginService.Default;

    [Theory]
    [InlineData("""{"sdkuid":"u1","sessionid":"s1"}""")]
    [InlineData("""{"remark":"a","sauth_json":"{\"sdkuid\":\"u1\",\"sessionid\":\"s1\"}"}""")]
    // Not strict JSON (the inner object is unescaped): the regex fallback rebuilds it.
    [InlineData("""{"sauth_json":"{"sdkuid":"u1","sessionid":"s1"}"}""")]
    public void Reads_plain_wrapped_and_loose_sauth(string text)
    {
        var sauth = Login.ParseSauth(text);
        Assert.Equal("u1", sauth.SdkUid);
        Assert.Equal("s1", sauth.SessionId);
    }

    [Theory]
    [InlineData("garbage")]
    [InlineData("""{"sauth_json":broken""")]
    public void Unreadable_text_gives_null(string text) => Assert.Null(Login.ParseSauth(text));
}
