/*
 * Mutable record of one mod file: its current path and name, its enabled state, and archive
 * metadata, which stays null when absent.
 */
namespace Quariro.NEL.Views.Servers;

public class ModInfo
{
    public string FilePath { get; set; } = "";
    public string FileName { get; set; } = "";
    public string DisplayName { get; set; } = "";
    public bool Enabled { get; set; } = true;
    public string? Loader { get; set; }
    public string? Version { get; set; }
    public string? Description { get; set; }
}
