namespace Quariro.Common.Util;

public static class FileHelper
{
    /// <summary>
    /// Creates the folder when it is missing. With throwOnError false a failure is swallowed and
    /// false is returned.
    /// </summary>
    public static bool SafeCreateDir(string path, bool throwOnError = false)
    {
        try
        {
            Directory.CreateDirectory(path);
            return true;
        }
        catch when (!throwOnError)
        {
            return false;
        }
    }

    public static bool SafeCreateDirForFile(string path)
    {
        var dir = Path.GetDirectoryName(Path.GetFullPath(path));
        return string.IsNullOrEmpty(dir) || SafeCreateDir(dir);
    }

    public static bool SafeDelete(string path)
    {
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            else if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
            return true;
        }
        catch
        {
            return false;
        }
    }
}
