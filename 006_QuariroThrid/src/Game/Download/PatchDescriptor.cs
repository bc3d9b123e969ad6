namespace Quariro.Thrid.Game.Download;

/// <summary>
/// A patch to download and install: its id and the files it is made of.
/// </summary>
public sealed record PatchDescriptor(string Id, IReadOnlyList<FileMeta> Files);

/// <summary>
/// One file of a patch: where it comes from, where it is cached, and its MD5 (hex) when known.
/// </summary>
public sealed record FileMeta(string Url, string CachePath, string? Md5);
