/*
 * Sends HTTP requests through HttpWebRequest and converts JSON bodies to and from objects with
 * DataContractJsonSerializer. Each request method clears the shared mResponse buffer and builds
 * its request in GenerateRequest, which attaches a Basic or signed Authorization header according
 * to the credentials and MarkRequestForSigning. Most methods then store the returned body in
 * mResponse and the status in StatusCode. Results are read afterwards through ResponseToObject,
 * ResponseToString or GetErrorResponse, so they always reflect the most recent call on the
 * instance. Unaccepted statuses and network failures surface as RestServiceException, with any
 * server error body parsed into BasicError.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Globalization;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;

namespace DralaVio.Access.Net
{
    /// <summary>
    /// Generic rest service class that will perform an HTTP request to the specified web url
    /// and return the requested object (as deserialized by DataContractJsonSerializer). Requires HttpWebRequest support.
    /// If issues arise when making an http call to the network then an exception is thrown
    /// containing the error. The exception is also thrown if the web service call fails.  
    /// </summary>
    public class RestService
    {
        /// <summary>
        /// Supplies the signature for requests marked for signing; it is called once per request
        /// with that request's url, method and the stored credentials.
        /// </summary>
        public interface ISignatureProvider 
        {
            RequestSignature Generate(string url, string method, NetworkCredential credentials);
        }


        /// <summary>
        /// Values returned by a signature provider; GetRequestSignatureAuthorisation copies all
        /// three into the Authorization header.
        /// </summary>
        public class RequestSignature
        {
            public string Signature { get; set; }
            public string Timestamp { get; set; }
            public string Key { get; set; }
        }


        /// <summary>
        /// Buffer size in bytes for file download and upload copies; a 5000-byte body moves as
        /// 2048, 2048 and then 904 bytes.
        /// </summary>
        private const int CHUNK_SIZE = 2048;

        /// <summary>
        /// Scheme token that opens the signed Authorization header.
        /// </summary>
        private const string AUTH_SCHEME = "LSAPIMOBILE";


        /// <summary>
        /// Only Get consults this: when true, a 404 response yields default(T) instead of an
        /// exception.
        /// </summary>
        public bool SuppressNotFoundError { get; set; }
        public string Accept { get; set; }
        public string ContentType { get; set; }
        /// <summary>
        /// Set only through SetCredentials or MarkRequestForSigning; while it is null, requests go
        /// out with no Authorization header.
        /// </summary>
        public NetworkCredential Credentials { get; private set; }


        /// <summary>
        /// Holds the last status this instance saw. It is not reset when a new call starts, so
        /// after a failure with no server response it still holds the previous call's value.
        /// </summary>
        public HttpStatusCode StatusCode { get; private set; }


        /// <summary>
        /// Body of the most recent response, shared by every request method and read by
        /// ResponseToString, ResponseToObject, GetErrorResponse and ResponseToObjectList. Each call
        /// clears it first, and overlapping calls on one instance write to this same field.
        /// </summary>
        private string mResponse;
        /// <summary>
        /// Set together with mSignatureProvider by MarkRequestForSigning; GenerateRequest needs
        /// both before it will sign.
        /// </summary>
        private bool mSignRequest;
        private ISignatureProvider mSignatureProvider;


        /// <summary>
        /// The defaults ask for and send JSON, and make Get treat a 404 as an empty result.
        /// </summary>
        public RestService()
        {
            this.Accept = "application/json; charset=utf-8";
            this.ContentType = "application/json";

            this.SuppressNotFoundError = true;
        }


        public RestService(string username, string password) : this()
        {
            this.SetCredentials(username, password);
        }


        /// <summary>
        /// Returns the raw body of the last call. It is null when that call read no body, such as a
        /// successful GetFile, any PutFile, or a failure with no server response.
        /// </summary>
        public string ResponseToString()
        {
            return mResponse;
        }


        /// <summary>
        /// Deserialises the stored body as T, expecting dates in the yyyy-MM-ddTHH:mm:ss format
        /// with invariant culture. A null, empty or whitespace body, as after a 204, returns
        /// default(T), while malformed JSON throws from ReadObject.
        /// </summary>
        public T ResponseToObject<T>()
        {
            T retVal = default(T);

            if (!String.IsNullOrWhiteSpace(mResponse))
            {
                var settings = new DataContractJsonSerializerSettings
                {
                    DateTimeFormat = new DateTimeFormat("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
                };
                var serializer = new DataContractJsonSerializer(typeof(T), settings);

                using (var stream
                    = new MemoryStream(Encoding.UTF8.GetBytes(mResponse)))
                {
                    // use a different stream for the deserialization
                    retVal = (T)serializer.ReadObject(stream);
                }
            }

            return retVal;
        }


        /// <summary>
        /// Works like ResponseToObject but uses default date handling and swallows any
        /// deserialisation error. A body that is not a valid T therefore yields default(T), so the
        /// catch blocks can call this without raising a second exception.
        /// </summary>
        public T GetErrorResponse<T>()
        {
            var retVal = default(T);

            if (!String.IsNullOrWhiteSpace(mResponse))
            {
                try
                {
                    var serializer = new DataContractJsonSerializer(typeof(T));
                    using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(mResponse)))
                    {
                        var response = (T)serializer.ReadObject(stream);
                        if (response != null)
                        {
                            retVal = response;
                        }
                    }
                }
                catch { }
            }

            return retVal;
        }


        /// <summary>
        /// Deserialises the stored body as a list of T. Unlike ResponseToObject it has no
        /// empty-body check, so it must follow a call that filled mResponse.
        /// </summary>
        protected IList<T> ResponseToObjectList<T>()
        {
            var serializer = new DataContractJsonSerializer(typeof(IList<T>));

            using (var stream
                = new MemoryStream(Encoding.UTF8.GetBytes(mResponse)))
            {
                // use a different stream for the deserialization
                return (IList<T>)serializer.ReadObject(stream);
            }
        }


        /// <summary>
        /// Sends a GET and returns the body deserialised as T. Statuses 200, 206 and 204 count as
        /// success; any other status that arrives as a normal response throws through
        /// GetRestServiceExceptionFromStatus.
        /// </summary>
        public async Task<T> Get<T>(string url)
        {
            mResponse = null;
            var request = GenerateRequest(url, "GET");

            try
            {
                // Error statuses that the request reports as a WebException carrying a response
                // are handled in the catch below.
                var response = await request.GetResponseAsync() as HttpWebResponse;
                StatusCode = response.StatusCode;

                // The body is read before the status check, so the server's text remains available
                // through ResponseToString even when the status is rejected.
                ReadResponseStream(response);

                if (StatusCode != HttpStatusCode.OK 
                    && StatusCode != HttpStatusCode.PartialContent
                    && StatusCode != HttpStatusCode.NoContent)
                {
                    // RestServiceException is not a WebException, so it leaves the method without
                    // passing through the catch below.
                    throw GetRestServiceExceptionFromStatus(StatusCode);
                }

                return ResponseToObject<T>();
            }
            catch (WebException wex)
            {
                // This is present when the server answered with an error status; network-level
                // failures have no response and fall through to the Status checks.
                var exResponse = wex.Response as HttpWebResponse;
                if (exResponse != null)
                {
                    StatusCode = exResponse.StatusCode;

                    ReadResponseStream(exResponse);

                    // With the default SuppressNotFoundError, a missing resource returns
                    // default(T), for example null for a class type.
                    if (this.SuppressNotFoundError && StatusCode == HttpStatusCode.NotFound)
                    {
                        return default(T);
                    }
                    else
                    {
                        // The error body is parsed into BasicError before the throw. The status
                        // stays on this instance's StatusCode, because this exception constructor
                        // does not record it.
                        throw new RestServiceException("Call to get failed.  See error response for more detail",
                            GetErrorResponse<BasicError>(), wex);
                    }
                }
                else if (wex.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new RestServiceException("Failed to connect.  Check your internet connection and try again.", wex);
                }
                else if (wex.Status == WebExceptionStatus.RequestCanceled)
                {
                    throw new RestServiceException("Request was refused or cancelled.  Check your internet connection and try again.", wex);
                }
				else
				{
					throw new RestServiceException("The web service call failed. " + wex.Message, wex);
				}
            }
        }


        /// <summary>
        /// Serialises body as JSON into the request and accepts 200, 201 or 204. Every failure
        /// throws, so the method either returns true or raises an exception.
        /// </summary>
        public async Task<bool> Post<T>(string url, T body)
        {
            var callSuccess = false;

            mResponse = null;
            var request = GenerateRequest(url, "POST");

            try
            {
                // The body has to be written before GetResponseAsync, which is what sends the
                // request.
                await WriteObjectToStream(request, body);
                var response = await request.GetResponseAsync() as HttpWebResponse;
                StatusCode = response.StatusCode;

                ReadResponseStream(response);

                if (StatusCode != HttpStatusCode.OK
                    && StatusCode != HttpStatusCode.Created
                    && StatusCode != HttpStatusCode.NoContent)
                {
                    throw GetRestServiceExceptionFromStatus(StatusCode);
                }

                callSuccess = true;
            }
            catch (WebException wex)
            {
                var exResponse = wex.Response as HttpWebResponse;
                if (exResponse != null)
                {
                    StatusCode = exResponse.StatusCode;
                    ReadResponseStream(exResponse);

                    // The status is kept in this instance's StatusCode; the exception carries only
                    // the parsed BasicError.
                    throw new RestServiceException("Call to Post failed.  See error response for more detail",
                        GetErrorResponse<BasicError>(), wex);
                }
                else if (wex.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new RestServiceException("Failed to connect.  Check your internet connection and try again.", wex);
                }
                else if (wex.Status == WebExceptionStatus.RequestCanceled)
                {
                    throw new RestServiceException("Request was refused or cancelled.  Check your internet connection and try again.", wex);
                }
                else
                {
					// No response arrived for this call, so StatusCode here is whatever the
					// instance last recorded.
					throw new RestServiceException("The web service call failed. " + wex.Message, wex, StatusCode);
                }
            }

            return callSuccess;
        }


        /// <summary>
        /// Sends a DELETE through the Begin/End pair wrapped by Task.Factory.FromAsync. Statuses
        /// 200, 410 and 204 count as success, so a resource the server reports as gone still
        /// returns true.
        /// </summary>
        public async Task<bool> Delete(string url)
        {
            var callSuccess = false;

            mResponse = null;
            var request = GenerateRequest(url, "DELETE");

            try
            {
                var response = await Task.Factory.FromAsync<WebResponse>(
                        request.BeginGetResponse,
                        request.EndGetResponse,
                        null) as HttpWebResponse;

                StatusCode = response.StatusCode;
                ReadResponseStream(response);

                if (StatusCode != HttpStatusCode.OK 
                    && StatusCode != HttpStatusCode.Gone
                    && StatusCode != HttpStatusCode.NoContent)
                {
                    throw GetRestServiceExceptionFromStatus(StatusCode);
                }

                callSuccess = true;
            }
            catch (WebException wex)
            {
                var exResponse = wex.Response as HttpWebResponse;
                if (exResponse != null)
                {
                    StatusCode = exResponse.StatusCode;
                    ReadResponseStream(exResponse);

                    throw new RestServiceException("Call to Delete failed.  See error response for more detail",
                        GetErrorResponse<BasicError>(), wex);
                }
                else if (wex.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new RestServiceException("Failed to connect.  Check your internet connection and try again.", wex);
                }
                else if (wex.Status == WebExceptionStatus.RequestCanceled)
                {
                    throw new RestServiceException("Request was refused or cancelled.  Check your internet connection and try again.", wex);
                }
                else
                {
					throw new RestServiceException("The web service call failed. " + wex.Message, wex, StatusCode);
                }
            }

            return callSuccess;
        }


        /// <summary>
        /// Follows the same flow as Post, but only 200 and 204 are accepted, so a 201 from a PUT
        /// throws.
        /// </summary>
        public async Task<bool> Put<T>(string url, T body)
        {
            var callSuccess = false;

            mResponse = null;
            var request = GenerateRequest(url, "PUT");

            try
            {
                await WriteObjectToStream(request, body);
                var response = await request.GetResponseAsync() as HttpWebResponse;
                StatusCode = response.StatusCode;

                ReadResponseStream(response);

                if (StatusCode != HttpStatusCode.OK
                    && StatusCode != HttpStatusCode.NoContent)
                {
                    throw GetRestServiceExceptionFromStatus(StatusCode);
                }

                callSuccess = true;
            }
            catch (WebException wex)
            {
                var exResponse = wex.Response as HttpWebResponse;
                if (exResponse != null)
                {
                    StatusCode = exResponse.StatusCode;
                    ReadResponseStream(exResponse);

                    throw new RestServiceException("Call to Put failed.  See error response for more detail",
                        GetErrorResponse<BasicError>(), wex);
                }
                else if (wex.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new RestServiceException("Failed to connect.  Check your internet connection and try again.", wex);
                }
                else if (wex.Status == WebExceptionStatus.RequestCanceled)
                {
                    throw new RestServiceException("Request was refused or cancelled.  Check your internet connection and try again.", wex);
                }
                else
                {
					throw new RestServiceException("The web service call failed. " + wex.Message, wex, StatusCode);
                }
            }

            return callSuccess;
        }


        /// <summary>
        /// Streams a GET response body into the caller's stream in CHUNK_SIZE pieces. The stream is
        /// checked and written here but is never disposed or rewound.
        /// </summary>
        public async Task<bool> GetFile(string url, Stream fileStream)
        {
            var callSuccess = false;

            // Both stream checks run before any request is built, so an unusable stream fails
            // without touching the network.
            if (fileStream == null)
            {
                throw new RestServiceException("Stream is null.  Downloading a file requires an open and writable stream.");
            }

            if (!fileStream.CanWrite)
            {
                throw new RestServiceException("Stream is read-only.  Downloading a file requires an open and writable stream.");
            }

            mResponse = null;
            var request = GenerateRequest(url, "GET");

            try
            {
                var response = await Task.Factory.FromAsync<WebResponse>(
                        request.BeginGetResponse,
                        request.EndGetResponse,
                        null) as HttpWebResponse;

                // Unlike Get, a successful body is not read into mResponse, because it is copied
                // straight into fileStream.
                StatusCode = response.StatusCode;

                if (StatusCode != HttpStatusCode.OK
                    && StatusCode != HttpStatusCode.PartialContent
                    && StatusCode != HttpStatusCode.NoContent)
                {
                    throw GetRestServiceExceptionFromStatus(StatusCode);
                }

                using (var responseStream = response.GetResponseStream())
                {
                    var buffer = new byte[CHUNK_SIZE];
                    var bytes = 0;
                    // Read returns 0 only at the end of the response, so short reads keep the loop
                    // going, and each pass writes only the bytes actually read.
                    while ((bytes = responseStream.Read(buffer, 0, CHUNK_SIZE)) > 0)
                    {
                        fileStream.Write(buffer, 0, bytes);
                    }
                }

                callSuccess = true;
            }
            catch (WebException wex)
            {
                var exResponse = wex.Response as HttpWebResponse;
                if (exResponse != null)
                {
                    StatusCode = exResponse.StatusCode;
                    // Error bodies are still read into mResponse so that GetErrorResponse can
                    // parse them.
                    ReadResponseStream(exResponse);

                    throw new RestServiceException("Call to get file failed.  See error response for more detail",
                        GetErrorResponse<BasicError>(), wex);
                }
                else if (wex.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new RestServiceException("Failed to connect.  Check your internet connection and try again.", wex);
                }
                else if (wex.Status == WebExceptionStatus.RequestCanceled)
                {
                    throw new RestServiceException("Request was refused or cancelled.  Check your internet connection and try again.", wex);
                }
                else
                {
					throw new RestServiceException("The web service call failed", wex);
                }
            }

            return callSuccess;
        }


        /// <summary>
        /// Uploads the given stream, from its current position, as the body of a PUT; 200 and 204
        /// count as success.
        /// </summary>
        public async Task<bool> PutFile(string url, Stream fileStream)
        {
            var callSuccess = false;

            mResponse = null;
            var request = GenerateRequest(url, "PUT");

            try
            {
                // The copy finishes and the request stream is closed before the response is
                // requested.
                await WriteFileToStream(request, fileStream);
                var response = await request.GetResponseAsync() as HttpWebResponse;
                StatusCode = response.StatusCode;

                ReadResponseStream(response);

                if (StatusCode != HttpStatusCode.OK
                    && StatusCode != HttpStatusCode.NoContent)
                {
                    throw GetRestServiceExceptionFromStatus(StatusCode);
                }

                callSuccess = true;
            }
            catch (WebException wex)
            {
                var exResponse = wex.Response as HttpWebResponse;
                if (exResponse != null)
                {
                    StatusCode = exResponse.StatusCode;
                    ReadResponseStream(exResponse);

                    throw new RestServiceException("Call to Put file failed.  See error response for more detail",
                        GetErrorResponse<BasicError>(), wex);
                }
                else if (wex.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new RestServiceException("Failed to connect.  Check your internet connection and try again.", wex);
                }
                else if (wex.Status == WebExceptionStatus.RequestCanceled)
                {
                    throw new RestServiceException("Request was refused or cancelled.  Check your internet connection and try again.", wex);
                }
                else
                {
					throw new RestServiceException("The web service call failed", wex);
                }
            }
            finally
            {
                // This runs after any throw, when the error body has already been parsed into the
                // exception's BasicError. Afterwards ResponseToString returns null.
                mResponse = null;
            }

            return callSuccess;
        }


        /// <summary>
        /// Used to set the username and password to be used in the service call.
        /// Only called when the web service needs authorised access
        /// </summary>
        /// <param name="username">Username.</param>
        /// <param name="password">Password.</param>
        public void SetCredentials(string username, string password)
        {
            this.Credentials = new NetworkCredential(username, password);
        }


        /// <summary>
        /// Switches this instance to signed requests for all later calls. With a null provider,
        /// GenerateRequest adds no Authorization header at all.
        /// </summary>
        public void MarkRequestForSigning(ISignatureProvider provider, 
            string username, string password)
        {
            this.SetCredentials(username, password);
            mSignRequest = true;
            mSignatureProvider = provider;
        }


        /// <summary>
        /// Builds a request with this instance's Accept and ContentType and the given method. The
        /// header depends on state: no credentials gives none, credentials without signing give
        /// Basic, and credentials with signing and a provider give the signed form.
        /// </summary>
        private HttpWebRequest GenerateRequest(string url, string method)
        {
            var request = WebRequest.Create(url) as HttpWebRequest;

            request.Accept = Accept;
            request.ContentType = ContentType;
            request.Method = method;

            if (Credentials != null && !mSignRequest)
            {
                request.Headers["Authorization"] = GetBasicAuthorisation();
            }
            else if (Credentials != null && mSignRequest && mSignatureProvider != null)
            {
                request.Headers["Authorization"] = GetRequestSignatureAuthorisation(url, method);
            }

            return request;
        }


        /// <summary>
        /// Writes obj into the request body as JSON, with the static type T choosing the data
        /// contract.
        /// </summary>
        private async Task WriteObjectToStream<T>(HttpWebRequest request, T obj)
        {
            var serializer = new DataContractJsonSerializer(typeof(T));
          
            using (var stream = await request.GetRequestStreamAsync())
            {
                serializer.WriteObject(stream, obj);
            }
        }


        /// <summary>
        /// Copies the file stream into the request body in CHUNK_SIZE pieces.
        /// </summary>
        private async Task WriteFileToStream(HttpWebRequest request, Stream file)
        {
            using (var stream = await request.GetRequestStreamAsync())
            {
                var chunk = new byte[CHUNK_SIZE];
                int bytes = 0;

                // Reads until the source returns zero bytes, so short reads before the end do not
                // cut the upload short; an empty file writes zero bytes.
                do
                {
                    bytes = file.Read(chunk, 0, chunk.Length);
                    stream.Write(chunk, 0, bytes);

                } while (bytes > 0);
            }
        }


        /// <summary>
        /// Reads the whole body as text into mResponse. StreamReader detects the encoding from a
        /// byte order mark and otherwise uses UTF-8, and disposing it closes the response stream.
        /// </summary>
        private void ReadResponseStream(HttpWebResponse response)
        {
            using (var stream = new StreamReader(response.GetResponseStream()))
            {
                mResponse = stream.ReadToEnd();
            }
        }


        /// <summary>
        /// Maps a status to an exception with a user-facing message. 400, 401 or 403, 503 and 404
        /// get fixed messages; any other status is named, so 500 gives "An unexpected response
        /// (InternalServerError) was returned." Callers pass StatusCode itself, so the message and
        /// the recorded code always match.
        /// </summary>
        private RestServiceException GetRestServiceExceptionFromStatus(HttpStatusCode code)
        {
            RestServiceException exception = null;

            var status = StatusCode;
            switch (status)
            {
                // 400 Errors - Check the url is correct and credentials are valid.
                case HttpStatusCode.BadRequest:
                    exception = new RestServiceException("The request was rejected by the server.");
                    break;
                
                // 403 Errors - check the username and password are not empty and are valid
                // check the user has permissions to view these locks.
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.Forbidden:
                    exception = new RestServiceException("You are not authorised to make this request.  Ensure your username and password is valid.");
                    break;
                
                // 503 Errors - service is unavailable
                case HttpStatusCode.ServiceUnavailable:
                    exception = new RestServiceException("The service is currently unavailable.  Please try again later.");
                    break;

                // 404 Errors - Item being requested is not found
                case HttpStatusCode.NotFound:
                    exception = new RestServiceException("The item being requested was not found on the server.");
                    break;

                // Other prospective error codes
                default:
                    exception = new RestServiceException($"An unexpected response ({StatusCode}) was returned.");
                    break;
            }

            // The status is set after construction because the message-only constructor does not
            // take one.
            exception.StatusCode = code;
            return exception;
        }


        /// <summary>
        /// Builds the Basic header from user:password encoded as UTF-8 and then Base64, so user a
        /// with password b gives Basic YTpi. Returns an empty string when there are no credentials.
        /// </summary>
        private string GetBasicAuthorisation()
        {
            if (Credentials == null) return String.Empty;

            var plainTextBytes 
                = Encoding.UTF8.GetBytes(
                    string.Format("{0}:{1}", 
                    Credentials.UserName, 
                    Credentials.Password)
                    );

            var auth = new StringBuilder();
            auth.Append("Basic ");
            auth.Append(System.Convert.ToBase64String(plainTextBytes));

            return auth.ToString();
        }


        /// <summary>
        /// Asks the provider for a fresh signature for each request and formats it with the user
        /// name, producing a header of the form LSAPIMOBILE signature="...", timestamp="...",
        /// key="...", username="...".
        /// </summary>
        private string GetRequestSignatureAuthorisation(string url, string method)
        {
            var signature = mSignatureProvider.Generate(url, method, Credentials);

            var text = string.Format("{0} signature=\"{1}\", timestamp=\"{2}\", key=\"{3}\", username=\"{4}\"",
                AUTH_SCHEME, signature.Signature, signature.Timestamp, signature.Key, Credentials.UserName);

            return text;
        }


        /// <summary>
        /// Joins url parts with Path.Combine, which adds the platform directory separator between
        /// parts that lack one and restarts from any part that is rooted.
        /// </summary>
        public static string Url(params string[] urlParts)
        {
            return Path.Combine(urlParts);
        }


        /// <summary>
        /// Url-encodes non-blank text with WebUtility.UrlEncode, so "a b&amp;c" becomes "a+b%26c";
        /// null, empty or whitespace input comes back unchanged.
        /// </summary>
        public static string Encode(string text)
        {
            if (!String.IsNullOrWhiteSpace(text))
            {
                text = WebUtility.UrlEncode(text);
            }

            return text;
        }

        /// <summary>
        /// Returns key as given; username and deviceId do not affect the result.
        /// </summary>
        public static string CreateToken(string key, string username, string deviceId)
        {
            return key;
        }
    }
}
