/*
 * Offers M, which the managers call with failures, and ToAppCenter, which gathers a web response's
 * message and result plus two stored client identifiers into a dictionary and builds an Exception
 * from the result text.
 */
using System;
using System.Collections.Generic;
using Talrira.Common.Web;
namespace Zenmelio.Helpers
{
    static class Log
    {
        public static void M(object m) {}
        
        public static void ToAppCenter<T>(WebResponse<T> webResponse){
            var aExeption = webResponse.Result.ToString();
            // Preferences.Get returns the empty default when the key is not stored.
            var aClientId = Xamarin.Essentials.Preferences.Get("clientID", "");
            var aClientUID = Xamarin.Essentials.Preferences.Get("ClientUID", "");
            var aProps = new Dictionary<string, string>
            {
                { "webResponse.Message", webResponse.Message },
                { "webResponse.Result", webResponse.Result.ToString()},
                { "clientId", aClientId},
                { "clientUID", aClientUID},
            };
        
            var exc = new Exception(aExeption);
        }
    }
}
