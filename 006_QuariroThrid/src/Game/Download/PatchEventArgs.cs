namespace Quariro.Thrid.Game.Download;

public sealed class DownloadListChangedEventArgs(IReadOnlyList<DownloadItem> items) : EventArgs
{
    public IReadOnlyList<DownloadItem> Items { get; } = items;
}

public sealed class TaskCompletedEventArgs(bool success, Exception? error, PatchDescriptor descriptor) : EventArgs
{
    public bool Success { get; } = success;
    public Exception? Error { get; } = error;
    public PatchDescriptor Descriptor { get; } = descriptor;
}

public sealed class InstallProgressChangedEventArgs(string message) : EventArgs
{
    public string Message { get; } = message;
}
