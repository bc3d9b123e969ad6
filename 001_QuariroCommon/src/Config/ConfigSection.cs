using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Quariro.Common.Config;

/// <summary>
/// Base of the saved settings classes: each property reads and writes one key of the store of
/// (user id, name), name defaulting to the class name. A section and ConfigManager.ForName of the
/// same (user id, name) share one live store.
/// </summary>
public abstract class ConfigSection
{
    protected ConfigSection(string userId) : this(userId, null)
    {
    }

    protected ConfigSection(string userId, string? name)
    {
        Manager = ConfigManager.ForName(userId, string.IsNullOrEmpty(name) ? GetType().Name : name);
    }

    protected ConfigManager Manager { get; }

    /// <summary>
    /// Reads the string kept under the calling property's name. The key is typed object so that
    /// <c>set => Prop(value)</c> binds to the setter below (string to string beats string to object)
    /// and not to this getter with value as the key.
    /// </summary>
    protected string? Prop([CallerMemberName] object key = null!) => Manager.Get<string?>((string)key);

    protected void Prop(string? value, [CallerMemberName] string key = "") => Manager.Set(key, value);

    /// <summary>Reads the key named by the property in <paramref name="property"/>.</summary>
    protected T Prop<T>(Expression<Func<T>> property, T defaultValue = default!)
        => Manager.Get(NameOf(property), defaultValue);

    protected void Prop<T>(T value, Expression<Func<T>> property) => Manager.Set(NameOf(property), value);

    private static string NameOf(LambdaExpression property) => ((MemberExpression)property.Body).Member.Name;
}
