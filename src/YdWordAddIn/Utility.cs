using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace YdWordAddIn
{
    public static class Utility
    {
        /// <summary>
        /// Sends a usage line ("&amp;action=...&amp;type=...") to the service's log endpoint. It has
        /// its own client, since the query engine may be busy, and does not wait for the answer.
        /// </summary>
        public static void SendLog(string query)
        {
            WebClient client = new WebClient();
            client.DownloadDataCompleted += (s, e) => client.Dispose();
            client.DownloadDataAsync(new Uri(Properties.Settings.Default.ServiceUrl + "log?uid=" + GetUniqueID() + query));
        }

        public static Bitmap ResizeImage(Bitmap image, Size size)
        {
            Bitmap result = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, new Rectangle(Point.Empty, size));
            }
            return result;
        }

        /// <summary>
        /// The same id for this user on this machine every time.
        /// </summary>
        public static string GetUniqueID()
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "\\" + Environment.UserName));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
