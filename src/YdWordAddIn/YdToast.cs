/*
 * Shows short-lived, borderless message windows. ShowToast builds a toast sized to its text,
 * numbers it, keeps it in a static pool, shows it on top and starts its timer. When the timer
 * ticks, the toast stops the timer, closes and removes itself from the pool by that number.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace YdWordAddIn
{
    public partial class YdToast : Form
    {
        private static int s_globalId = 0;
        /// <summary>
        /// Holds a reference to each toast shown through ShowToast until its timer ticks.
        /// </summary>
        private static Dictionary<int, YdToast> s_toastPool = new Dictionary<int, YdToast>();

        private int m_toastId;
        private Timer m_timer;

        public YdToast(string strMsg, int life)
        {
            InitializeComponent();
            m_timer = new Timer();
            // life is in milliseconds, and the Forms timer rejects zero or negative intervals.
            m_timer.Interval = life;
            m_timer.Tick += (c, e) =>
            {
                m_timer.Stop();
                Close();
                s_toastPool.Remove(m_toastId);
            };

            YdToastMessage.Text = strMsg;
            Size messageSize = TextRenderer.MeasureText(strMsg, YdToastMessage.Font);
            float dpiScale = Globals.Ribbons.YdWordRibbonBar.GetDpiScale();
            // Adds 40 px scaled for padding, so 200 px of text at scale 1.25 gives a width of 250.
            this.Width = messageSize.Width + (int)(40.0f * dpiScale);
            // Height is the text height plus the two 16 px margin rows at 96 DPI, scaled; a
            // 19 px line at scale 1.5 gives a 67 px client area.
            this.ClientSize = new Size(this.ClientSize.Width, messageSize.Height + (int)(32.0f * dpiScale));
        }

        public static YdToast ShowToast(string strMsg, int interval)
        {
            YdToast toast = new YdToast(strMsg, interval);
            // Ids start at 1 and are set before Show, so the Tick handler reads the right key when
            // it removes the toast.
            toast.m_toastId = ++s_globalId;
            s_toastPool.Add(toast.m_toastId, toast);

            toast.Show();
            toast.TopMost = true;
            // The timer starts only after Show, so the toast's life is counted from when it
            // appears.
            toast.m_timer.Start();

            return toast;
        }
    }
}
