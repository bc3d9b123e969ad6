/*
 * Stand-in for the TinyPinyin NuGet package (not served here). It holds only the two members the
 * server search calls and has no pinyin dictionary (one would outgrow its two callers): every
 * character, Chinese or not, stands for itself, so the text comes back as it is, its characters
 * joined by the separator.
 */
namespace TinyPinyin;

public static class PinyinHelper
{
    public static string GetPinyin(string text, string separator) => string.Join(separator, text.ToCharArray());

    public static string GetPinyinInitials(string text, string separator) => string.Join(separator, text.ToCharArray());
}
