using System;
using System.Text.Json;

namespace WebSrv.Abstractions
{
    /// <summary>
    /// Exception occured in WebSrv.Abstractions .
    /// </summary>
    public class WebSrvApiException : Exception
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message"></param>
        /// <param name="resource"></param>
        /// <param name="requestParams"></param>
        /// <param name="content"></param>
        /// <param name="response"></param>
        public WebSrvApiException(string message, string resource, string requestParams = "", string content = null, ResponseBase response = null) : base(message)
        {
            // Content stays null unless a caller passes a response body, while RequestParamas
            // defaults to an empty string rather than null.
            Resource = resource;
            RequestParamas = requestParams;
            Content = content;
            Response = response;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="inner"></param>
        /// <param name="message"></param>
        /// <param name="resource"></param>
        /// <param name="requestParams"></param>
        /// <param name="content"></param>
        /// <param name="response"></param>
        public WebSrvApiException(Exception inner, string message, string resource, string requestParams = "", string content = null, ResponseBase response = null) : base(message, inner)
        {
            // Same field setup as the constructor without an inner exception. The inner exception
            // goes to the base class, so the original stack is kept in InnerException.
            Resource = resource;
            RequestParamas = requestParams;
            Content = content;
            Response = response;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="response"></param>
        public WebSrvApiException(string message, Request.WebSrvRequest request, ResponseBase response = null) : this(message, request.Resource, JsonSerializer.Serialize(request.Parameters), null, response)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="inner"></param>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="response"></param>
        public WebSrvApiException(Exception inner, string message, Request.WebSrvRequest request, ResponseBase response = null) : this(inner, message, request.Resource, JsonSerializer.Serialize(request.Parameters), null, response)
        {
        }

        /// <summary>
        /// 外部调用Api路径
        /// </summary>
        public string Resource { get; }
        /// <summary>
        /// 响应体
        /// </summary>
        public string Content { get; }
        /// <summary>
        /// 请求参数
        /// </summary>
        public string RequestParamas { get; }
        /// <summary>
        /// 响应详情,包含下载之前响应头
        /// </summary>
        public ResponseBase Response { get; }
    }
}
