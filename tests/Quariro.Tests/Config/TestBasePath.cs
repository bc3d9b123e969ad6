using System.Runtime.CompilerServices;
using Quariro.Common.Util;

namespace Quariro.Tests.Config;

/// <summary>
/// Every test keeps its saved settings and game folders under one temporary base folder, set once
/// before any test runs (tests use their own user ids and names, so they do not collide).
/// </summary>
internal static class TestBasePath
{
    [ModuleInitializer]
    internal static void Init() => EnvironmentHelper.BasePath = Directory.CreateTempSubdirectory("quariro-tests-").FullName;
}
