/*
 * Wraps a web portal's token-based HTTP API in blocking methods that return a bool success flag
 * plus string out values. CheckLogin runs the password grant and stores the access token, refresh
 * token and user id in static fields, so every instance in the process shares one session, and the
 * last constructed instance sets the portal address used for absolute URLs. Most public methods
 * call Refresh_Tokens first when no user id is known, then send a request with the current bearer
 * token and map the status through StatusCode. On a 401 they refresh and loop again. Callers pass
 * in the refresh token they hold and must keep the refreshNew value handed back, since a
 * successful refresh replaces it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace CodeClient
{
    /// <summary>
    /// Implements IClientsCode. Each instance owns its own HttpClient, but the token, user id and
    /// portal fields below are static and shared by all instances.
    /// </summary>
    public class ClientsCode : IClientsCode
    {
        #region Fields
        /// <summary>
        /// Latest refresh token from the server, empty until a login or refresh succeeds.
        /// Refresh_Tokens sends this value instead of the caller's token whenever it is non-empty.
        /// </summary>
        static string Refresh_Token = "";
        /// <summary>
        /// Bearer token attached to every authorized call. Each successful login or refresh
        /// replaces it.
        /// </summary>
        static string Access_Token = "";
        /// <summary>
        /// Server-side id of the logged-in user. A value of 0 or less makes most public methods run
        /// a refresh first, and that refresh also loads the id.
        /// </summary>
        static int UserId = 0;
        /// <summary>
        /// Portal root used to build absolute URLs for the POST and PUT calls. Because it is
        /// static, it holds whatever the most recently constructed instance passed in.
        /// </summary>
        static string portalName = "";
        /// <summary>
        /// One client per instance. DefaultRequestHeaders.Authorization on it is overwritten before
        /// each call, so every request carries the Access_Token current at that moment.
        /// </summary>
        private readonly HttpClient _httpclient;
        #endregion
        #region constructor
        /// <summary>
        /// _portalname must be an absolute URI, or new Uri throws here. Relative paths that begin
        /// with a slash, as the GET calls use, resolve from the host root of this address, so any
        /// path segment in it is not part of those requests.
        /// </summary>
        public ClientsCode(string _portalname)
        {
            _httpclient = new HttpClient();
            _httpclient.BaseAddress = new Uri(_portalname);
            portalName = _portalname;
        }

        #endregion

        #region private method       
        /// <summary>
        /// Trades a refresh token for new tokens through the refresh_token grant on /login. It
        /// returns false without sending anything when refresh is empty, and false on any non-200
        /// reply, leaving refreshnew equal to the input. On 200 both static tokens are replaced and
        /// refreshnew gets the new refresh token, which the public methods pass out through their
        /// own refreshNew.
        /// </summary>
        private bool Refresh_Tokens(string refresh, out string refreshnew)
        {
            bool result = false;
            refreshnew = refresh;
            // The check is on the caller's argument, so an empty argument ends the refresh even
            // when a static Refresh_Token exists.
            if (refresh != "")
            {
                using (var request = new HttpRequestMessage(HttpMethod.Post, "/login"))
                {
                    request.Content = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                         { "grant_type", "refresh_token" },
                         // A client with no session yet in this process starts from the caller's token.
                         { "refresh_token", Refresh_Token != "" ? Refresh_Token : refresh },
                     });
                    // Blocks on the send. A network failure throws out of this method and is
                    // caught by the calling public method, which then reports "error" or false.
                    HttpResponseMessage response = _httpclient.SendAsync(request).Result;
                    // Any status other than 200 returns false and leaves Access_Token and
                    // Refresh_Token as they were.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        string jsonText = response.Content.ReadAsStringAsync().Result;
                        // The body is read as a JSON object that has access_token and
                        // refresh_token members.
                        JObject jsondata = (JObject)JsonConvert.DeserializeObject(jsonText);
                        Access_Token = jsondata["access_token"].Value<string>();
                        Refresh_Token = jsondata["refresh_token"].Value<string>();
                        refreshnew = Refresh_Token;
                        // Only the first successful refresh in the process loads the user id.
                        // After that UserId is kept across later refreshes.
                        if (UserId <= 0)
                            GetUserId(out UserId, out _);
                        result = true;
                    }
                    else
                        result = false;
                }
            }
            else
                result = false;
            return result;
        }
        /// <summary>
        /// Asks the API for the id of the user behind Access_Token. On 200 it reads userId as an
        /// int and wraps the info string in square brackets, so info a,b comes back as [a,b]. On
        /// any other status both outputs keep their starting values of 0 and empty.
        /// </summary>
        private void GetUserId(out int userid, out string info)
        {
            userid = 0; info = "";
            using (var request = new HttpRequestMessage(HttpMethod.Get, "/api/user/GetUserId"))
            {
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                // The token goes on the client's default headers rather than on this request, so
                // it also stays in place for later calls.
                _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);

                HttpResponseMessage response = _httpclient.SendAsync(request).Result;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    string jsonText = response.Content.ReadAsStringAsync().Result;
                    JObject jsondata = (JObject)JsonConvert.DeserializeObject(jsonText);
                    userid = jsondata["userId"].Value<int>();
                    info = "[" + jsondata["info"].Value<string>() + "]";
                }
            }
        }
        /// <summary>
        /// Reads the body as a JSON-encoded string, so a body of "hello" in quotes becomes hello.
        /// An empty body gives an empty string. A body holding a JSON object or array makes
        /// Json.NET throw, and that also ends as an empty string.
        /// </summary>
        private string ConvertJson(string param)
        {
            try
            {
                if (param != "")
                {
                    return JsonConvert.DeserializeObject<string>(param);
                }
                else return "";
            }
            catch
            {
                return "";
            }

        }
        /// <summary>
        /// Maps an HTTP status to the success flag and a text result that the callers compare
        /// against. Only 200 counts as success, and its body goes through ConvertJson. A 404 gives
        /// "no data", 400 gives "badrequest" and 401 gives "unauthorized", the text the retry loops
        /// test for. Every other status, including 402 and 403, returns false with an empty result.
        /// </summary>
        private bool StatusCode(HttpStatusCode _status, string param, out string result)
        {
            result = string.Empty;
            bool success = false;
            try
            {
                switch (_status)
                {
                    case (System.Net.HttpStatusCode.OK):
                        {
                            // Example: status 200 with body "[1,2]" in quotes sets result to [1,2]
                            // and returns true. A 200 whose body is a bare JSON array also returns
                            // true, but with an empty result.
                            result = ConvertJson(param);
                            success = true;
                            break;
                        }
                    case (System.Net.HttpStatusCode.NotFound):
                        {
                            result = "no data";
                            success = false;
                            break;
                        }
                    case (System.Net.HttpStatusCode.BadRequest):
                        {
                            // Badrequest
                            result = "badrequest";
                            success = false;
                            break;
                        }
                    case (HttpStatusCode.Unauthorized):
                        {
                            // unauthorized
                            result = "unauthorized";
                            success = false;
                            break;
                        }
                    case (HttpStatusCode.PaymentRequired):
                        break;
                    case (HttpStatusCode.Forbidden):
                        break;
                }
                return success;
            }
            catch (Exception)
            {
                result = string.Empty;
                success = false;

            }
            return success;
        }
        /// <summary>
        /// Sends an authorized GET to a path relative to the client's base address and returns the
        /// response unread. Any exception gives null, so a caller that goes on to read StatusCode
        /// throws and lands in its own catch.
        /// </summary>
        private HttpResponseMessage GetRequest(string url)
        {
            try
            {
                // Only the request message is disposed here. The response stays open for the
                // caller to read.
                using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                {

                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                    request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    HttpResponseMessage response = _httpclient.SendAsync(request).Result;
                    return response;
                }
            }
            catch (Exception)
            {
                return null;
            }

        }
        private HttpResponseMessage SendRequest(object obj, string url)
        {
            try
            {
                _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                var res = new StringContent(
                  JsonConvert.SerializeObject(obj),
                  Encoding.UTF8,
                  "application/json");
                var result = _httpclient.PostAsync(new Uri(portalName + url), res).Result;
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region interface
        /// <summary>
        /// Logs in with the password grant. On 200 it stores both tokens, returns the new refresh
        /// token through refresh, fills result with the bracketed info from GetUserId, and returns
        /// true even if that lookup fails. A 401 gives "Unauthorized", a 400 gives "invalid_grant",
        /// any other status gives an empty result, and an exception gives "error", all returning
        /// false.
        /// </summary>
        public bool CheckLogin(string username, string password, out string result, out string refresh)
        {
            result = "";
            // Until a login succeeds, refresh carries the token already held in the static field,
            // which is empty in a fresh process.
            refresh = Refresh_Token;
            using (var request = new HttpRequestMessage(HttpMethod.Post, "/login"))
            {
                request.Content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "username", @username},
                    {"password", @password },
                    {"grant_type","password" }
                });
                try
                {
                    HttpResponseMessage response = _httpclient.SendAsync(request).Result;

                    // "Unauthorized" here is capitalized, unlike the lowercase "unauthorized" that
                    // StatusCode produces for the other methods.
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.Unauthorized:
                            result = "Unauthorized";
                            break;
                        case HttpStatusCode.OK:
                            string jsonText = response.Content.ReadAsStringAsync().Result;
                            JObject jsondata = (JObject)JsonConvert.DeserializeObject(jsonText);
                            Access_Token = jsondata["access_token"].Value<string>();
                            Refresh_Token = jsondata["refresh_token"].Value<string>();
                            refresh = Refresh_Token;
                            // The user id is always fetched again on login, unlike in
                            // Refresh_Tokens. A later login as a different account therefore
                            // replaces UserId.
                            GetUserId(out UserId, out result);
                            return true;
                        case HttpStatusCode.BadRequest:
                            result = "invalid_grant";
                            break;
                    }
                    return false;
                }
                catch
                {
                    result = "error";
                    return false;
                }

            }

        }
        /// <summary>
        /// Fetches the messages for the stored user. When UserId is not yet known, the caller's
        /// refresh token is used to set up a session first, and if that fails result is "login".
        /// The loop then repeats the GET after each 401 that a refresh can cure. It ends on
        /// success, on any other status, or on a failed refresh.
        /// </summary>
        public bool GetMessage(string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;

            try
            {
                // UserId doubles as the sign that a session exists: 0 means no login or refresh
                // has succeeded in this process.
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        // refresh_Old must stay non-empty for later refreshes, because
                        // Refresh_Tokens refuses an empty argument even when a static token
                        // exists.
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // UserId goes into the path as a decimal number, so UserId 42 gives
                    // /api/basa/getmessage/42.
                    var response = GetRequest("/api/basa/getmessage/" + UserId);
                    // Reading .Result blocks. If GetRequest returned null, this line throws and
                    // the catch below turns that into "error".
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    // Only a 401 leads to a retry. A 404, a 400 or any other status returns false
                    // with the text StatusCode chose.
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }

        }
        /// <summary>
        /// Fetches the career list for the stored user with the same session check and 401 retry as
        /// GetMessage. On success result holds the string decoded from the JSON body.
        /// </summary>
        public bool GetStudentCareer(string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // The stored user id, not a caller value, picks the records, so the data
                    // always belongs to whoever logged in last in this process.
                    var response = GetRequest("/api/basa/GetStudentCareer/" + UserId);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    // A successful refresh sends the loop back to the GET with the new
                    // Access_Token. A failed one ends with "login" so the caller can ask the user
                    // to sign in again.
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Fetches grades for the stored user. A 404 comes back as false with "no data", a 400 as
        /// false with "badrequest".
        /// </summary>
        public bool GetGradeByStudent(string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // Each pass rebuilds the request inside GetRequest, so a retry after a refresh
                    // carries the new bearer token.
                    var response = GetRequest("/api/basa/GetGradeByStudent/" + UserId);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Unlike most getters, this path carries no user id. A known UserId is still required
        /// first, so in a fresh process an empty refresh token returns "login" without any request.
        /// </summary>
        public bool GetSpecialService(string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // The path is fixed, so every caller gets the same list. The only per-user
                    // input is the bearer token.
                    var response = GetRequest("/api/basa/GetSpecialService");
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Looks up one service by the caller's id, appended to the path as given, so id 12 gives
        /// /api/basa/GetByServiceId/12. The UserId check still runs, so a session exists before the
        /// call.
        /// </summary>
        public bool GetByServiceId(string id, string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // The id text is not checked here. An empty id yields a path ending in a
                    // slash, and the server's status decides the result.
                    var response = GetRequest("/api/basa/GetByServiceId/" + id);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Fetches the tracking history for the stored user. Exceptions, including a null response
        /// from GetRequest, end as false with "error".
        /// </summary>
        public bool GetHistoryTracking(string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // The same path-with-UserId pattern as the other per-user getters, for example
                    // /api/basa/GetHistoryTracking/42.
                    var response = GetRequest("/api/basa/GetHistoryTracking/" + UserId);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Fetches the career selection for the stored user. The flow matches GetMessage, with
        /// "login" after a failed refresh and "error" after an exception.
        /// </summary>
        public bool GetCareerSelect(string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // result is only the decoded JSON string on a 200; on other statuses it is the
                    // StatusCode text.
                    var response = GetRequest("/api/basa/GetCareerSelect/" + UserId);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Asks the API to complete a payment and returns the text it sends back, passed through
        /// AppCode.Authenticating.DecryptDES. The two SendFinalPayment methods hand that text to
        /// their callers as url.
        /// </summary>
        private bool GetPaymentComplete(string ids, string poID, long cost, string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    string param = "";
                    // The query is sent only when all three values are set; otherwise the request
                    // goes out as PaymentComplete? with nothing after it. Example: ids 5,7, with
                    // poID P1 and cost 1200 gives ID=5,7,&poID=P1&cost=1200.
                    if (ids != "" && poID != "" && cost != 0)
                        param = string.Format("ID={0}&poID={1}&cost={2}", ids, poID, cost);
                    var response = GetRequest("/api/basa/PaymentComplete?" + param);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        // Decryption runs only on the success path, so failure texts such as "no
                        // data" or "login" come back as they are.
                        result = AppCode.Authenticating.DecryptDES(result);
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Returns the basket named by guid. SendSaveBasket calls this after a save, so its result
        /// is the basket as it stands after the change.
        /// </summary>
        public bool GetBasket(string guid, string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // The guid is appended to the path as given. The UserId check above only makes
                    // sure a session exists and does not enter the URL.
                    var response = GetRequest("/api/basa/GetBasket/" + guid);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Fetches the installment choices for the stored user with the shared refresh-and-retry
        /// flow.
        /// </summary>
        public bool GetInstallmentSelect(string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // UserId 42 gives /api/basa/GetInstallmentSelect/42.
                    var response = GetRequest("/api/basa/GetInstallmentSelect/" + UserId);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Fetches the user's contact messages from the GetAllContact path. StatusCode overwrites
        /// the starting "no data" on every route that reaches it.
        /// </summary>
        public bool GetAllContactUs(string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = "no data";
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // A 404 from the server leaves "no data" as the result, with false.
                    var response = GetRequest("/api/basa/GetAllContact/" + UserId);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Fetches the career drop-down data for the stored user.
        /// </summary>
        public bool GetDrpCareer(string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = "no data";
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // Builds /42 for UserId 42, giving /api/basa/GetDrpCareer/42.
                    string param = string.Format("/{0}", UserId.ToString());
                    var response = GetRequest("/api/basa/GetDrpCareer" + param);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Fetches roll-call records for one career of the stored user. The career id comes from
        /// the caller and the user id from the static field.
        /// </summary>
        public bool GetRollCallForEachStudent(int careerid, string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = "no data";
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // For UserId 42 and careerid 7 this gives /42/7, so the request path is
                    // /api/basa/RollCallForEachStudent/42/7.
                    string param = string.Format("/{0}/{1}", UserId, careerid);
                    var response = GetRequest("/api/basa/RollCallForEachStudent" + param);
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Makes a single attempt with no retry loop, so a 401 returns false with "unauthorized"
        /// rather than refreshing. The catch returns false without touching result, which then
        /// keeps its last value, such as "badrequest".
        /// </summary>
        public bool GetListActivePoll(string refresh_Old, string ip, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = "badrequest";
            try
            {

                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                // The value sent as ip is always computed here from UserId through
                // AppCode.Authenticating.EncryptDES, whatever the caller passed in.
                ip = AppCode.Authenticating.EncryptDES(UserId.ToString());

                var response = GetRequest("/api/basa/v2/ListActivePoll?ip=" + ip);
                if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Fetches poll vote results through the v2 path. The path carries no user id, but the
        /// session check still runs first.
        /// </summary>
        public bool GetListVoteResult(string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = "no data";
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // The bearer token set inside GetRequest is the only thing that ties this
                    // request to a user.
                    var response = GetRequest("/api/basa/v2/PollVoteResult");
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Takes the user id from the caller instead of the static field and does no refresh or
        /// retry. The body must be a plain integer such as 3. Any other body, or a null response,
        /// throws out to the caller.
        /// </summary>
        public int GetNumberOfUnreadMessages(int userid)
        {
            var res = GetRequest("/api/basa/v2/NumberOfUnreadMessages/" + userid);
            string result = res.Content.ReadAsStringAsync().Result;
            return int.Parse(result);
        }

        /// <summary>
        /// Reads a JSON object with count and ids members, returns count and hands ids back as a
        /// string. Like the method above, it uses the current token as it is and lets exceptions
        /// reach the caller.
        /// </summary>
        public int GetNumberOfUnreadContactUs(int userid, out string ids)
        {
            var response = GetRequest("/api/basa/v2/NumberOfUnreadContactUs/" + userid);
            string _result = response.Content.ReadAsStringAsync().Result;
            JObject jsondata = (JObject)JsonConvert.DeserializeObject(_result);
            int count = jsondata["count"].Value<int>();
            ids = jsondata["ids"].Value<string>();
            return count;
        }

        /// <summary>
        /// Posts to /api/user/logout with the current token and no body. It returns true for any
        /// 2xx status and false for other statuses or exceptions. The static tokens and UserId are
        /// not cleared here.
        /// </summary>
        public bool Logout()
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, "api/basa/Logout"))
            {
                try
                {
                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", Access_Token);
                    // Blocks on the POST. With a null content argument the request goes out
                    // without a body.
                    var response = _httpclient.PostAsync("/api/user/logout", null).Result;

                    if (response.IsSuccessStatusCode)
                        return true;
                    return false;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    if (request != null) request.Dispose();
                }
            }
        }
        /// <summary>
        /// Sends the message as JSON with PUT, after setting obj.UserId to the stored id. Success
        /// needs a 200 from StatusCode and yields "ok". A 401 refreshes and retries, and any other
        /// status gives false with an empty result.
        /// </summary>
        public bool SendMessage(DomainClasses.SendMessageViewModel obj, string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = "";
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                // Set once before the loop. A refresh leaves UserId alone once it is known, so the
                // same value stays valid for retries.
                obj.UserId = UserId;
                while (true)
                {
                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                    var body = new StringContent(
                            JsonConvert.SerializeObject(obj),
                            Encoding.UTF8,
                            "application/json");
                    // An absolute URL built from portalName, so it uses the address of the most
                    // recently constructed instance rather than this client's BaseAddress.
                    Uri url = new Uri(portalName + "/api/basa/SendMessage");
                    var response = _httpclient.PutAsync(url, body).Result;

                    // Only a 200 succeeds here. Other 2xx statuses go through StatusCode's default
                    // branch and fall to the empty-result path.
                    if (StatusCode(response.StatusCode, response.Content.ReadAsStringAsync().Result, out result))
                    {
                        result = "ok";
                        return true;
                    }
                    if (result == "unauthorized")
                    {
                        if (Refresh_Tokens(refresh_Old, out refreshNew))
                        {
                            refresh_Old = refreshNew;
                            continue;
                        }
                        else
                        {
                            result = "login";
                            return false;
                        }
                    }
                    // Clears the text StatusCode left, such as "no data" or "badrequest", so
                    // non-401 failures report only an empty result.
                    result = string.Empty;
                    return false;
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Requests the summery and factor texts for a set of ids before a career payment. Both
        /// outputs start as "login" and keep that value after a failed refresh and for any status
        /// the switch does not set, such as 402, 403 or 500. On 200, summery is read as it is and
        /// factor is wrapped in square brackets.
        /// </summary>
        public bool SendBeforePaymentCareer(string ids, string refresh_Old, out string summery, out string factor, out string refreshNew)
        {
            summery = "login";
            factor = "login";
            refreshNew = refresh_Old;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        return false;
                    }
                }
                // Split once, before the loop, so that a retry rebuilds ids from the original
                // pieces rather than encrypting text that is already encrypted.
                string[] id = ids.Split(",".ToCharArray());
                while (true)
                {
                    // When ids is empty, or begins with a comma, it is sent unchanged.
                    if (id[0] != string.Empty)
                    {
                        ids = "";
                        // The last piece is skipped, which expects ids to end with a comma. 3,8,
                        // splits into 3, 8 and an empty piece and yields two encrypted ids, each
                        // followed by a comma, while 3,8 would send only the first.
                        for (int i = 0; i < id.Length - 1; i++)
                        {
                            ids += AppCode.Authenticating.EncryptDES(id[i]) + ",";
                        }
                    }
                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                    // UserId here is the stored id. ids, now rebuilt, goes into the query after
                    // it.
                    var response = _httpclient.GetAsync("/api/basa/BeforePaymentCareer?userid=" + UserId + "&id=" + ids).Result;

                    // Set only on 200. A 401 either loops or returns false before the return below
                    // is reached.
                    bool result = false;
                    switch (response.StatusCode)
                    {
                        // A 400 and a 404 both report "no data" in both outputs.
                        case HttpStatusCode.BadRequest:
                            summery = "no data";
                            factor = "no data";
                            break;
                        case HttpStatusCode.PaymentRequired:
                            break;
                        case HttpStatusCode.Forbidden:
                            break;

                        case HttpStatusCode.NotFound:
                            {
                                summery = "no data";
                                factor = "no data";
                                break;
                            }
                        case HttpStatusCode.OK:
                            {
                                string jsonText = response.Content.ReadAsStringAsync().Result;
                                JObject jsondata = (JObject)JsonConvert.DeserializeObject(jsonText);
                                summery = jsondata["summery"].Value<string>();
                                // A factor value of x,y comes back as [x,y]. The body must be a
                                // JSON object with summery and factor members.
                                factor = "[" + jsondata["factor"].Value<string>() + "]";

                                result = true;
                                break;
                            }
                        case HttpStatusCode.Unauthorized:
                            {
                                if (Refresh_Tokens(refresh_Old, out refreshNew))
                                {
                                    refresh_Old = refreshNew;
                                    // continue restarts the while loop, which redoes the id
                                    // encoding from the saved split array using the new token.
                                    continue;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                    }
                    return result;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Same flow as SendBeforePaymentCareer against BeforeSpecialService, but the ids are sent
        /// as given, without encryption.
        /// </summary>
        public bool SendBeforeSpecialService(string ids, string refresh_Old, out string summery, out string factor, out string refreshNew)
        {
            summery = "login";
            factor = "login";
            refreshNew = refresh_Old;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                        return false;
                }
                while (true)
                {
                    // Split inside the loop from the possibly rebuilt ids. With a trailing comma
                    // the rebuild gives the same text, so 4,9, stays 4,9, on every pass.
                    string[] id = ids.Split(",".ToCharArray());
                    if (id[0] != string.Empty)
                    {
                        ids = "";
                        // As in the career version, the piece after the last comma is dropped, so
                        // 4,9 becomes 4, before sending.
                        for (int i = 0; i < id.Length - 1; i++)
                        {
                            ids += id[i] + ",";
                        }
                    }
                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                    var response = _httpclient.GetAsync("/api/basa/BeforeSpecialService?userid=" + UserId + "&id=" + ids).Result;

                    bool result = false;
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.BadRequest:
                            summery = "no data";
                            factor = "no data";
                            break;
                        case HttpStatusCode.PaymentRequired:
                            break;
                        case HttpStatusCode.Forbidden:
                            break;

                        case HttpStatusCode.NotFound:
                            {
                                summery = "no data";
                                factor = "no data";
                                break;
                            }
                        case HttpStatusCode.OK:
                            {
                                string jsonText = response.Content.ReadAsStringAsync().Result;
                                JObject jsondata = (JObject)JsonConvert.DeserializeObject(jsonText);
                                summery = jsondata["summery"].Value<string>();
                                factor = "[" + jsondata["factor"].Value<string>() + "]";

                                result = true;
                                break;
                            }
                        case HttpStatusCode.Unauthorized:
                            {
                                if (Refresh_Tokens(refresh_Old, out refreshNew))
                                {
                                    refresh_Old = refreshNew;
                                    continue;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                    }
                    return result;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Saves a count for one item in the basket named by guid, then reads the basket back
        /// through GetBasket, whose result and refreshNew become this method's outputs. If the save
        /// succeeds but GetBasket fails, the method returns false with GetBasket's result text.
        /// </summary>
        public bool SendSaveBasket(string guid, string id, string num, string refresh_Old, out string result, out string refreshNew)
        {
            result = "no data";
            refreshNew = refresh_Old;

            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // Only id is encrypted. guid, num and UserId go into the query as given, so
                    // guid g1, num 2 and UserId 42 give guid=g1, the encrypted id, num=2 and
                    // userid=42.
                    var param = string.Format("guid={0}&id={1}&num={2}&userid={3}", guid, AppCode.Authenticating.EncryptDES(id.ToString()), num, UserId);
                    // A new request message is built on every pass, since HttpClient will not send
                    // the same HttpRequestMessage twice.
                    using (var request = new HttpRequestMessage(HttpMethod.Post, "/api/basa/SaveBasket?" + param))
                    {
                        try
                        {
                            _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);

                            var response = _httpclient.SendAsync(request).Result;
                            if (response.IsSuccessStatusCode)
                            {
                                // GetBasket does its own session check and 401 retry with
                                // refresh_Old, which already holds any token obtained above.
                                if (GetBasket(guid, refresh_Old, out result, out refreshNew))
                                {
                                    return true;
                                }
                            }
                            else if (response.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                if (Refresh_Tokens(refresh_Old, out refreshNew))
                                {
                                    refresh_Old = refreshNew;
                                    continue;
                                }
                                else
                                {
                                    result = "login";
                                    return false;
                                }

                            }
                            // Reached for a non-401 failure status, with result still "no data",
                            // and for a save whose follow-up GetBasket failed.
                            return false;
                        }
                        finally
                        {
                            if (request != null) request.Dispose();
                        }
                    }
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Posts obj as JSON to DeleteBasket after setting its UserId to the encrypted stored id.
        /// Any 2xx status gives "ok". A 401 refreshes and resends, and other failures return false
        /// with result still empty.
        /// </summary>
        public bool SendDeleteBasket(DomainClasses.DeleteBasketViewModel obj, string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // Set again on each pass, but the value does not change between passes because
                    // UserId stays fixed once known.
                    obj.UserId = AppCode.Authenticating.EncryptDES(UserId.ToString());
                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                    var body = new StringContent(
                            JsonConvert.SerializeObject(obj),
                            Encoding.UTF8,
                            "application/json");
                    Uri url = new Uri(portalName + "/api/basa/DeleteBasket");
                    // Success is judged by IsSuccessStatusCode, so any 2xx counts, not only the
                    // 200 that StatusCode requires.
                    var response = _httpclient.PostAsync(url, body).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        result = "ok";
                        return true;
                    }
                    else
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            if (Refresh_Tokens(refresh_Old, out refreshNew))
                            {
                                refresh_Old = refreshNew;
                                continue;
                            }
                            else
                            {
                                result = "login";
                                return false;
                            }
                        }
                        return false;
                    }
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Same flow as SendDeleteBasket, posting to AllDeleteBasket instead. The caller's obj is
        /// changed in place by the UserId assignment.
        /// </summary>
        public bool SendAllDeleteBasket(DomainClasses.DeleteBasketViewModel obj, string refresh_Old, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = string.Empty;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    // The user id is sent in encrypted form, the same form SendDeleteBasket uses.
                    obj.UserId = AppCode.Authenticating.EncryptDES(UserId.ToString());
                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                    var body = new StringContent(
                            JsonConvert.SerializeObject(obj),
                            Encoding.UTF8,
                            "application/json");
                    Uri url = new Uri(portalName + "/api/basa/AllDeleteBasket");
                    var response = _httpclient.PostAsync(url, body).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        result = "ok";
                        return true;
                    }
                    else
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            if (Refresh_Tokens(refresh_Old, out refreshNew))
                            {
                                refresh_Old = refreshNew;
                                continue;
                            }
                            else
                            {
                                result = "login";
                                return false;
                            }
                        }
                        return false;
                    }
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Posts a contact message with obj.UserId set to the stored id as plain decimal text,
        /// unlike the encrypted form the basket calls use. Any 2xx yields "ok". Other non-401
        /// statuses return false with result still "no data".
        /// </summary>
        public bool SendContactUs(DomainClasses.ContactUsViewModel obj, string refresh_Old, out string result, out string refreshNew)
        {
            result = "no data";
            refreshNew = refresh_Old;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    obj.UserId = UserId.ToString();
                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                    var body = new StringContent(
                            JsonConvert.SerializeObject(obj),
                            Encoding.UTF8,
                            "application/json");
                    Uri url = new Uri(portalName + "/api/basa/SendContactUs");
                    // The absolute URL comes from portalName, so the request goes to the most
                    // recently configured portal.
                    var response = _httpclient.PostAsync(url, body).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        result = "ok";
                        return true;
                    }
                    else
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            if (Refresh_Tokens(refresh_Old, out refreshNew))
                            {
                                refresh_Old = refreshNew;
                                continue;
                            }
                            else
                            {
                                result = "login";
                                return false;
                            }
                        }
                        return false;
                    }
                }
            }
            catch
            {
                result = "error";
                return false;
            }
        }
        /// <summary>
        /// Starts a career payment in two steps. FinalPayment with param=idcareer returns poID and
        /// cost, and GetPaymentComplete then turns them, with the same ids, into the text returned
        /// as url. If the second step fails url becomes "no data", and a failed refresh gives
        /// "login".
        /// </summary>
        public bool SendFinalPaymentCareer(string ids, long amount, string refresh_Old, out string url, out string refreshNew)
        {
            url = "no data";
            refreshNew = refresh_Old;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        url = "login";
                        return false;
                    }
                }
                while (true)
                {
                    string userid = "";

                    string[] id = ids.Split(",".ToCharArray());
                    if (id[0] != string.Empty)
                    {
                        userid = "";
                        for (int i = 0; i < id.Length - 1; i++)
                        {
                            userid += id[i] + ",";
                        }
                    }
                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                    // ids go into the query as the caller passed them and amount as a decimal
                    // number, so ids 5,7, and amount 1200 give id=5,7,&amount=1200.
                    var response = _httpclient.GetAsync("/api/basa/FinalPayment?userid=" + UserId + "&param=idcareer" + "&id=" + ids + "&amount=" + amount).Result;

                    if (response.IsSuccessStatusCode)
                    {
                        string jsonText = response.Content.ReadAsStringAsync().Result;
                        JObject jsondata = (JObject)JsonConvert.DeserializeObject(jsonText);
                        // The cost from the server, not the caller's amount, is what
                        // GetPaymentComplete sends. A cost of 0 there drops the whole query.
                        string poID = jsondata["poID"].Value<string>();
                        long cost = jsondata["cost"].Value<long>();


                        // GetPaymentComplete runs its own session check and 401 retry loop, and
                        // its refreshNew replaces this method's.
                        bool result = GetPaymentComplete(ids, poID, cost, refresh_Old, out url, out refreshNew);
                        if (result)
                        {
                            return true;
                        }
                        url = "no data";
                        return false;
                    }
                    else
                    {

                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            if (Refresh_Tokens(refresh_Old, out refreshNew))
                            {
                                refresh_Old = refreshNew;
                                continue;
                            }
                            else
                            {
                                url = "login";
                                return false;
                            }
                        }
                        // Other failure statuses keep url as "no data".
                        return false;
                    }
                }

            }
            catch
            {
                // The catch leaves url as it was, so an exception returns false with whatever url
                // held at that point.
                return false;
            }
        }
        /// <summary>
        /// Same two-step payment as SendFinalPaymentCareer, with param=idstore. Unlike that method,
        /// an exception here sets url to "error".
        /// </summary>
        public bool SendFinalPaymentSpecialService(string ids, long amount, string refresh_Old, out string url, out string refreshNew)
        {
            url = "no data";
            refreshNew = refresh_Old;
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        url = "login";
                        return false;
                    }
                }
                while (true)
                {
                    string userid = "";

                    string[] id = ids.Split(",".ToCharArray());
                    if (id[0] != string.Empty)
                    {
                        userid = "";
                        for (int i = 0; i < id.Length - 1; i++)
                        {
                            userid += id[i] + ",";
                        }
                    }
                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                    var response = _httpclient.GetAsync("/api/basa/FinalPayment?userid=" + UserId + "&param=idstore" + "&id=" + ids + "&amount=" + amount).Result;

                    if (response.IsSuccessStatusCode)
                    {
                        string jsonText = response.Content.ReadAsStringAsync().Result;
                        JObject jsondata = (JObject)JsonConvert.DeserializeObject(jsonText);
                        string poID = jsondata["poID"].Value<string>();
                        long cost = jsondata["cost"].Value<long>();

                        // The ids string given to FinalPayment is passed on unchanged, so both
                        // requests name the same items.
                        bool result = GetPaymentComplete(ids, poID, cost, refresh_Old, out url, out refreshNew);
                        if (result)
                        {
                            return true;
                        }
                        url = "no data";
                        return false;
                    }
                    else
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            if (Refresh_Tokens(refresh_Old, out refreshNew))
                            {
                                refresh_Old = refreshNew;
                                continue;
                            }
                            else
                            {
                                url = "login";
                                return false;
                            }
                        }
                        return false;
                    }
                }

            }
            catch
            {
                url = "error";
                return false;
            }
        }
        /// <summary>
        /// Posts a vote as JSON to v2/AddPollVote with obj.IP set to the stored user id as text.
        /// Any 2xx gives "ok", and a 401 refreshes and resends. Other statuses return false with an
        /// empty result, and an exception returns false without changing result.
        /// </summary>
        public bool SendPollVote(string refresh_Old, DomainClasses.AddPollVoteViewModel obj, out string result, out string refreshNew)
        {
            refreshNew = refresh_Old;
            result = "";
            try
            {
                if (UserId <= 0)
                {
                    if (Refresh_Tokens(refresh_Old, out refreshNew))
                    {
                        refresh_Old = refreshNew;
                    }
                    else
                    {
                        result = "login";
                        return false;
                    }
                }
                while (true)
                {
                    _httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Access_Token);
                    // The user id is written into the IP field on every pass. The caller's obj is
                    // changed in place.
                    obj.IP = UserId.ToString();
                    var body = new StringContent(
                            JsonConvert.SerializeObject(obj),
                            Encoding.UTF8,
                            "application/json");
                    Uri url = new Uri(portalName + "/api/basa/v2/AddPollVote");
                    var response = _httpclient.PostAsync(url, body).Result;

                    if (response.IsSuccessStatusCode)
                    {
                        result = "ok";
                        return true;
                    }
                    else
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            if (Refresh_Tokens(refresh_Old, out refreshNew))
                            {
                                refresh_Old = refreshNew;
                                continue;
                            }
                            else
                            {
                                result = "login";
                                return false;
                            }
                        }
                        return false;
                    }
                }

            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
