namespace Quariro.Common.Concurrent;

/// <summary>
/// A value behind an async reader-writer lock: many readers at once, or one writer. Readers see
/// the value as a writer left it; a writer replaces it while no reader holds it.
/// </summary>
public sealed class RWAsyncLocker<T>(T value)
{
    private readonly SemaphoreSlim _write = new(1, 1);
    private readonly SemaphoreSlim _readGate = new(1, 1);
    private readonly object _count = new();
    private int _readers;

    /// <summary>The current value (default until first set), read without taking the lock.</summary>
    public T Value { get; private set; } = value;

    public async Task<TResult> ReadAsync<TResult>(Func<T, Task<TResult>> read, CancellationToken ct = default)
    {
        await _readGate.WaitAsync(ct).ConfigureAwait(false);
        try
        {
            bool first;
            lock (_count) first = ++_readers == 1;
            if (first)
            {
                try { await _write.WaitAsync(ct).ConfigureAwait(false); }
                catch { lock (_count) _readers--; throw; }
            }
        }
        finally
        {
            _readGate.Release();
        }

        try
        {
            return await read(Value).ConfigureAwait(false);
        }
        finally
        {
            lock (_count)
            {
                if (--_readers == 0) _write.Release();
            }
        }
    }

    /// <summary>Replaces the value with what <paramref name="write"/> returns, alone.</summary>
    public async Task<T> WriteAsync(Func<T, Task<T>> write, CancellationToken ct = default)
    {
        await _write.WaitAsync(ct).ConfigureAwait(false);
        try
        {
            Value = await write(Value).ConfigureAwait(false);
            return Value;
        }
        finally
        {
            _write.Release();
        }
    }

    public Task<T> SetAsync(T value, CancellationToken ct = default) => WriteAsync(_ => Task.FromResult(value), ct);
}
