// Stand-in for VupCommWrapper, the client of the version-update server. There is no update server
// here: every query ends at once with HTTP status 0 and exist_file 0, the answer that tells the
// caller (VupHelper.IsLatestVersion) that the version it runs is the current one, so no update.
using System;

namespace VupCommWrapper
{
    public class VUPAPICOMINFO_Wrapper
    {
        public int http_status;
    }

    public class VUPAPIQUERYRESULT_Wrapper
    {
        public VUPAPICOMINFO_Wrapper cominfo = new VUPAPICOMINFO_Wrapper();

        /// <summary>0: the queried version's file is on the server (current), 1: it is not.</summary>
        public int exist_file;
    }

    public class VupFileDownloaderWrapper : IDisposable
    {
        private bool _initialized;

        public bool Init(string proxyAddress, ushort proxyPort, bool useSsl, string userAgent)
        {
            _initialized = true;
            return true;
        }

        /// <summary>Fails (GetLastError 1) only when Init was not called first.</summary>
        public bool QueryExistenceFile(string softwareId, string clientId, string version)
        {
            return _initialized;
        }

        /// <summary>Returns true when the query has ended; res then holds its result.</summary>
        public bool WaitQueryExistenceFile(VUPAPIQUERYRESULT_Wrapper res)
        {
            res.cominfo.http_status = 0;
            res.exist_file = 0;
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
    }
}
