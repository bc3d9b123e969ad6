/*
 * Two login modes with explicit values 163 and 4399, so a cast yields those numbers rather than 0
 * and 1.
 */
namespace WebSrv.Abstractions;

public enum LoginMode
{
    NE = 163,
    FTNN = 4399,
}
