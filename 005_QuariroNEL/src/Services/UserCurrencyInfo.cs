/*
 * Holds a user's currency amounts and timestamps as init-only values beside the server entity;
 * nothing here copies fields out of Raw, so the creator must set both.
 */
using WebSrv.Entities;

namespace Quariro.NEL.Services;

/// <summary>
/// 用户货币信息包装类
/// </summary>
public sealed class UserCurrencyInfo
{
    /// <summary> 钻石 </summary>
    public uint Diamonds { get; init; }
    /// <summary> 绿宝石 </summary>
    public uint Emeralds { get; init; }
    /// <summary> 付费钻石 </summary>
    public uint PaidDiamonds { get; init; }
    /// <summary> 免费钻石 </summary>
    public uint FreeDiamonds { get; init; }
    /// <summary>
    /// Like the other amounts, Credits stays 0 when an initializer omits it; only Raw is required.
    /// </summary>
    public uint Credits { get; init; }
    /// <summary> 上次货币 </summary>
    public uint LastCash { get; init; }
    /// <summary> 当前货币 </summary>
    public uint CurrentCash { get; init; }
    /// <summary> 货币时间戳 </summary>
    public uint CurrencyTime { get; init; }
    /// <summary> 上次货币时间戳 </summary>
    public uint LastCashTime { get; init; }
    /// <summary> 当前货币时间戳 </summary>
    public uint CurrentCashTime { get; init; }
    /// <summary> 原始实体 </summary>
    public required UserCurrencyEntity Raw { get; init; }
}
