using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace YoudaoQuery
{
    /// <summary>
    /// Talks to the document-translation service at the ServiceUrl setting. Each download carries
    /// a Tuple of its DownloadType and a string as user state: the page index, the file to
    /// export to, or the path to save the web front's zip at.
    /// </summary>
    public class HttpQueryEngine : WebClient
    {
        public enum DownloadType
        {
            eGetPage,
            eGetDocument,
            ePayStatus,
            eGetQRCode,
            eGenDocument,
            eQueryProgress,
            eGetResource
        }

        /// <summary>
        /// When set, each request and its answer are written to the console.
        /// </summary>
        public bool Debug { get; set; }

        public void UploadDocumentForTranslateAsync(string strFileName, byte[] data, string srcLang, string dstLang, bool bCompress)
        {
            string query = string.Format("upload?name={0}&from={1}&to={2}&compress={3}",
                                         HttpUtility.UrlEncode(strFileName), srcLang, dstLang, bCompress);
            UploadDataAsync(ServiceUri(query), "POST", data);
        }

        public void GetPageAsync(string strKey, int idx)
        {
            Download("page?key=" + strKey + "&idx=" + idx, DownloadType.eGetPage, idx.ToString());
        }

        public void GenerateDocumentAsync(string strKey)
        {
            Download("generate?key=" + strKey, DownloadType.eGenDocument, strKey);
        }

        public void QueryProgressAsync(string strKey)
        {
            Download("progress?key=" + strKey, DownloadType.eQueryProgress, strKey);
        }

        public void GetPayStatusAsync(string strKey)
        {
            Download("paystatus?key=" + strKey, DownloadType.ePayStatus, strKey);
        }

        public void GetPayQRCodeAsync(string strKey, string strUserId)
        {
            Download("qrcode?key=" + strKey + "&uid=" + strUserId, DownloadType.eGetQRCode, strKey);
        }

        public void ExportDocumentAsync(string strKey, string strFileName)
        {
            Download("export?key=" + strKey, DownloadType.eGetDocument, strFileName);
        }

        /// <summary>
        /// Downloads the web front as a zip into the last folder GetWebResourceDir looks in.
        /// </summary>
        public void UpdateWebFrontAsync(string strVersion)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                      "Galsadex", "OfficeAddIns", strVersion);
            Download("webfront?version=" + strVersion, DownloadType.eGetResource, Path.Combine(dir, "web.zip"));
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            if (Debug)
                Console.WriteLine("request: " + address);
            return base.GetWebRequest(address);
        }

        protected override void OnUploadDataCompleted(UploadDataCompletedEventArgs e)
        {
            if (Debug)
                WriteAnswer(e);
            base.OnUploadDataCompleted(e);
        }

        protected override void OnDownloadDataCompleted(DownloadDataCompletedEventArgs e)
        {
            if (Debug)
                WriteAnswer(e);
            base.OnDownloadDataCompleted(e);
        }

        private void Download(string query, DownloadType type, string state)
        {
            DownloadDataAsync(ServiceUri(query), Tuple.Create(type, state));
        }

        private static Uri ServiceUri(string query)
        {
            return new Uri(global::YdWordAddIn.Properties.Settings.Default.ServiceUrl + query);
        }

        /// <summary>
        /// JSON answers are written whole; a file is written as its length.
        /// </summary>
        private static void WriteAnswer(System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                Console.WriteLine("answer: " + (e.Cancelled ? "cancelled" : e.Error.Message));
                return;
            }
            byte[] result = e is UploadDataCompletedEventArgs ? ((UploadDataCompletedEventArgs)e).Result
                                                                 : ((DownloadDataCompletedEventArgs)e).Result;
            Console.WriteLine("answer: " + (result.Length > 0 && result[0] == '{' ? Encoding.UTF8.GetString(result)
                                                                                  : result.Length + " bytes"));
        }
    }
}
