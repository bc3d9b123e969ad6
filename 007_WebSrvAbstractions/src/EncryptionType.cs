namespace WebSrv.Abstractions;

public enum EncryptionType
{
    /// <summary>
    /// no encryption
    /// </summary>
    NoEncryption = 0,
    
    /// <summary>
    /// Members count on from zero, so NormalEncryption is 1 and LoginEncryption is 2.
    /// </summary>
    NormalEncryption,
    
    LoginEncryption,
}
