/*
 * Builds small HTML pages for embedded browsers and quiets script errors in the WPF WebBrowser.
 * Messages come from the module's resources or from the caller. They are wrapped in a fixed header
 * that sets UTF-8, Tahoma 12px and, for right-to-left text, dir='rtl'.
 */
using System.Reflection;
using System.Text;
using System.Windows.Controls;
using mshtml;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Utilities;

namespace VeltaLor.FoxX.StoreServiceInfrastructure.Utilities
{
    public class HtmlHelper
    {
        private const string ResourceName = "VeltaLor.FoxX.StoreServiceInfrastructure.Properties.Resources";

        /// <summary>
        /// Returns an open StringBuilder so callers can append body content and close the tags;
        /// e.g. true gives "&lt;html dir='rtl'&gt;&lt;head&gt;…&lt;body …&gt;".
        /// </summary>
        public static StringBuilder GetHtmlHeader(bool isRtl)
        {
            string rtlDir = isRtl ? "dir='rtl'" : string.Empty;
            return new StringBuilder("<html " + rtlDir + "><head><meta http-equiv='Content-Type' content='text/html;charset=UTF-8'></head><body style='font-family:Tahoma;font-size:12px;'>");
        }

        public static string GetWidgetExpiredMessage(bool isArabic)
        {
            return GetWidgetMessageFromResource(isArabic, "ServiceExpired");
        }

        public static string GetWidgetPendingMessage(bool isArabic)
        {
            return GetWidgetMessageFromResource(isArabic, "Pending");
        }

        public static string GetWidgetMissingNewsErrorMessage(bool isArabic)
        {
            return GetWidgetMessageFromResource(isArabic, "MissingNews");
        }

        /// <summary>
        /// The isArabic flag only selects right-to-left direction; the text itself comes from the
        /// current localization.
        /// </summary>
        private static string GetWidgetMessageFromResource(bool isArabic, string resourceKey)
        {
            string widgetMessage = InfrastructureFacade.Instance.Localization.GetResourceValue<string>(ResourceName, resourceKey);
            return GetWidgetMessage(isArabic, widgetMessage);
        }

        /// <summary>
        /// The message is appended as-is, so it may carry its own markup.
        /// </summary>
        public static string GetWidgetMessage(bool isArabic, string message)
        {
            return GetHtmlHeader(isArabic).Append(message).Append("</body></html>").ToString();
        }

        /// <summary>
        /// Adds a script to every head element that assigns window.onerror a handler returning
        /// true, so the page's script errors are not reported. It needs a loaded document; if
        /// Document is not an MSHTML HTMLDocument, nothing is added.
        /// </summary>
        public static void InjectDisableErrorScript(WebBrowser browserControl)
        {
            var doc = browserControl.Document as HTMLDocument;
            if (doc != null)
            {
                IHTMLScriptElement element = (IHTMLScriptElement)doc.createElement("SCRIPT");
                element.type = "text/javascript";

                //Create a function in Javascript that will return true, and assign this to onerror method of the window.
                element.text = "function noError() { return true; }  window.onerror = noError;";

                //Now get all the head element in the page.
                IHTMLElementCollection collection = doc.getElementsByTagName("head");
                foreach (IHTMLElement element1 in collection)
                {
                    //Append the Script element to the HEAD tag
                    HTMLHeadElement head = (HTMLHeadElement)element1;
                    head.appendChild((IHTMLDOMNode)element);
                }
            }
        }

        /// <summary>
        /// Reaches the WebBrowser's nonpublic ActiveX browser field by reflection and sets its
        /// Silent property, which hides script error dialogs when hide is true. Each step returns
        /// quietly on a null control, a missing field or a null field value, so a call before the
        /// browser object exists does nothing.
        /// </summary>
        public static void SuppressScriptErrors(WebBrowser wb, bool hide)
        {
            if (wb == null) return;
            FieldInfo fi = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fi == null) return;
            object browser = fi.GetValue(wb);
            if (browser == null) return;
            browser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, browser, new object[] { hide });
        }

        public static void EndBrowserSession()
        {
            HelperMethods.EndBrowserSession();
        }
    }
}
