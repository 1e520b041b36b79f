// Stand-in for WebView2.DevTools.Dom: each call is handed on to PuppeteerSharp, which drives Debian's Chromium.
using System.Linq;
using System.Threading.Tasks;
using PuppeteerSharp;

namespace WebView2.DevTools.Dom
{
    public class WebView2DevToolsContext
    {
        readonly IPage page;

        public WebView2DevToolsContext(IPage page)
        {
            this.page = page;
        }

        /// <summary>The first element that matches, or null when none does before the wait times out.</summary>
        public async Task<HtmlElement> WaitForXPathAsync(string xpath)
        {
            try
            {
                var handle = await page.WaitForSelectorAsync("xpath/" + xpath);
                return handle == null ? null : new HtmlElement(handle);
            }
            catch (WaitTaskTimeoutException)
            {
                // A timeout gives null in this stub; WebView2.DevTools.Dom, like PuppeteerSharp,
                // throws WaitTaskTimeoutException instead.
                return null;
            }
        }

        public async Task<HtmlElement[]> XPathAsync(string xpath) => HtmlElement.Wrap(await page.QuerySelectorAllAsync("xpath/" + xpath));
    }

    public class HtmlElement
    {
        readonly IElementHandle handle;

        public HtmlElement(IElementHandle handle)
        {
            this.handle = handle;
        }

        internal static HtmlElement[] Wrap(IElementHandle[] handles) => handles.Select(h => new HtmlElement(h)).ToArray();

        static object[] Args(object[] args) => args.Select(a => a is HtmlElement e ? e.handle : a).ToArray();

        public async Task<HtmlElement[]> XPathAsync(string xpath) => Wrap(await handle.QuerySelectorAllAsync("xpath/" + xpath));

        public Task EvaluateFunctionAsync(string script, params object[] args) => handle.EvaluateFunctionAsync(script, Args(args));

        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args) => handle.EvaluateFunctionAsync<T>(script, Args(args));
    }
}
