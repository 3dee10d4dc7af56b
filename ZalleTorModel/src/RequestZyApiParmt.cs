/*
 * Gateway settings with the address and key pair as public fields, and a token with its
 * timestamps. The authentication status starts as "N".
 */
using System;

namespace ZalleTorModel
{
    public class RequestZyApiParmt
    {
        public string WebUrl = "https://open.gateway.newtimeai.com";
        public string AppKey = "*******";
        public string AppSecret = "******";
        public string Token { get; set; } = "";
        public DateTime TokenTime { get; set; }
        public DateTime ResultTime { get; set; }
        public string AuthenticationStatus { get; set; } = "N";
    }
}
