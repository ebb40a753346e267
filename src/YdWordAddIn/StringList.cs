/*
 * Groups fixed Simplified Chinese user text as public constants: a window title, a busy warning
 * and a save-first warning, progress steps, one message for each kind of failure, and a payment
 * prompt, plus a file-name suffix and a relative page path. Because these are const, each value is
 * compiled into every assembly that reads it, so changing one means rebuilding those assemblies.
 */
namespace YdWordAddIn
{
    /// <summary>
    /// The strings the ribbon and the pane show, and the web front's page.
    /// </summary>
    public static class StringList
    {
        public const string MbTitle = "云帆翻译";
        public const string MbTranslating = "正在翻译中，请稍候再试";
        public const string MbNeedSave = "请先保存文档，再进行翻译";
        public const string MbErrorFormat = "仅支持翻译 .docx 格式的文档，请另存为 .docx 后再试";
        public const string Uploading = "正在上传文档...";
        public const string GettingResult = "正在获取翻译结果...";
        public const string DocExporting = "正在导出文档...";
        public const string NetworkErrorMsg = "网络连接失败，请检查网络后重试";
        public const string ExportSuccess = "文档导出成功";
        public const string ExportTail = "_译文";
        public const string DocParseFailed = "文档解析失败";
        public const string DocEmpty = "文档内容为空";
        public const string DocTransFailed = "文档翻译失败";
        public const string DocTransIllegalSrcLang = "不支持文档的源语言";
        public const string DocTransMaxFreePage = "已超出免费翻译的页数";
        public const string DocTransInvalidPageIdx = "页码无效";
        public const string DocExpDeleted = "文档已过期删除，请重新翻译";
        public const string DocExpNotPay = "文档尚未支付，无法导出";
        public const string DocTransExpired = "翻译结果已过期，请重新翻译";
        public const string DocUnknownError = "未知错误，请稍后重试";
        public const string pay = "请使用手机扫描二维码支付，支付完成后将自动导出译文";
        /// <summary>
        /// Unlike the others, this is a relative path with forward slashes, not text shown to the
        /// user.
        /// </summary>
        public const string WebResourceLocation = "web/index.html";
    }
}
