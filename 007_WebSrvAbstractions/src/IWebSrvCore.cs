/*
 * Contract for the request core: a per-request token built from resource and body, body encryption
 * and decryption, login response parsing, and the shared AuthenticationEntity held behind an async
 * reader-writer lock.
 */
using Quariro.Common.Concurrent;
using WebSrv.Entities;

namespace WebSrv.Abstractions;

public interface IWebSrvCore
{
    string ComputeDynamicToken(string resource, string body);
    byte[] HttpEncrypt(string resource, string plainJson);
    string HttpDecrypt(byte[] cipher);
    string ParseLoginResponse(byte[] raw);
    void Logout();
    RWAsyncLocker<AuthenticationEntity> AuthEntity { get;}
    
    WebApiService WebSrv{get; }

}
