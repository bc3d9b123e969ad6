using System.Security.Cryptography;
using System.Text;

namespace WebSrv.Abstractions;

/// <summary>
/// The signing and encryption of the web API. The platform's own algorithms are not known here, so
/// these are plain standard ones, applied alike by WebSrvCore and the web API stand-in:
/// dynamic token = HMAC-SHA256(session token, resource + body) as lower hex; encrypted bodies =
/// 16-byte IV + AES-256-CBC (PKCS7) with key SHA-256(secret); a login-encrypted body starts with
/// the 4-byte big-endian aid of the login-otp answer whose OtpToken is its secret.
/// </summary>
public static class WebSrvCrypto
{
    public static string Sign(string secret, string resource, string body)
        => Convert.ToHexStringLower(HMACSHA256.HashData(Encoding.UTF8.GetBytes(secret), Encoding.UTF8.GetBytes(resource + body)));

    public static byte[] Encrypt(string secret, string plain)
    {
        using var aes = Aes.Create();
        aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(secret));
        aes.GenerateIV();
        return [.. aes.IV, .. aes.EncryptCbc(Encoding.UTF8.GetBytes(plain), aes.IV)];
    }

    public static string Decrypt(string secret, byte[] cipher)
    {
        using var aes = Aes.Create();
        aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(secret));
        return Encoding.UTF8.GetString(aes.DecryptCbc(cipher.AsSpan(16), cipher.AsSpan(0, 16)));
    }

    public static byte[] EncryptLogin(int aid, string otpToken, string plain)
    {
        var aidBytes = new byte[4];
        System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(aidBytes, aid);
        return [.. aidBytes, .. Encrypt(otpToken, plain)];
    }

    public static int ReadLoginAid(byte[] cipher) => System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(cipher);

    public static string DecryptLogin(string otpToken, byte[] cipher) => Decrypt(otpToken, cipher[4..]);
}
