/*
 * Client for a SOAP trial service whose endpoint comes from the TrialUrl app setting. Each of the
 * three calls sends the caller-set HeaderValue as a SOAP header.
 */
using System.Configuration;
using System.Web.Services.Protocols;

namespace QuaviNor.Reg.Trial
{
    public class Header : SoapHeader
    {
        public string s1, s2;
    }

    [System.Web.Services.WebServiceBinding(Namespace = "http://tempuri.org/")]
    public class Trial : SoapHttpClientProtocol
    {
        /// <summary>
        /// Static, so it is read once and every instance shares the same URL.
        /// </summary>
        static string trialUrl = ConfigurationManager.AppSettings["TrialUrl"];

        public Header HeaderValue;

        public Trial()
        {
            Url = trialUrl;
        }

        [SoapDocumentMethod, SoapHeader("HeaderValue")]
        public string t1(string version)
        {
            // Invoke returns an array of results, and element 0 holds the method's return value.
            return (string)Invoke("t1", new object[] { version })[0];
        }

        [SoapDocumentMethod, SoapHeader("HeaderValue")]
        public void t2(string trialid)
        {
            Invoke("t2", new object[] { trialid });
        }

        [SoapDocumentMethod, SoapHeader("HeaderValue")]
        public string t3(string trialid)
        {
            return (string)Invoke("t3", new object[] { trialid })[0];
        }
    }
}
