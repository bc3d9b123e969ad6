using Quariro.Common.Ext;
using SharpCompress.Archives.Zip;

namespace Quariro.Tests.Common;

public class ArchiveExtractionTests
{
    [Fact]
    public void Zip_extracts_inner_paths_and_honours_overwrite()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var zipPath = Path.Combine(root, "a.zip");
        using (var zip = System.IO.Compression.ZipFile.Open(zipPath, System.IO.Compression.ZipArchiveMode.Create))
        {
            using var w = new StreamWriter(zip.CreateEntry("dir/inner.txt").Open());
            w.Write("new");
        }
        var dest = Path.Combine(root, "out");
        Directory.CreateDirectory(Path.Combine(dest, "dir"));
        File.WriteAllText(Path.Combine(dest, "dir", "inner.txt"), "old");

        using (var archive = ZipArchive.Open(zipPath))
        {
            // SharpCompress refuses to replace the file (IOException); either way it stays.
            Record.Exception(() => SevenZipArchiveExtensions.ExtractToDirectory(archive, dest, overwriteFiles: false));
        }
        Assert.Equal("old", File.ReadAllText(Path.Combine(dest, "dir", "inner.txt")));

        using (var archive = ZipArchive.Open(zipPath))
        {
            SevenZipArchiveExtensions.ExtractToDirectory(archive, dest);
        }
        Assert.Equal("new", File.ReadAllText(Path.Combine(dest, "dir", "inner.txt")));
    }

    [Fact]
    public void Blank_destination_is_refused_before_anything_is_written()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var zipPath = Path.Combine(root, "a.zip");
        using (var zip = System.IO.Compression.ZipFile.Open(zipPath, System.IO.Compression.ZipArchiveMode.Create))
        {
            zip.CreateEntry("x.txt");
        }
        using var archive = ZipArchive.Open(zipPath);
        Assert.Throws<ArgumentException>(() => SevenZipArchiveExtensions.ExtractToDirectory(archive, "   "));
        Assert.Equal(new[] { zipPath }, Directory.GetFiles(root));
    }
}
