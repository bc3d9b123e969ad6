using Quariro.Common.Ext;
using SharpCompress.Archives.SevenZip;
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

    // A 115-byte 7z (LZMA coder, plain header) holding dir/inner.txt = "new"; 7z takes the
    // ExtractAllEntries reader path.
    private const string SevenZip = "N3q8ryccAAT39P/fDQAAAAAAAABGAAAAAAAAALqogHEANxlLX4ib///3gEAAAQQGAAEJDQAHCwEAASMDAQEFXQAAAQAMAwAICgFFRONrAAAFAREdAGQAaQByAC8AaQBuAG4AZQByAC4AdAB4AHQAAAAAAA==";

    [Fact]
    public void SevenZip_extracts_inner_paths_and_honours_overwrite()
    {
        var root = Directory.CreateTempSubdirectory().FullName;
        var path = Path.Combine(root, "a.7z");
        File.WriteAllBytes(path, Convert.FromBase64String(SevenZip));
        var dest = Path.Combine(root, "out");
        var inner = Path.Combine(dest, "dir", "inner.txt");

        using (var archive = SevenZipArchive.Open(path))
        {
            SevenZipArchiveExtensions.ExtractToDirectory(archive, dest);
        }
        Assert.Equal("new", File.ReadAllText(inner));

        File.WriteAllText(inner, "old");
        using (var archive = SevenZipArchive.Open(path))
        {
            Record.Exception(() => SevenZipArchiveExtensions.ExtractToDirectory(archive, dest, overwriteFiles: false));
        }
        Assert.Equal("old", File.ReadAllText(inner));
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
