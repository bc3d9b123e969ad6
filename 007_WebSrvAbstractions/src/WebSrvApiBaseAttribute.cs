using System;

namespace WebSrv.Abstractions
{
    /// <summary>
    /// 请求基类特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Delegate)]
    public class WebSrvApiBaseAttribute : Attribute
    {
        /// <summary>
        /// 解析到一级节点IList
        /// </summary>
        public bool IsList { get;}
        /// <summary>
        /// 构造函数
        /// </summary>
        public WebSrvApiBaseAttribute()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isList"></param>
        public WebSrvApiBaseAttribute(bool isList)
        {
            // The parameterless constructor leaves IsList false, so only an explicit true asks for
            // the first-level node to be parsed as a list.
            IsList = isList;
        }
    }
}
