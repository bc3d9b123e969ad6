using System.Diagnostics;
using Quariro.Thrid.Game.Download;
using Quariro.Thrid.State;

namespace Quariro.Tests.Thrid;

public class LaunchStateServiceTests
{
    private static LaunchStateService NewState() => new(Guid.NewGuid().ToString(), "acc", "g1");

    private static Process StartIdle() => Process.Start(Path.Combine(AppContext.BaseDirectory, OperatingSystem.IsWindows() ? "java.exe" : "java"))!;

    [Fact]
    public void SetClientProcess_accepts_only_a_loopback_endpoint_of_that_process()
    {
        var state = NewState();
        var self = Process.GetCurrentProcess();

        Assert.Throws<ArgumentException>(() => state.SetClientProcess("r", self, new NativeTransportEndpointInfo("10.0.0.5", 9000, self.Id)));
        Assert.Throws<ArgumentException>(() => state.SetClientProcess("r", self, new NativeTransportEndpointInfo("127.0.0.1", 9000, self.Id + 1)));
        Assert.Null(state.GetGameProcess("r"));

        state.SetClientProcess("r", self, new NativeTransportEndpointInfo("127.000.000.001", 9000, self.Id));
        Assert.Equal("127.0.0.1", state.NativeTransportEndpoints["r"].Host);
        // A process set again without an endpoint drops the old one.
        state.SetClientProcess("r", self);
        Assert.Empty(state.NativeTransportEndpoints);
    }

    [Fact]
    public async Task Remove_and_stop_touch_only_the_expected_process()
    {
        var state = NewState();
        using var game = StartIdle();
        using var other = StartIdle();
        try
        {
            state.SetClientProcess("r", game, new NativeTransportEndpointInfo("127.0.0.1", 9000, game.Id));

            Assert.False(state.RemoveClientProcess("r", other));
            Assert.False(state.RemoveClientProcess("r", other.Id));
            Assert.False(state.StopGameProcess("r", other));
            Assert.False(state.StopGameProcess("r", other.Id));
            Assert.False(other.HasExited);
            Assert.Same(game, state.GetGameProcess("r"));

            Assert.True(state.StopGameProcess("r", game.Id));
            await game.WaitForExitAsync();
            // Stopping leaves the entry; removing it takes the endpoint of that process too.
            Assert.Same(game, state.GetGameProcess("r"));
            Assert.True(state.RemoveClientProcess("r", game));
            Assert.Null(state.GetGameProcess("r"));
            Assert.Empty(state.NativeTransportEndpoints);
        }
        finally
        {
            other.Kill();
        }
    }

    [Fact]
    public void Subscribe_twice_does_not_double_events_and_Unsubscribe_detaches()
    {
        var state = NewState();
        var downloader = new FakeDownloader();
        var added = 0;
        state.TasksChanged += (_, e) => added += e.NewItems?.Count ?? 0;

        state.Subscribe(downloader);
        state.Subscribe(downloader);
        downloader.Raise("p1");
        Assert.Equal(1, added);

        state.Unsubscribe(downloader);
        downloader.Raise("p2");
        Assert.Equal("p1", Assert.Single(state.Tasks).Name);
    }

    private sealed class FakeDownloader : IPatchDownloader
    {
        public event EventHandler<DownloadListChangedEventArgs>? DownloadListChanged;
        public event EventHandler<TaskCompletedEventArgs>? Completed { add { } remove { } }

        public Task DownloadAsync(PatchDescriptor descriptor) => Task.CompletedTask;

        public void Raise(string patchId) => DownloadListChanged?.Invoke(this,
            new DownloadListChangedEventArgs([new DownloadItem { PatchId = patchId, LocalPath = "f", Url = "u" }]));
    }
}
