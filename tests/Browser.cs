/*
 * Drives the site in tests the way a browser would. All requests share one cookie container, so
 * the sign-in cookie from a login carries over to later requests. Each page fetched by Get, Post
 * or PostBack becomes the current Html and Url. Post therefore needs a page already loaded: it
 * scrapes that page's fields with regular expressions, applies the given overrides and posts back
 * to the URL the last response came from. Error statuses come back as ordinary responses, so tests
 * can read Status and the error page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace AppUpgrade.Tests
{
    /// <summary>
    /// Gets the site's pages and posts their forms back as a browser does: the page's fields with
    /// their values (hidden view state included), the ones given, and the pressed button's name.
    /// </summary>
    class Browser
    {
        public readonly CookieContainer Cookies = new CookieContainer();
        public Uri Url { get; private set; }
        public string Html { get; private set; }
        public HttpStatusCode Status { get; private set; }

        public bool SignedIn
        {
            // The browser counts as signed in when the site URL has any cookie whose name ends in
            // AUTH and whose value is not empty; a blanked cookie counts as signed out.
            get { return Cookies.GetCookies(new Uri(Site.Url)).Cast<Cookie>().Any(c => c.Name.EndsWith("AUTH") && c.Value != ""); }
        }

        public string Get(string path)
        {
            return Send(new Uri(new Uri(Site.Url), path), null);
        }

        public byte[] GetBytes(string path)
        {
            using (var response = Request(new Uri(new Uri(Site.Url), path), null))
            using (var body = new MemoryStream())
            {
                // Reads the raw bytes without touching Url, Status or Html, so a later Post still
                // works from the last page.
                response.GetResponseStream().CopyTo(body);
                return body.ToArray();
            }
        }

        /// <summary>Posts the page's form; fields are named whole or by the end of a long name (…$UserName).</summary>
        public string Post(string button, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
            {
                var type = Attr(input.Value, "type");
                var name = Attr(input.Value, "name");
                // Submit inputs are dropped so that only the pressed button is sent. Unchecked
                // checkboxes are dropped as a browser drops them, and a checked one with no value
                // posts "on".
                if (name == null || type == "submit" || type == "checkbox" && !input.Value.Contains("checked")) continue;
                form.Add(new KeyValuePair<string, string>(name, Attr(input.Value, "value") ?? (type == "checkbox" ? "on" : "")));
            }
            // A textarea is found only when its name comes before the closing > and its content
            // has no '<'. A leading line break is dropped, as browsers drop it.
            foreach (Match area in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
                form.Add(new KeyValuePair<string, string>(area.Groups[1].Value, HttpUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'))));
            // The dummy value does not matter here: the pressed button's name in the post data
            // tells the page which button was clicked.
            form.Add(new KeyValuePair<string, string>(Name(button), "x"));
            // The fields come in name/value pairs, and an odd count throws on the missing value.
            // Each given name replaces every scraped field of that name, and a null value removes
            // the field entirely.
            for (int i = 0; i < fields.Length; i += 2)
            {
                var name = Name(fields[i]);
                form.RemoveAll(f => f.Key == name);
                if (fields[i + 1] != null) form.Add(new KeyValuePair<string, string>(name, fields[i + 1]));
            }
            var body = string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            return Send(Url, body);
        }

        /// <summary>The link button's postback (__doPostBack) rather than a submit.</summary>
        public string PostBack(string linkButton)
        {
            // The __EVENTTARGET button entry is added with "x" and then replaced by the pair
            // holding the link button's full name, so the page raises that control's postback
            // event.
            return Post("__EVENTTARGET", "__EVENTTARGET", Name(linkButton), "__EVENTARGUMENT", "");
        }

        string Name(string field)
        {
            // Candidates are every name attribute and every __doPostBack target, in raw or
            // HTML-encoded quotes. The first exact match or name ending in "$field" wins; for
            // example, txtUsername finds ctl00$Main$txtUsername. With no match, the field is used
            // as given.
            var names = Regex.Matches(Html, "name=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value)
                .Concat(Regex.Matches(Html, "__doPostBack\\(&#39;([^&]*)&#39;|__doPostBack\\('([^']*)'").Cast<Match>().Select(m => (m.Groups[1].Value + m.Groups[2].Value)));
            return names.FirstOrDefault(n => n == field || n.EndsWith("$" + field)) ?? field;
        }

        static string Attr(string tag, string name)
        {
            // The leading whitespace keeps the pattern from matching inside another attribute such
            // as data-name; only double-quoted values are found.
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        string Send(Uri url, string form)
        {
            using (var response = Request(url, form))
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                // ResponseUri is the final address after redirects, so a post that redirects
                // leaves Url on the landing page that the next Post reads from.
                Url = response.ResponseUri;
                Status = response.StatusCode;
                return Html = reader.ReadToEnd();
            }
        }

        HttpWebResponse Request(Uri url, string form)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = Cookies;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                var bytes = Encoding.UTF8.GetBytes(form);
                using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            }
            // Statuses such as 404 or 500 raise a WebException. Returning the exception's response
            // keeps the error page and its Status readable instead of failing the test.
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return (HttpWebResponse)ex.Response;
            }
        }

        /// <summary>
        /// Signs in through the login page's form with the fixed test account. Nothing here checks
        /// that the login worked; SignedIn shows whether it did.
        /// </summary>
        public static Browser SignedInAdmin()
        {
            var browser = new Browser();
            browser.Get("/Admin/Login.aspx");
            browser.Post("btnLogin", "txtUsername", "admin", "txtPassword", "admin");
            return browser;
        }
    }
}
