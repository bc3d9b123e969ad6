using RestSharp;
using System;

namespace WebSrv.Abstractions
{
    /// <summary>
    /// WebApi特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class WebSrvApiAttribute : Attribute
    {
        /// <summary>
        /// 构造
        /// </summary>
        public WebSrvApiAttribute()
        {

        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="res"></param>
        /// <param name="method"></param>
        /// <param name="encryptionType"></param>
        /// <param name="auth"></param>
        /// <param name="domain"></param>
        public WebSrvApiAttribute(string res,Method method = Method.Post,EncryptionType encryptionType = EncryptionType.NoEncryption,bool auth = true, string domain="")
        {
            // An empty host is stored as given, so an empty value is passed on to whatever reads
            // Host. Method defaults to Post and LockToken to true, so a bare resource gets locked,
            // unencrypted POST behaviour.
            ApiRes = res;
            Method = method;
            EncryptionType = encryptionType;
            LockToken = auth;
            Host = domain;
        }

        /// <summary>
        /// 请求地址
        /// </summary>
        public string ApiRes { get; }
        /// <summary>
        /// 请求方法
        /// </summary>
        public Method Method { get; }
        /// <summary>
        /// 请求参数加密方式
        /// </summary>
        public EncryptionType EncryptionType { get; }
        /// <summary>
        /// 请求地址
        /// </summary>
        public string Host {get; }
        /// <summary>
        /// 请求时加锁,每一次请求都需要经过Token加密并发送请求,防止ACL限制策略,在错误请求的时候需要设置为false
        /// </summary>
        public bool LockToken { get; }
    }
}
