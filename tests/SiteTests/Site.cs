/*
 * Starts the site for the tests and talks to it. Site finds a free port, runs start.sh with PORT
 * set to it, reads the URL from the script's first output line and polls until a page answers.
 * Browser keeps cookies per instance, parses each loaded page and posts its forms back, and Upload
 * supplies the file bodies.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace SiteTests
{
    // The site as the README starts it (start.sh), on a free loopback port, with a fresh database.
    public sealed class Site : IDisposable
    {
        public static readonly string Repo = FindRepo(AppContext.BaseDirectory);
        public static readonly string WebRoot = Path.Combine(Repo, "multitier2");
        public readonly Uri Url;
        private readonly Process start;

        public Site()
        {
            // File.Delete does nothing when the database file is absent, so a first run also
            // starts clean.
            File.Delete(Path.Combine(WebRoot, "App_Data", "TreeLayer.sqlite"));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var info = new ProcessStartInfo("bash", Path.Combine(Repo, "start.sh")) { RedirectStandardOutput = true };
            info.Environment["PORT"] = port.ToString();
            start = Process.Start(info);
            // ReadLine gives null when the script ends without printing anything, and that null
            // turns into the exception here.
            Url = new Uri(start.StandardOutput.ReadLine() ?? throw new Exception("start.sh printed no URL"));
            using var http = new HttpClient { BaseAddress = Url };
            // Polls every half second for up to two minutes; connection failures surface as
            // AggregateException from Result and are retried, as are non-success statuses.
            for (var until = DateTime.Now.AddMinutes(2); ; Thread.Sleep(500))
            {
                try { if (http.GetAsync("administrator/learning.aspx").Result.IsSuccessStatusCode) break; }
                catch (AggregateException) { }
                if (DateTime.Now > until) throw new TimeoutException("the site did not answer");
            }
        }

        public void Dispose()
        {
            // SIGTERM goes through the kill command so start.sh can shut down; if it has not
            // exited within 15 seconds, Kill(true) ends it together with its child processes.
            Process.Start("kill", "-TERM " + start.Id).WaitForExit();
            if (!start.WaitForExit(15000)) start.Kill(true);
        }

        private static string FindRepo(string dir)
        {
            // TrimEnd drops a trailing slash so that GetDirectoryName moves up one level; if no
            // ancestor has start.sh, the walk reaches the root and throws.
            return File.Exists(Path.Combine(dir, "start.sh")) ? dir : FindRepo(Path.GetDirectoryName(dir.TrimEnd('/')));
        }
    }

    // A file that a test uploads: JPEG markers around `size` bytes.
    public record Upload(string Name, int Size = 64)
    {
        public byte[] Bytes()
        {
            var b = new byte[Size];
            b[0] = 0xFF; b[1] = 0xD8; b[Size - 2] = 0xFF; b[Size - 1] = 0xD9;
            return b;
        }
    }

    // Drives the pages as a browser does: GET, then post the form back with every field the page shows.
    public class Browser
    {
        private readonly HttpClient http;
        public string Html { get; private set; }
        public Uri Address { get; private set; }

        /// <summary>
        /// Each Browser has its own cookie container and so its own session, which is why the tests
        /// use a new Browser to act as another visitor.
        /// </summary>
        public Browser(Site site)
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = site.Url };
        }

        public Task<string> Get(string url) => Load(http.GetAsync(url));

        // Clicks `button` with `fields` changed; a name may be given by its end after '$'. A file field takes an Upload.
        public Task<string> Post(string button, params (string name, object value)[] fields)
        {
            var form = new Dictionary<string, object>();
            foreach (Match m in Regex.Matches(Html, "<input([^>]*)>"))
            {
                string a = m.Groups[1].Value, type = Attr(a, "type"), name = Attr(a, "name");
                // Radio buttons and check boxes are sent only when checked, as a browser does; an
                // input without a value attribute sends an empty string.
                if (type is "hidden" or "text" or "password" || (type is "radio" or "checkbox" && a.Contains("checked")))
                    form[name] = Attr(a, "value") ?? "";
                // A file input starts as null and is posted as an empty file part unless the
                // caller passes an Upload.
                if (type == "file") form[name] = null;
            }
            foreach (Match m in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
            {
                var options = Regex.Matches(m.Value, "<option( selected=\"selected\")? value=\"([^\"]*)\"");
                form[m.Groups[1].Value] = WebUtility.HtmlDecode((options.FirstOrDefault(o => o.Groups[1].Success) ?? options.First()).Groups[2].Value);
            }
            foreach (var (name, value) in fields.Append((button, null)))
            {
                // The name matches either exactly or as the end after a '$', so txtcategoryneme
                // also finds a$txtcategoryneme. With no match, the name is used as given, and a
                // null value, as for the button, takes the page's value attribute.
                var m = Regex.Match(Html, "name=\"((?:[^\"]*\\$)?" + Regex.Escape(name) + ")\"(?: value=\"([^\"]*)\")?");
                form[m.Success ? m.Groups[1].Value : name] = value ?? WebUtility.HtmlDecode(m.Groups[2].Value);
            }
            var content = new MultipartFormDataContent();
            foreach (var (name, value) in form)
            {
                var upload = value as Upload;
                // Any value that is not a string becomes a file part, and a null value gives an
                // empty body with an empty filename.
                if (value is string text) content.Add(new StringContent(text), name);
                else
                {
                    var file = new ByteArrayContent(upload?.Bytes() ?? []);
                    file.Headers.Add("Content-Disposition", $"form-data; name=\"{name}\"; filename=\"{upload?.Name}\"");
                    content.Add(file);
                }
            }
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]* action=\"([^\"]*)\"").Groups[1].Value);
            return Load(http.PostAsync(new Uri(Address, action), content));
        }

        // The grid row that shows `text`, and the name of its button `value`.
        public string Row(string text) => Regex.Match(Html, "<tr>((?!</tr>).)*" + Regex.Escape(text) + ".*?</tr>", RegexOptions.Singleline).Value;

        public string RowButton(string text, string value) => Regex.Match(Row(text), "name=\"([^\"]+)\" value=\"" + value + "\"").Groups[1].Value;

        private async Task<string> Load(Task<HttpResponseMessage> request)
        {
            var response = await request;
            // Address is the final URI after any redirects, which the tests use to check where a
            // page sent them.
            Address = response.RequestMessage.RequestUri;
            Html = await response.Content.ReadAsStringAsync();
            // The message carries the page from the first h1 to the next closing h2, so a server
            // error fails the test with its text.
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException((int)response.StatusCode + " " + Address + ": " + Regex.Match(Html, "<h1>.*?</h2>", RegexOptions.Singleline).Value);
            return Html;
        }

        private static string Attr(string attributes, string name)
        {
            var m = Regex.Match(attributes, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }
    }
}
