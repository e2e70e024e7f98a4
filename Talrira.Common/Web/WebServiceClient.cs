/*
 * Sends JSON or form-encoded HTTP requests through Flurl to a URL the caller sets, and turns each
 * reply into a TWebResponse. The caller sets URL, and optionally Timeout, before calling GetJson,
 * PostJson or PostUrlEncoded. Each call applies the timeout, and the overloads that take a token
 * add a bearer token. Caught exceptions go to HandleException, which returns a TWebResponse
 * carrying a ResultCode and the exception message instead of throwing. Current hands out one
 * shared client per pair of type arguments.
 */
using Flurl;
using Flurl.Http;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Flurl.Http.Content;

namespace Talrira.Common.Web
{
    public class WebServiceClient<TWebRequest, TWebResponse> where TWebResponse : IWebResponse
    {
        public virtual TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(8);

        /// <summary>
        /// Static fields exist once per closed generic type, so each TWebRequest/TWebResponse pair
        /// gets its own shared client.
        /// </summary>
        protected static WebServiceClient<TWebRequest, TWebResponse> instance = null;

        public virtual string URL { get; set; }

        /// <summary>
        /// Returns this so calls can chain; SetTimeout(2500) gives a 2.5-second limit.
        /// </summary>
        public WebServiceClient<TWebRequest, TWebResponse> SetTimeout(int milliseconds)
        {
            this.Timeout = TimeSpan.FromMilliseconds(milliseconds);
            return this;
        }

        public virtual async Task<TWebResponse> GetJson(string bearerToken)
        {
            try
            {
                return await this
                .URL
                .WithTimeout(this.Timeout)
                .WithOAuthBearerToken(bearerToken)
                .GetJsonAsync<TWebResponse>();
            }
            catch (FlurlHttpException fhe)
            {
                // Only FlurlHttpException is caught here; other exceptions reach the caller
                // instead of becoming a response.
                return HandleException(fhe);
            }
        }

        public virtual async Task<TWebResponse> GetJson()
        {
            try
            {
                return await this
                .URL
                .WithTimeout(this.Timeout)
                .GetJsonAsync<TWebResponse>();
            }
            catch (Exception e)
            {
                return HandleException(e);
            }
        }

        public virtual async Task<TWebResponse> PostJson(TWebRequest request, string bearerToken)
        {
            try
            {
                // Flurl serializes the request object as the JSON body, and the reply body is read
                // as text and parsed with Newtonsoft.Json.
                return JsonConvert.DeserializeObject<TWebResponse>(
                    await (
                    await this.URL.WithTimeout(this.Timeout)
                    .WithOAuthBearerToken(bearerToken)
                    .PostJsonAsync(request)).Content.ReadAsStringAsync());
            }
            catch (Exception e)
            {
                return HandleException(e);
            }
        }

        public virtual async Task<TWebResponse> PostJson(TWebRequest request)
        {
            try
            {
                return JsonConvert.DeserializeObject<TWebResponse>(
                    await (
                    await this.URL.WithTimeout(this.Timeout)
                        .PostJsonAsync(request)).Content.ReadAsStringAsync());
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return HandleException(e);
            }
        }
        /// <summary>
        /// Properties of requestData become form fields, so new { username = "a" } posts
        /// username=a; the reply is still parsed as JSON.
        /// </summary>
        public virtual async Task<TWebResponse> PostUrlEncoded(object requestData)
        {
            try
            {
                return JsonConvert.DeserializeObject<TWebResponse>(
                    await (
                    await this.URL.WithTimeout(this.Timeout)
                        .PostUrlEncodedAsync(requestData)).Content.ReadAsStringAsync());
            }
            catch (Exception e)
            {
                return HandleException(e);
            }
        }

        private TWebResponse HandleException(Exception exception)
        {
            // Requires TWebResponse to have a public parameterless constructor.
            TWebResponse fail = Activator.CreateInstance<TWebResponse>();

            if (exception is FlurlHttpException)
            {
                fail.Result = ResultCode.Failure;

                // Status 401 converts to the text Unauthorized. A timeout carries no status, so it
                // fails this test and reaches the timeout branch.
                if ((exception as FlurlHttpException).Call?.HttpStatus.ToString() == "Unauthorized")
                {
                    fail.Result = ResultCode.Unauthorized;
                }
                else if (exception is FlurlHttpTimeoutException)
                {
                    fail.Result = ResultCode.Timeout;
                }
            }
            else
            {
                fail.Result = ResultCode.Failure;
            }

            fail.Message = exception.Message;

            return fail;
        }

        public static WebServiceClient<TWebRequest, TWebResponse> Current
        {
            get
            {
                // Created on the first read and reused afterwards; the instance is always the base
                // WebServiceClient type.
                instance = instance ?? new WebServiceClient<TWebRequest, TWebResponse>();

                return instance;
            }
        }
    }
}
