// Stand-in for the document-translation service, which is not on this machine: an HttpListener
// on 127.0.0.1 that keeps each uploaded .docx under a new key, reads its paragraphs and answers
// the add-in's requests, writing each request and each usage-log line to its output. It does not
// translate: a paragraph's stand-in translation is its text marked with the target language,
// "[en] ...". It is also a billing stand-in: a document stays unpaid until a test's own
// in-process call to MarkPaid; no request, start option or setting pays.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;
using QRCoder;
using WordHost;

namespace TranslationService
{
    public sealed class TranslationServer
    {
        public const string DefaultPrefix = "http://127.0.0.1:8790/";
        public const int ParagraphsPerPage = 5;
        private const int PaidStatus = 805;
        private const int UnpaidStatus = 804;

        private readonly HttpListener m_listener = new HttpListener();
        private readonly TextWriter m_output;
        private readonly byte[] m_webFrontZip;
        private readonly ConcurrentDictionary<string, UploadedDocument> m_documents =
            new ConcurrentDictionary<string, UploadedDocument>();

        /// <summary>
        /// The web front's zip is built now from its folder, whose name becomes the zip's folder.
        /// </summary>
        public TranslationServer(string prefix, string webFrontDir, TextWriter output)
        {
            m_listener.Prefixes.Add(prefix);
            m_output = TextWriter.Synchronized(output);
            string zipPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
            ZipFile.CreateFromDirectory(webFrontDir, zipPath, CompressionLevel.Optimal, true);
            m_webFrontZip = File.ReadAllBytes(zipPath);
            File.Delete(zipPath);
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : DefaultPrefix;
            string webFrontDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web");
            new TranslationServer(prefix, webFrontDir, Console.Out).Start();
            Console.WriteLine("translation service stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(() =>
            {
                while (m_listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = m_listener.GetContext();
                    }
                    catch (HttpListenerException)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_listener.Stop();
        }

        /// <summary>
        /// The billing stand-in's only way to pay: for tests, in-process.
        /// </summary>
        public void MarkPaid(string key)
        {
            m_documents[key].Paid = true;
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            m_output.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery);
            string key = request.QueryString["key"] ?? "";
            UploadedDocument document;
            m_documents.TryGetValue(key, out document);
            string endpoint = request.Url.AbsolutePath.Trim('/');
            byte[] answer;
            switch (endpoint)
            {
                case "upload":
                    answer = Upload(request);
                    break;
                case "log":
                    m_output.WriteLine("log: " + request.Url.Query.TrimStart('?'));
                    answer = new byte[0];
                    break;
                case "webfront":
                    answer = m_webFrontZip;
                    break;
                case "page":
                case "generate":
                case "progress":
                case "paystatus":
                case "qrcode":
                case "export":
                    answer = document == null ? Json(new { errorcode = 107 }) : Answer(endpoint, request, document);
                    break;
                default:
                    context.Response.StatusCode = 404;
                    answer = new byte[0];
                    break;
            }
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        /// <summary>
        /// 100: no readable .docx; 111: no text in it.
        /// </summary>
        private byte[] Upload(HttpListenerRequest request)
        {
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            byte[] docx = body.ToArray();
            List<string> paragraphs = DocxText.ReadParagraphs(docx);
            if (paragraphs == null)
                return Json(new { errorcode = 100 });
            UploadedDocument document = new UploadedDocument
            {
                Docx = docx,
                Paragraphs = paragraphs.Where(p => p.Trim().Length > 0).ToList(),
                To = request.QueryString["to"]
            };
            if (document.Paragraphs.Count == 0)
                return Json(new { errorcode = 111 });
            string key = Guid.NewGuid().ToString("N");
            m_documents[key] = document;
            return Json(new
            {
                errorcode = 0,
                charCount = document.CharCount,
                key,
                parsePage = document.PageCount
            });
        }

        private byte[] Answer(string endpoint, HttpListenerRequest request, UploadedDocument document)
        {
            switch (endpoint)
            {
                case "page":
                    int page;
                    if (!int.TryParse(request.QueryString["idx"], out page) || page < 1 || page > document.PageCount)
                        return Json(new { errorcode = 205 });
                    return Json(new
                    {
                        errorcode = 0,
                        page,
                        pageCount = document.PageCount,
                        paragraphs = document.Paragraphs.Skip((page - 1) * ParagraphsPerPage).Take(ParagraphsPerPage)
                            .Select(p => new { source = p, translation = document.Translate(p) })
                    });
                case "generate":
                    return Json(new { errorcode = 0 });
                case "progress":
                    if (!document.Paid)
                        return Json(new { errorcode = 0, pay = 0 });
                    return Json(new { errorcode = 0, translate = Math.Min(100, 40 * ++document.ProgressQueries) });
                case "paystatus":
                    // A long poll: an unpaid answer waits about a second for the payment.
                    for (int i = 0; i < 10 && !document.Paid; ++i)
                        Thread.Sleep(100);
                    return Json(new { errorcode = 0, docstatus = document.Paid ? PaidStatus : UnpaidStatus });
                case "qrcode":
                    string cost = (document.CharCount * 0.05m).ToString("0.00");
                    string order = "order=" + request.QueryString["key"] + "&uid=" + request.QueryString["uid"] + "&cost=" + cost;
                    using (QRCodeData data = new QRCodeGenerator().CreateQrCode(order, QRCodeGenerator.ECCLevel.M))
                    {
                        return Json(new { errorcode = 0, qrcode = Convert.ToBase64String(new PngByteQRCode(data).GetGraphic(4)), cost });
                    }
                default:
                    return document.Paid ? document.TranslatedDocx() : Json(new { errorcode = 501 });
            }
        }

        private static byte[] Json(object value)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
        }

        private sealed class UploadedDocument
        {
            public byte[] Docx;
            public List<string> Paragraphs;
            public string To;
            public volatile bool Paid;
            public int ProgressQueries;

            public int CharCount
            {
                get { return Paragraphs.Sum(p => p.Length); }
            }

            public int PageCount
            {
                get { return (Paragraphs.Count + ParagraphsPerPage - 1) / ParagraphsPerPage; }
            }

            public string Translate(string paragraph)
            {
                return "[" + To + "] " + paragraph;
            }

            /// <summary>
            /// The uploaded .docx with each paragraph's text replaced by its translation.
            /// </summary>
            public byte[] TranslatedDocx()
            {
                MemoryStream stream = new MemoryStream();
                stream.Write(Docx, 0, Docx.Length);
                using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Update, true))
                {
                    ZipArchiveEntry entry = zip.GetEntry("word/document.xml");
                    XDocument xml;
                    using (Stream entryStream = entry.Open())
                        xml = XDocument.Load(entryStream);
                    foreach (XElement paragraph in xml.Descendants(DocxText.W + "p"))
                    {
                        List<XElement> texts = paragraph.Descendants(DocxText.W + "t").ToList();
                        string text = string.Concat(texts.Select(t => t.Value));
                        if (text.Trim().Length == 0)
                            continue;
                        texts[0].Value = Translate(text);
                        texts.Skip(1).ToList().ForEach(t => t.Remove());
                    }
                    entry.Delete();
                    using (Stream entryStream = zip.CreateEntry("word/document.xml").Open())
                        xml.Save(entryStream);
                }
                return stream.ToArray();
            }
        }
    }
}
