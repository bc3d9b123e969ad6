using Quariro.Common.Config;
using Quariro.Thrid.State;

namespace Quariro.Tests.Thrid;

public class LaunchCacheTests
{
    [Fact]
    public void Fixed_route_needs_a_valid_endpoint_otherwise_Auto()
    {
        Assert.Equal(ApiDomainEndpointRouteMode.Fixed, LaunchGlobalCache.ResolveEffectiveApiDomainEndpointMode(ApiDomainEndpointRouteMode.Fixed, "api.example.test:8443"));
        Assert.True(LaunchGlobalCache.TryResolveFixedApiDomainEndpoint(ApiDomainEndpointRouteMode.Fixed, "api.example.test:8443", out var normalized));
        Assert.Equal("https://api.example.test:8443", normalized);

        foreach (var (mode, endpoint) in new[]
                 {
                     (ApiDomainEndpointRouteMode.Fixed, ""),
                     (ApiDomainEndpointRouteMode.Fixed, "http://api.example.test/path"),
                     (ApiDomainEndpointRouteMode.Auto, "api.example.test"),
                     ((ApiDomainEndpointRouteMode)7, "api.example.test"),
                 })
        {
            Assert.Equal(ApiDomainEndpointRouteMode.Auto, LaunchGlobalCache.ResolveEffectiveApiDomainEndpointMode(mode, endpoint));
            Assert.False(LaunchGlobalCache.TryResolveFixedApiDomainEndpoint(mode, endpoint, out normalized));
            Assert.Equal("", normalized);
        }
    }

    [Fact]
    public void Older_per_game_store_is_copied_once_to_the_first_game_account_only()
    {
        var userId = Guid.NewGuid().ToString();
        var legacy = ConfigManager.ForName(userId, "LaunchCache-g1");
        legacy.Set("RentalPassword", "old-pw");
        legacy.Set("LaunchCfg", new LaunchConfig { Mode = LaunchMode.ClientOnly, MemoryMB = 3072 });

        var first = new LaunchCache(userId, "acc1", "g1");
        Assert.Equal("old-pw", first.RentalPassword);
        Assert.Equal((LaunchMode.ClientOnly, 3072), (first.LaunchCfg.Mode, first.LaunchCfg.MemoryMB));

        var second = new LaunchCache(userId, "acc2", "g1");
        Assert.Equal("", second.RentalPassword);
        Assert.Equal(2048, second.LaunchCfg.MemoryMB);
        // Changing the unstored default of one game account leaves the others' defaults alone.
        second.LaunchCfg.MemoryMB = 1024;
        Assert.Equal(2048, new LaunchCache(userId, "acc3", "g1").LaunchCfg.MemoryMB);

        legacy.Set("RentalPassword", "changed");
        first.RentalPassword = "mine";
        Assert.Equal("mine", new LaunchCache(userId, "acc1", "g1").RentalPassword);
    }
}
