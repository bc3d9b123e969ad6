using System.Security.Cryptography;

namespace Quariro.Common.Util;

public static class HashHelper
{
    public static byte[] ComputeMd5FromFile(string path)
    {
        using var stream = File.OpenRead(path);
        return MD5.HashData(stream);
    }
}
