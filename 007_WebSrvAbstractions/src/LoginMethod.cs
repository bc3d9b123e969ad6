/*
 * Lists the five supported ways to log in.
 */
namespace WebSrv.Abstractions;

public enum LoginMethod
{
    NeAccountPassword,
    NePhoneVerifyCode,
    Sauth,
    FtAccountPassword,
    NewFtAccountPassword
}
