/*
 * Extracts 7z, ZIP and RAR archives from SharpCompress into a directory on disk, using one
 * extension method per archive type. Each method checks its arguments, prepares the destination
 * folder, and then writes every file entry under it. The 7z method reads the archive as a single
 * forward-only stream. The ZIP and RAR methods loop over the archive's entry collection instead.
 * All three pass the same extraction options, so the caller's overwrite flag and the archive's
 * folder layout are handled the same way for every format.
 */
using System;
using SharpCompress.Archives;
using SharpCompress.Archives.Rar;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Readers;

namespace Quariro.Common.Ext
{
    /// <summary>
    /// The three methods are overloads of one name, so the compiler picks one from the static
    /// archive type; a caller holding only IArchive reaches none of them.
    /// </summary>
    public static class SevenZipArchiveExtensions
    {
        /// <summary>
        /// 将7z压缩包解压到指定目录
        /// </summary>
        /// <param name="archive">7z压缩包对象</param>
        /// <param name="destination">目标解压目录</param>
        /// <param name="overwriteFiles">是否覆盖已存在文件</param>
        /// <exception cref="ArgumentNullException">当参数为空时抛出</exception>
        public static void ExtractToDirectory(this SevenZipArchive archive, string destination, bool overwriteFiles = true)
        {
            // Arguments are checked before any folder is created, so bad input leaves the file
            // system untouched.
            if (archive == null)
            {
                throw new ArgumentNullException(nameof(archive));
            }

            // 验证目标目录
            if (string.IsNullOrWhiteSpace(destination))
            {
                throw new ArgumentException("目标目录不能为空", nameof(destination));
            }

            // The destination is prepared before any entry is read, so an archive with no files
            // still leaves the folder in place.
            Util.FileHelper.SafeCreateDir(destination, true);

            // 获取压缩包中的所有条目
            var reader = archive.ExtractAllEntries();

            // 遍历并解压所有文件
            while (reader.MoveToNextEntry())
            {
                // Directory entries are skipped because writing a file with full paths creates its
                // parent folders; only empty folders in the archive are not recreated.
                if (!reader.Entry.IsDirectory)
                {
                    // With ExtractFullPath set, an entry "docs/a.txt" goes to
                    // destination/docs/a.txt rather than destination/a.txt, so same-named files in
                    // different folders stay apart.
                    reader.WriteEntryToDirectory(destination, new ExtractionOptions
                    {
                        Overwrite = overwriteFiles,
                        ExtractFullPath = true,
                    });
                }
            }
        }

        /// <summary>
        /// 将ZIP压缩包解压到指定目录
        /// </summary>
        /// <param name="archive">ZIP压缩包对象</param>
        /// <param name="destination">目标解压目录</param>
        /// <param name="overwriteFiles">是否覆盖已存在文件</param>
        /// <exception cref="ArgumentNullException">当参数为空时抛出</exception>
        public static void ExtractToDirectory(this ZipArchive archive, string destination, bool overwriteFiles = true)
        {
            if (archive == null)
            {
                throw new ArgumentNullException(nameof(archive));
            }

            // 验证目标目录
            if (string.IsNullOrWhiteSpace(destination))
            {
                throw new ArgumentException("目标目录不能为空", nameof(destination));
            }

            Util.FileHelper.SafeCreateDir(destination, true);

            // 遍历并解压所有文件 (ExtractAllEntries only reads solid or 7z archives, so the
            // entries are written one by one here)
            foreach (var entry in archive.Entries)
            {
                // Folders come from file paths here too, as in the 7z method.
                if (!entry.IsDirectory)
                {
                    entry.WriteToDirectory(destination, new ExtractionOptions
                    {
                        Overwrite = overwriteFiles,
                        ExtractFullPath = true,
                    });
                }
            }
        }

        /// <summary>
        /// 将Rar压缩包解压到指定目录
        /// </summary>
        /// <param name="archive">Rar压缩包对象</param>
        /// <param name="destination">目标解压目录</param>
        /// <param name="overwriteFiles">是否覆盖已存在文件</param>
        /// <exception cref="ArgumentNullException">当参数为空时抛出</exception>
        public static void ExtractToDirectory(this RarArchive archive, string destination, bool overwriteFiles = true)
        {
            if (archive == null)
            {
                throw new ArgumentNullException(nameof(archive));
            }

            // 验证目标目录
            if (string.IsNullOrWhiteSpace(destination))
            {
                throw new ArgumentException("目标目录不能为空", nameof(destination));
            }

            Util.FileHelper.SafeCreateDir(destination, true);

            // 遍历并解压所有文件 (ExtractAllEntries only reads solid or 7z archives, so the
            // entries are written one by one here)
            foreach (var entry in archive.Entries)
            {
                // Each entry is written from the archive's entry list with the same options as the
                // ZIP method.
                if (!entry.IsDirectory)
                {
                    entry.WriteToDirectory(destination, new ExtractionOptions
                    {
                        Overwrite = overwriteFiles,
                        ExtractFullPath = true,
                    });
                }
            }
        }
    }
}
