/*
 * Pairs a character name with a one-letter uppercase initial, so a list can show the name beside a
 * letter badge.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Navigation;

namespace Quariro.NEL.Views.Servers;

public class RoleDisplayItem
{
    public string Name { get; }
    public string Initial { get; } // 头像首字母
    
    public RoleDisplayItem(string name)
    {
        Name = name;
        // Null and empty names both give "?"; otherwise only the first UTF-16 character is used,
        // so "alex" gives "A".
        Initial = string.IsNullOrEmpty(name) ? "?" : name.Substring(0, 1).ToUpper();
    }
    /// <summary>
    /// Returning Name lets controls that print items directly show the plain name.
    /// </summary>
    public override string ToString() => Name;
}
