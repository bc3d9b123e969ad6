/*
 * Immutable launcher release record whose Size, URL and MD5 properties map to the same JSON names
 * under both Newtonsoft.Json and System.Text.Json.
 */
using System;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace WebSrv.Abstractions.Launcher;
public sealed class LauncherVersion
{
    [JsonProperty("Size")]
    [JsonPropertyName("Size")]
    public long SizeBytes { get; init; }

    /// <summary>
    /// VersionString and Version are set independently, so nothing here keeps them consistent.
    /// </summary>
    public string VersionString { get; init; } = "0.0.0.0";

    public Version Version { get; init; } = new Version(0, 0);

    [JsonProperty("URL")]
    [JsonPropertyName("URL")]
    public string DownloadUrl { get; init; } = string.Empty;

    [JsonProperty("MD5")]
    [JsonPropertyName("MD5")]
    public string Md5 { get; init; } = string.Empty;
}
