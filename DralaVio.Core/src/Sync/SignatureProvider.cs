/*
 * Builds a signed request header in two HMAC stages. It uses the logged-in user's password hash as
 * the key over the access token, the lower-cased user name and a UTC timestamp. That result
 * becomes the key for a second HMAC over the lower-cased method and path. The Base64 signature is
 * returned with the access token and timestamp, so User.LoggedInUser must be set before Generate
 * is called.
 */
using System;
using System.Net;

using Xamarin.Forms;

using static DralaVio.Access.Net.RestService;
using DralaVio.Core.Dependency;

namespace DralaVio.Core.Sync
{
    internal class SignatureProvider : ISignatureProvider
    {
        private const string AUTH_KEY = "";

        public RequestSignature Generate(string url, string method, NetworkCredential credentials)
        {
            var serviceUtil = DependencyService.Get<IServiceUtility>();

            // The timestamp is UTC, precise to the second, with no separators other than T.
            var requestTimestamp = DateTime.UtcNow.ToString("yyyyMMddTHHmmss");
            var endpoint = new Uri(url);

            var userTimestampString = string.Format("{0}|{1}|{2}", User.LoggedInUser.AccessToken,
                                                                   credentials.UserName.ToLowerInvariant(),
                                                                   requestTimestamp);

            // The first stage ties the key to this user and this second, so the signature changes
            // every second.
            var userKey = serviceUtil.HMAC(User.LoggedInUser.PasswordHash, userTimestampString);

            // AbsolutePath drops the host and query, so a GET to /Api/Jobs?x=1 signs
            // "get|/api/jobs".
            var methodPathString = string.Format("{0}|{1}", method.ToLowerInvariant(),
                                                            endpoint.AbsolutePath.ToLowerInvariant());

            var signature = serviceUtil.HMAC(userKey, methodPathString);

            return new RequestSignature
            { 
                Signature = Convert.ToBase64String(signature),
                Key = User.LoggedInUser.AccessToken,
                Timestamp = requestTimestamp
            };
        }
    }
}
