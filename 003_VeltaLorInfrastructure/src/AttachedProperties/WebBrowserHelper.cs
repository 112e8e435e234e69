/*
 * Adds two attached properties to WPF WebBrowser so its content can be bound from XAML. Html
 * displays an HTML string and BindableSource navigates to an address. Each change callback acts
 * only when the target really is a WebBrowser. BindableSource defers to Html: it navigates only
 * while that browser has no Html set.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace VeltaLor.Infrastructure.AttachedProperties
{
    public class WebBrowserHelper
    {
        /// <summary>
        /// Html content bindable property
        /// </summary>
        public static readonly DependencyProperty HtmlProperty =
           DependencyProperty.RegisterAttached("Html", typeof(string), typeof(WebBrowserHelper), new FrameworkPropertyMetadata(OnHtmlChanged));

        /// <summary>
        /// Null or empty HTML is ignored, so clearing the binding leaves the last page on screen.
        /// </summary>
        static void OnHtmlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var webbrowser = d as WebBrowser;
            if (webbrowser != null && !string.IsNullOrEmpty((string)e.NewValue))
            {
                webbrowser.NavigateToString((string)e.NewValue);
            }
        }

        /// <summary>
        /// Lets designers and XAML tooling offer the property only on WebBrowser elements.
        /// </summary>
        [System.Windows.AttachedPropertyBrowsableForType(typeof(WebBrowser))]
        public static string GetHtml(WebBrowser d)
        {
            return (string)d.GetValue(HtmlProperty);
        }
        public static void SetHtml(WebBrowser d, string value)
        {
            d.SetValue(HtmlProperty, value);
        }

        const string BindableSource = "BindableSource";

        const string HtmlSource = "Html";

        public static string GetBindableSource(DependencyObject obj)
        {
            return (string)obj.GetValue(BindableSourceProperty);
        }

        public static void SetBindableSource(DependencyObject obj, string value)
        {
            obj.SetValue(BindableSourceProperty, value);
        }

        // Using a DependencyProperty as the backing store for BindableSource.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty BindableSourceProperty =
        DependencyProperty.RegisterAttached("BindableSource",
        typeof(string),
        typeof(WebBrowserHelper),
        new UIPropertyMetadata(null, BindableSourcePropertyChanged));

        /// <summary>
        /// Fires only when the bound address changes; a later change to Html does not rerun this
        /// callback.
        /// </summary>
        static void BindableSourcePropertyChanged(
        DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var browser = o as WebBrowser;

            // Skipped whenever Html already has content, so Html wins when both properties are
            // set.
            if (browser != null && string.IsNullOrEmpty(GetHtml(browser)))
            {
                string uri = e.NewValue as string;
                string htmlString = GetHtml(browser);
                if (!string.IsNullOrEmpty(uri))
                {
                    // A relative or malformed address makes the Uri constructor throw inside the
                    // property change.
                    browser.Source = new Uri(uri);
                }
                else if (!string.IsNullOrEmpty(htmlString))
                {
                    browser.NavigateToString(GetHtml(browser));
                }
            }
        }
    }
}
