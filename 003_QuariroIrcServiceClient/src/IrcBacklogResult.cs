/*
 * Record bundling a read-only list of IRC messages with a long sequence cursor.
 */
using Quariro.Common.Cloud.V2;

namespace Quariro.IrcService.Client;

public sealed record IrcBacklogResult(
    IReadOnlyList<IrcMessage> Messages,
    long SequenceCursor);
