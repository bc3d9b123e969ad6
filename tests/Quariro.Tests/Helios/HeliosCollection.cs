using Microsoft.Extensions.DependencyInjection;
using Quariro.Helios;
using Quariro.Helios.Client;
using Quariro.Stubs;

namespace Quariro.Tests.Helios;

/// <summary>QuariroClient, AuthManager and HeliosSettings are static: these tests run one at a time.</summary>
[CollectionDefinition("Helios", DisableParallelization = true)]
public sealed class HeliosCollection
{
    internal const string Invite = "inv-1";

    internal static async Task<StubServer> StartAsync()
    {
        var stub = await StubServer.StartAsync("--Account:InviteCode=" + Invite, "--Irc:TokenSecret=s1");
        HeliosSettings.Current = new HeliosSettings
        {
            AccountServerUrl = stub.HttpUrl,
            IrcEndpoint = stub.GrpcUrl,
            IrcTokenSecret = "s1",
            ServerConfig = { WebServerUrl = stub.HttpUrl, CoreServerUrl = stub.HttpUrl },
        };
        return stub;
    }

    /// <summary>The code the stand-in "mailed" for (username, email).</summary>
    internal static string MailedCode(StubServer stub, string username, string email)
        => stub.App.Services.GetRequiredService<StubServer.AccountState>().Codes[$"{username}|{email}"];

    internal static async Task RegisterAsync(StubServer stub, string username, string password)
    {
        await QuariroClient.Auth.SendRegisterVerifyCodeAsync(username, username + "@mail.test", Invite);
        await QuariroClient.Auth.RegisterAsync(username, password, username + "@mail.test", MailedCode(stub, username, username + "@mail.test"));
    }
}
