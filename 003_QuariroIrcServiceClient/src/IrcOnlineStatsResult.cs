/*
 * Readonly value-type record holding two integer counts, TotalOnline and ServerOnline, compared by
 * value.
 */
namespace Quariro.IrcService.Client;

public readonly record struct IrcOnlineStatsResult(int TotalOnline, int ServerOnline);
