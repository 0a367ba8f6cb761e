/*
 * Wraps one HTTP call for a RestRequest. Create builds and configures an HttpWebRequest from the
 * request's URL string and JsonContext. MakeRequest sends it and stores the whole response body as
 * text. The result accessors decode that text lazily with JsonObject.JOM.Decode and cache the
 * decoded object. The expected order is Create, then MakeRequest, then JsonResult, IsKeySet,
 * IsArray or ResponseText; called before a successful MakeRequest, the accessors find no text and
 * report false or null.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Collections;
using RegistrationServerLibrary.Core.REST.Util;
using JsonObject = RegistrationServerLibrary.Core.REST.Util.JsonObject;

namespace RegistrationClientLibrary.Core.RestfulIo
{
    public class RestWebRequest
    {
        #region Private Members
        /// <summary>
        /// Null until Create succeeds for a valid request; IsValid and MakeRequest rely on that.
        /// </summary>
        private HttpWebRequest httpRequest;
        private RestRequest reqInfo;
        private string responseText;
        /// <summary>
        /// Cache of the decoded response; once it is set, TryDecode never decodes again, even if a
        /// later MakeRequest replaces responseText.
        /// </summary>
        private object jsonResult;
        
        #endregion

        #region Non-Public Members

        public RestWebRequest()
        {
            httpRequest = null;
            reqInfo = null;
        }

        public static RestWebRequest Create(RestRequest requestItem)
        {
            RestWebRequest nw = new RestWebRequest();
            // An invalid request yields an instance with both fields null, so IsValid is false and
            // MakeRequest returns false instead of throwing.
            if (!requestItem.IsValid)
                return nw;
                

            nw.httpRequest = (HttpWebRequest)WebRequest.Create(requestItem.ToString());
            // A non-empty JsonContext makes this a form-encoded POST whose body MakeRequest
            // writes; otherwise it is a GET with no body.
            if (!string.IsNullOrEmpty(requestItem.JsonContext))
            {
                nw.httpRequest.Method = "post";
                nw.httpRequest.ContentType = "application/x-www-form-urlencoded";
            }
            else
            {
                nw.httpRequest.Method = "get";
                nw.httpRequest.ContentType = "text/html";                
            }
            
            nw.httpRequest.UserAgent = "RSCL1.0";
            nw.reqInfo = requestItem;
            return nw;
        }

        private bool TryDecode()
        {            
            // Decoding happens at most once; a failed decode leaves jsonResult null, so the next
            // call tries again.
            if (jsonResult == null)
            {
                if (string.IsNullOrEmpty(responseText))
                    return false;
                try
                {
                    jsonResult = JsonObject.JOM.Decode(responseText,true);
                    return true;
                }
                catch
                {
                    return false;
                }                
            }
            return true;
        }
        #endregion

        #region Public Members

        /// <summary>
        /// if return false request item is not correcrt
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (reqInfo == null || httpRequest == null)
                    return false;
                return true;
            }
        }

        public bool MakeRequest()
        {
            if(!IsValid)
                return false;
            try
            {   
                // ContentLength must be set from the UTF-8 byte count before the request stream is
                // opened; e.g. a context of three ASCII characters and one two-byte character is 5
                // bytes, not 4.
                if (!string.IsNullOrEmpty(reqInfo.JsonContext))
                {
                    byte[] byteArray = Encoding.UTF8.GetBytes(reqInfo.JsonContext);
                    httpRequest.ContentLength = byteArray.Length;
                    using (Stream streamWriter = httpRequest.GetRequestStream())
                    {
                        streamWriter.Write(byteArray, 0, byteArray.Length);
                        streamWriter.Close();
                    }
                }
                using (StreamReader sr = new StreamReader(httpRequest.GetResponse().GetResponseStream()))
                {
                    responseText = sr.ReadToEnd();                
                }
            }
            catch (Exception)
            {
                // Any failure, including the WebException that GetResponse throws for an error
                // status, leaves responseText unchanged and reports false.
                return false;
            }
            return true;
        }

        public T JsonResult<T>()
        {
            try
            {
                // The decode result is ignored; if decoding failed, jsonResult is null, so a
                // reference type T comes back as null while a value type T ends in the exception
                // below.
                TryDecode();
                return (T)jsonResult;
            }
            catch
            {
                // A cast to a type that does not match the decoded object also lands here.
                throw new Exception("Invalid JSON result");
            }
        }

        public bool IsKeySet
        {
            get
            {
                if (!TryDecode())
                    return false;
                // True only when the decoded object is a Hashtable; IsArray below makes the same
                // check for ArrayList.
                return ResultType == typeof(Hashtable);
            }
        }

        public bool IsArray
        {
            get
            {
                if (!TryDecode())
                    return false;
                return ResultType == typeof(ArrayList);
            }
        }

        public Type ResultType
        {
            get
            {
                // Does not decode by itself, so it returns null until JsonResult, IsKeySet or
                // IsArray has run a successful decode.
                if (jsonResult != null)
                    return jsonResult.GetType();
                return null;
            }
        }

        public string ResponseText
        {
            get
            {
                return responseText;
            }
        }
        #endregion
    }
}
