/*
 * Calls an HTTP API authenticated by a session key. Login exchanges a login and password hash for
 * the key, and PrepareRequest builds request URLs that carry it. GetResponse runs requests,
 * logging in again and retrying once by default when the server answers 401 or 403. Logout sends
 * the key back and clears it. Combine joins URL segments with single slashes. The default
 * constructor takes its credentials from the static CurrentSessionAuthData, which must be set
 * before that constructor runs.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using System.Net;
using System.Text;
using log4net;

namespace Brarovo.BackApi.Core.RestApi
{
    public class RestApiClient
    {
        public class AuthData
        {
            public AuthData()
            {
            }

            public AuthData(string serverUri, string login, string passwordHash)
                : this()
            {
                ServerUrl = serverUri;
                Login = login;
                PasswordHash = passwordHash;
            }

            public string ServerUrl { get; set; }
            public string Login { get; set; }

            /// <summary>Хэш пароля (точнее, строка, состоящая из шестнадцатеричных цифрового представления байт хэша пароля)</summary>
            public string PasswordHash { get; set; }
        }

        private readonly string serverUrl;
        private readonly string login;
        private readonly string passwordHash;
        private readonly ILog log;

        public RestApiClient(string serverUrl, string login, string passwordHash)
        {
            this.serverUrl = serverUrl;
            this.login = login;
            this.passwordHash = passwordHash;
            log = LogAccessor.GetLogger<RestApiClient>();
        }

        /// <summary>
        /// Reads the static CurrentSessionAuthData, so it throws NullReferenceException if that has
        /// not been assigned.
        /// </summary>
        public RestApiClient()
            : this(CurrentSessionAuthData.ServerUrl, CurrentSessionAuthData.Login, CurrentSessionAuthData.PasswordHash)
        {
        }


        /// <summary> Last used authentication key</summary>
        public string AuthKey { get; private set; }

        /// <summary>
        /// The latest used authentication data.
        /// By default it equals to the current session authentication data.
        /// </summary>
        public static AuthData CurrentSessionAuthData { get; set; }


        /// <summary>Авторизоваться. Следует вызвать перед началом работы с API </summary>
        public void Login()
        {
            // The credentials go in the query string, and the whole response body becomes AuthKey,
            // which PrepareRequest then appends to every URL.
            var webRequest = WebRequest.Create(Combine(serverUrl, string.Format("api/auth?login={0}&pass={1}", login, passwordHash)));
            WebResponse resp = webRequest.GetResponse();
            Stream respStream = resp.GetResponseStream();
            Contract.Assert(respStream != null);
            using (var reader = new StreamReader(respStream))
            {
                AuthKey = reader.ReadToEnd();
            }
        }

        /// <summary>Завершение всех операций клиентом API, в т.ч. закрытие сессии (закрыть все сессии клиента, с которыми работало приложение(!))</summary>
        public void Logout()
        {
            if (string.IsNullOrEmpty(AuthKey))
                return;
            try
            {
                var webRequest = WebRequest.Create(Combine(serverUrl, string.Format("api/logout?key={0}", AuthKey)));
                // AuthKey is cleared before the request is sent, so it stays null even when the
                // request throws.
                AuthKey = null;
                webRequest.GetResponse();
            }
            catch (WebException ex)
            {
                // 401 and 403 are ignored, so logout still completes when the server rejects the
                // key; any other status, and any failure without an HTTP response (status null),
                // is rethrown.
                HttpStatusCode? statusCode = GetHttpStatusCode(ex);
                if (statusCode != HttpStatusCode.Unauthorized && statusCode != HttpStatusCode.Forbidden)
                {
                    throw;
                }
            }
        }


        public WebRequest PrepareRequest(string operationPath, params string[] queryParams)
        {
            // Parameters come as name, value pairs: ("id", "5", "mode", "full") appends
            // &id=5&mode=full, while an odd count is rejected.
            if (queryParams != null && queryParams.Length % 2 != 0)
            {
                throw new ArgumentOutOfRangeException(
                    "queryParams",
                    "queryParams either must be null or must have an even number of elements.");
            }
            string uri = Combine(serverUrl, "api", string.Format("{0}?key={1}", operationPath, AuthKey));
            if (queryParams != null)
            {
                for (int i = 0; i < queryParams.Length - 1; i += 2)
                {
                    uri += string.Format("&{0}={1}", queryParams[i], queryParams[i + 1]);
                }
            }
            return WebRequest.Create(uri);
        }

        /// <summary>
        /// Takes a factory so the retry calls it again, and a request built through PrepareRequest
        /// then carries the AuthKey that Login just set.
        /// </summary>
        public WebResponse GetResponse(Func<WebRequest> webRequestFunc, int attemptsLeft = 1)
        {
            try
            {
                return webRequestFunc().GetResponse();
            }
            catch (WebException ex)
            {
                // Every failure is logged, including those that are then retried.
                log.Error("Error while executing web request.", ex);
                HttpStatusCode? statusCode = GetHttpStatusCode(ex);
                // With the default attemptsLeft of 1, a 401 triggers Login and one retry with 0
                // attempts left; if that retry fails as well, or Login itself throws, the
                // exception reaches the caller.
                if (attemptsLeft > 0 && (statusCode == HttpStatusCode.Unauthorized || statusCode == HttpStatusCode.Forbidden))
                {
                    Login();
                    return GetResponse(webRequestFunc, attemptsLeft - 1);
                }
                throw; // Если не получилось войти, показываем исключение пользователю.
            }
        }

        public static string Combine(params string[] uris)
        {
            if (uris == null)
            {
                throw new ArgumentNullException("uris");
            }
            if (uris.Length == 0)
            {
                throw new ArgumentOutOfRangeException("uris");
            }
            var url = new StringBuilder();
            url.Append(uris.Length > 1 ? uris[0].TrimEnd('/') : uris[0]);
            for (int i = 1; i < uris.Length - 1; i++)
            {
                url.Append("/");
                url.Append(uris[i].Trim('/'));
            }
            if (uris.Length > 1)
            {
                url.Append("/");
                url.Append(uris[uris.Length - 1].TrimStart());
            }
            return url.ToString();
        }


        private HttpStatusCode? GetHttpStatusCode(WebException webException)
        {
            // Only ProtocolError carries an HTTP response; timeouts, name resolution and
            // connection failures yield null.
            HttpStatusCode? statusCode = null;
            if (webException.Status == WebExceptionStatus.ProtocolError)
            {
                statusCode = ((HttpWebResponse)webException.Response).StatusCode;
            }
            return statusCode;
        }
    }
}
