using System.ComponentModel;

namespace Quariro.Game.Proxy.Constant;

/// <summary>
/// The game's (Java Edition) protocol numbers. Default is no version in particular.
/// </summary>
public enum ProtocolVersion
{
    [Description("默认")]
    Default = 0,
    [Description("1.8.x")]
    v1_8 = 47,
    [Description("1.12.2")]
    v1_12_2 = 340,
    [Description("1.16.4/1.16.5")]
    v1_16_4 = 754,
    [Description("1.18/1.18.1")]
    v1_18 = 757,
    [Description("1.20/1.20.1")]
    v1_20 = 763,
    [Description("1.20.2")]
    v1_20_2 = 764,
    [Description("1.20.3/1.20.4")]
    v1_20_3 = 765,
    [Description("1.21/1.21.1")]
    v1_21 = 767
}
