/*
 * Bundles a server with role, user and entity identifiers; all four must be set at creation and
 * cannot change afterwards.
 */
namespace Quariro.NEL.Views.Servers;

public sealed class ServerPluginPageContext
{
    public required ServerItem Server { get; init; }
    public required string RoleName { get; init; }
    public required string UserId { get; init; }
    public required string EntityId { get; init; }
}
