/*
 * Signs a subject and the current Unix-seconds time with HMAC-SHA256 keyed by the UTF-8 bytes of
 * the secret. It returns that signature as unpadded URL-safe Base64 together with the issue time
 * it signed.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Quariro.IrcService.Client.Internal;

internal static class IrcTokenUtility
{
    public static (string Token, long IssuedAt) IssueToken(string secret, string subject, TimeProvider timeProvider)
    {
        if (string.IsNullOrWhiteSpace(secret))
        {
            throw new ArgumentException("TokenSecret 不能为空", nameof(secret));
        }

        var now = timeProvider.GetUtcNow();
        var issuedAt = now.ToUnixTimeSeconds();

        var safeSubject = string.IsNullOrWhiteSpace(subject) ? "anonymous" : subject;
        var payload = $"{safeSubject}:{issuedAt}";

        var payloadBytes = Encoding.UTF8.GetBytes(payload);
        using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret));
        var signatureBytes = hmac.ComputeHash(payloadBytes);

        // A 32-byte hash encodes to 44 Base64 characters ending in one '=', so the token is 43
        // characters long.
        var token = Convert.ToBase64String(signatureBytes)
            .TrimEnd('=')
            .Replace('+', '-')
            .Replace('/', '_');

        return (token, issuedAt);
    }
}
