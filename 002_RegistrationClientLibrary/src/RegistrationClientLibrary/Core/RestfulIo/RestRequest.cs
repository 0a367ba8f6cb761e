/*
 * Builds a REST call address from a domain, a namespace path, a function name and optional JSON
 * text. The request also holds named query arguments, each of which can carry several values. The
 * constructor validates and normalizes the parts once. AddArgument fills the argument dictionary,
 * PassingMethod classifies the request from what it holds, and ToString joins everything into a
 * URL. The JSON text is stored but never appears in that URL.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RegistrationClientLibrary.Core.RestfulIo
{
    [System.Serializable]
    public class RestRequest
    {
        private Dictionary<string, List<string>> argumentList;

        public RestRequest(string domain, string nameSpace, string func, string jsonContext)
        {
            // A missing domain, namespace or function leaves IsValid false, and the constructor
            // returns before any property is set or the argument dictionary is created.
            IsValid = true;

            if (String.IsNullOrEmpty(domain) || String.IsNullOrEmpty(nameSpace) || String.IsNullOrEmpty(func))
            {
                IsValid = false;
                return;
            }

            Domain = domain;
            Namespace = nameSpace;
            Function = func;
            JsonContext = jsonContext;

            if (!Domain.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !Domain.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Domain = "http://" + Domain;
            }

            if (!Namespace.StartsWith("/"))
            {
                Namespace = "/" + Namespace;
            }

            if (!Namespace.EndsWith("/"))
            {
                Namespace += "/";
            }

            // Only valid requests get an argument dictionary. AddArgument and ToString check
            // IsValid before they use it.
            argumentList = new Dictionary<string, List<string>>();
        }

        public RestRequest(string domain, string nameSpace, string func): this(domain, nameSpace, func, null){ }

        /// <summary>
        /// An empty JSON string counts as no JSON. With neither JSON nor arguments the result is
        /// PassByQueryString.
        /// </summary>
        public RestParameterPassingMethod PassingMethod
        {
            get
            {
                bool hasJsonObj = !String.IsNullOrEmpty(JsonContext);
                bool hasArgs = argumentList.Count > 0;

                if (hasJsonObj && hasArgs)
                {
                    return RestParameterPassingMethod.Mixed;
                }

                if (hasJsonObj)
                {
                    return RestParameterPassingMethod.PassByJson;
                }

                return RestParameterPassingMethod.PassByQueryString;
            }
        }

        public string Name { get; set; }
        public string Domain { get; private set; }
        public string Namespace { get; private set; }
        public string Function { get; private set; }
        public string JsonContext { get; private set; }
        public Dictionary<string, List<string>> ArgumentList { get { return argumentList; } }

        public bool AddArgument(string argumentName, object value)
        {
            // A null object becomes an empty string. Any other object is stored as its ToString
            // text.
            string valueStr = value == null ? "" : value.ToString();

            return AddArgument(argumentName, valueStr);
        }

        public bool AddArgument(string argumentName, string value)
        {
            if (!IsValid)
            {
                return false;
            }

            if (String.IsNullOrEmpty(argumentName))
            {
                return false;
            }

            List<string> valueList;

            // Repeated names do not replace earlier values. They append in call order, so adding
            // "a" twice yields "a=x&a=y" in the URL.
            if (argumentList.ContainsKey(argumentName))
            {
                valueList = argumentList[argumentName];
                valueList.Add(value);
            }
            else
            {
                valueList = new List<string>();
                valueList.Add(value);
                argumentList.Add(argumentName, valueList);
            }

            return true;
        }

        public bool IsValid { get; private set; }

        /// <summary>
        /// Returns an empty string for an invalid request. Otherwise it returns domain, namespace
        /// and function, and adds the query string only when arguments exist and the method is
        /// query-string or mixed.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            if (!IsValid)
            {
                return String.Empty;
            }

            sb.Append(Domain);
            sb.Append(Namespace);
            sb.Append(Function);

            if (PassingMethod == RestParameterPassingMethod.PassByQueryString || PassingMethod == RestParameterPassingMethod.Mixed)
            {
                if (ArgumentList.Count > 0)
                {
                    sb.Append('?');

                    // k counts keys so '&' separates keys but never trails the last one; a=[1,2],
                    // b=[3] gives "?a=1&a=2&b=3". Key order follows the dictionary's enumeration.
                    // Values are escaped, so "a+b&c" reaches the server as one value.
                    int k = 0;
                    foreach (string key in ArgumentList.Keys)
                    {
                        List<string> values = ArgumentList[key];
                        for (int i = 0; i < values.Count; i++)
                        {
                            sb.AppendFormat("{0}={1}", key, Uri.EscapeDataString(values[i] ?? ""));
                            // Separates values of the same key. The check at the end of the key
                            // loop separates one key from the next.
                            if (i != (values.Count - 1))
                            {
                                sb.Append('&');
                            }
                        }

                        if (k != (ArgumentList.Keys.Count - 1))
                        {
                            sb.Append('&');
                        }
                        k++;
                    }
                }
            }

            return sb.ToString();
        }
    }
}
