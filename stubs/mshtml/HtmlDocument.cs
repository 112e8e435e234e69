/*
 * Stand-in for Microsoft.mshtml (the managed view of Internet Explorer's HTML document), written for
 * this project: the document and element interfaces HtmlHelper uses. The browser engine that
 * implements them is not rebuilt, so a WebBrowser's Document is never one of these here, and
 * HtmlHelper.InjectDisableErrorScript leaves the page as it is.
 */
using System.Collections;

namespace mshtml
{
    public interface IHTMLDOMNode
    {
        IHTMLDOMNode appendChild(IHTMLDOMNode newChild);
    }

    public interface IHTMLElement
    {
    }

    public interface IHTMLElementCollection : IEnumerable
    {
    }

    public interface IHTMLScriptElement
    {
        string type { get; set; }
        string text { get; set; }
    }

    public interface HTMLHeadElement : IHTMLElement, IHTMLDOMNode
    {
    }

    public interface HTMLDocument
    {
        IHTMLElement createElement(string eTag);
        IHTMLElementCollection getElementsByTagName(string v);
    }
}
