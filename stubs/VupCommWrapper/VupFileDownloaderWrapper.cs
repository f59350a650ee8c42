// Stand-in for VupCommWrapper, the client of the version-update server. A query asks the update service of the
// stand-in server (stubs/Server: GET <VUPCOMM_SERVER>/installer, the environment variable naming its address) which
// installer version it offers and compares the queried version with it: exist_file 0 when the queried version is
// not older, which the caller (VupHelper.IsLatestVersion) takes for current, 1 when the server offers a newer one
// (an update exists). Without an answer the query ends with the HTTP status of the failure (-1: no server reached).
using System;
using System.Net;
using System.Threading.Tasks;

namespace VupCommWrapper
{
    public class VUPAPICOMINFO_Wrapper
    {
        /// <summary>0 once the server has answered, else the HTTP status of the failure.</summary>
        public int http_status;
    }

    public class VUPAPIQUERYRESULT_Wrapper
    {
        public VUPAPICOMINFO_Wrapper cominfo = new VUPAPICOMINFO_Wrapper();

        /// <summary>0: the queried version is not older than the one offered (current), 1: a newer one is offered.</summary>
        public int exist_file;
    }

    public class VupFileDownloaderWrapper : IDisposable
    {
        private bool _initialized;
        private IWebProxy _proxy;
        private Task<VUPAPIQUERYRESULT_Wrapper> _query;

        public bool Init(string proxyAddress, ushort proxyPort, bool useSsl, string userAgent)
        {
            _proxy = string.IsNullOrEmpty(proxyAddress) ? null : new WebProxy(proxyAddress, proxyPort);
            _initialized = true;
            return true;
        }

        /// <summary>Starts the query; fails (GetLastError 1) only when Init was not called first.</summary>
        public bool QueryExistenceFile(string softwareId, string clientId, string version)
        {
            if (_initialized)
            {
                _query = Task.Run(() => Query(softwareId, clientId, version));
            }
            return _initialized;
        }

        /// <summary>Returns true when the query has ended; res then holds its result.</summary>
        public bool WaitQueryExistenceFile(VUPAPIQUERYRESULT_Wrapper res)
        {
            if (!_query.IsCompleted)
            {
                return false;
            }
            res.cominfo.http_status = _query.Result.cominfo.http_status;
            res.exist_file = _query.Result.exist_file;
            return true;
        }

        public int GetLastError()
        {
            return _initialized ? 0 : 1;
        }

        public bool Exit()
        {
            _initialized = false;
            return true;
        }

        public void Dispose()
        {
        }

        private VUPAPIQUERYRESULT_Wrapper Query(string softwareId, string clientId, string version)
        {
            VUPAPIQUERYRESULT_Wrapper res = new VUPAPIQUERYRESULT_Wrapper();
            string server = Environment.GetEnvironmentVariable("VUPCOMM_SERVER");
            try
            {
                if (string.IsNullOrEmpty(server))
                {
                    throw new WebException("VUPCOMM_SERVER names no update server");
                }
                using (WebClient client = new WebClient { Proxy = _proxy })
                {
                    string offered = client.DownloadString(server.TrimEnd('/') + "/installer?softwareId="
                        + Uri.EscapeDataString(softwareId ?? "") + "&clientId=" + Uri.EscapeDataString(clientId ?? ""));
                    res.exist_file = new Version(version) < new Version(offered.Trim()) ? 1 : 0;
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                res.cominfo.http_status = response != null ? (int)response.StatusCode : -1;
            }
            return res;
        }
    }
}
