namespace Quariro.Common.Ext;

public static class ByteArrayExtensions
{
    public static string ToHex(this byte[] bytes, bool lower = false)
        => lower ? Convert.ToHexStringLower(bytes) : Convert.ToHexString(bytes);
}
