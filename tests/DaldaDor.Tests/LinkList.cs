/*
 * Test fixture that runs a local HTTP server: /links.txt gets Lines joined by newlines,
 * /sponsor.png gets a 4×8 PNG drawn in the constructor, and any other path gets 404. The
 * constructor also makes a new temporary folder the process's current folder and lays the browser
 * script there, so Opened reads browser.log from that folder. Lines is public and read again on
 * every request, so tests edit it between windows; LayBrowser must be called again when the
 * browser script should see the change.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;

namespace DaldaDor.Tests
{
    // Serves Lines as the link list at the tests' linkUrl, with a sponsor image, and lays the browser
    // stand-in for them in a new current folder; Opened lists what the browser stand-in was asked to
    // open. (Mono drops exceptions of async event handlers, so only its log tells what was opened.)
    public sealed class LinkList : IDisposable
    {
        public const string Address = "http://127.0.0.1:8771/";
        /// <summary>
        /// Index 3 is the sponsor image and index 4 its link, as LinkTests expects; the three lines
        /// after them are what a finished install opens.
        /// </summary>
        public string[] Lines =
        {
            "https://discord.example/solmevo", "https://youtube.example/@solmevo", "https://solmevo.example/site",
            Address + "sponsor.png", "https://sponsor.example/page",
            "https://solmevo.example/tesekkurler", "https://discord.example/duyurular", "https://youtube.example/rehber"
        };
                private readonly HttpListener listener = new HttpListener();
        private readonly byte[] sponsorImage;

        public LinkList()
        {
            // The window's folder box defaults to the current folder, and links.txt and
            // browser.log are read relative to it.
            Directory.SetCurrentDirectory(Ui.NewFolder());
            LayBrowser();
            using (var image = new Bitmap(4, 8))
            using (var png = new MemoryStream())
            {
                image.Save(png, ImageFormat.Png);
                sponsorImage = png.ToArray();
            }
            listener.Prefixes.Add(Address);
            listener.Start();
            // Only one request is awaited at a time; Serve starts waiting for the next before it
            // answers the current one.
            listener.BeginGetContext(Serve, null);
        }

        public void LayBrowser()
        {
            File.WriteAllLines("links.txt", Lines);
            Process.Start("sh", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lay-browser.sh") + "\" links.txt .").WaitForExit();
        }

        public string[] Opened
        {
            get { return File.Exists("browser.log") ? File.ReadAllLines("browser.log") : new string[0]; }
        }

        /// <summary>
        /// After Dispose closes the listener, EndGetContext throws and the filter returns quietly;
        /// any exception while the listener is still running is not caught here.
        /// </summary>
        private void Serve(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(Serve, null);
            }
            catch (Exception) when (!listener.IsListening)
            {
                return;
            }
            string path = context.Request.Url.AbsolutePath;
            // For example "/missing.png" gets an empty body and so a 404, which LinkTests uses for
            // a sponsor image that fails to load.
            byte[] body = path == "/links.txt" ? Encoding.UTF8.GetBytes(string.Join("\n", Lines) + "\n")
                : path == "/sponsor.png" ? sponsorImage : new byte[0];
            context.Response.StatusCode = body.Length > 0 ? 200 : 404;
            // Each connection is closed after one response.
            context.Response.KeepAlive = false;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
