#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Quariro.Common.Cloud.V2 {

  /// <summary>
  /// Numbers are protobuf wire values, so changing them breaks existing messages; Unknown stays 0
  /// because unset fields read as zero.
  /// </summary>
  public enum IrcChannelType {
    /// <summary>
    /// default
    /// </summary>
    [pbr::OriginalName("IrcChannelType_Unknown")] Unknown = 0,
    [pbr::OriginalName("IrcChannelType_Global")] Global = 1,
    /// <summary>
    /// game -> game
    /// </summary>
    [pbr::OriginalName("IrcChannelType_Game")] Game = 2,
    /// <summary>
    /// server -> game, game -> game
    /// </summary>
    [pbr::OriginalName("IrcChannelType_Private")] Private = 3,
  }

}

#endregion Designer generated code
