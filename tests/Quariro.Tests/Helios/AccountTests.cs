using Quariro.Ankh.Client;
using Quariro.Helios.Client;

namespace Quariro.Tests.Helios;

[Collection("Helios")]
public class AccountTests
{
    [Fact]
    public async Task Register_after_send_code_then_login_and_relogin_from_the_saved_token()
    {
        await using var stub = await HeliosCollection.StartAsync();
        var auth = QuariroClient.Auth;

        // Send-code needs the server's invite code; register needs the code that was sent.
        await Assert.ThrowsAsync<InvalidOperationException>(() => auth.SendRegisterVerifyCodeAsync("alice", "a@mail.test", "wrong"));
        await auth.SendRegisterVerifyCodeAsync("alice", "a@mail.test", HeliosCollection.Invite);
        await Assert.ThrowsAsync<InvalidOperationException>(() => auth.RegisterAsync("alice", "pw", "a@mail.test", "000000x"));
        await auth.RegisterAsync("alice", "pw", "a@mail.test", HeliosCollection.MailedCode(stub, "alice", "a@mail.test"));

        Assert.Null(await auth.LoginAsync("alice", "bad"));
        Assert.False(QuariroClient.IsLogin());

        var login = await auth.LoginAsync("alice", "pw");
        Assert.NotNull(login);
        Assert.True(QuariroClient.IsLogin());
        Assert.Equal("alice", auth.User!.Name);
        Assert.Equal(login.Id, auth.User.Id);
        Assert.Equal("alice", AuthManager.AnkhCache.LastUsername);

        // A new client signs in from the token the login saved, but only as the same user.
        Assert.Null(await new AuthClient().ReloginAccountAsync("bob"));
        var fresh = new AuthClient();
        Assert.NotNull(await fresh.ReloginAccountAsync("alice"));
        Assert.Equal(login.Id, fresh.User!.Id);

        // After logout neither the user nor the token for a relogin is left.
        auth.Logout();
        Assert.False(QuariroClient.IsLogin());
        Assert.Null(await auth.ReloginAccountAsync("alice"));
    }
}
