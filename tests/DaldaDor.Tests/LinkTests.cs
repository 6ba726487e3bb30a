/*
 * Checks the parts of Form1 driven by the link list, served by a LinkList. The line at index 3
 * decides whether a sponsor image is shown and so the window's width, and clicks on the icons must
 * open their own lines. Each Ui is built while the server is up, so the window's start-up fetch
 * sees Lines as they are at that moment; changing a line and building a new Ui shows the new list.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DaldaDor.Tests
{
    public class LinkTests
    {
        [Fact]
        public void TheSponsorImageOnLineThreeWidensTheWindow()
        {
            using (var links = new LinkList())
            {
                using (var ui = new Ui())
                {
                    Assert.NotNull(ui.Find<PictureBox>("sponsorPictureBox").Image);
                    // With the image the window is 1340×625, 270 wider than the 1070 without one.
                    Assert.Equal(new Size(1340, 625), ui.Form.Size);
                    Assert.Empty(ui.Messages);
                }

                // An empty line means no image and no message, while a URL that answers 404 means
                // no image and exactly one error message.
                links.Lines[3] = "";
                using (var ui = new Ui())
                {
                    Assert.Null(ui.Find<PictureBox>("sponsorPictureBox").Image);
                    Assert.Equal(new Size(1070, 625), ui.Form.Size);
                    Assert.Empty(ui.Messages);
                }

                links.Lines[3] = LinkList.Address + "missing.png";
                using (var ui = new Ui())
                {
                    Assert.Equal(new Size(1070, 625), ui.Form.Size);
                    Assert.StartsWith("Sponsor görseli yüklenemedi: ", ui.Messages.Single());
                }
            }
        }

        [Fact]
        public void TheIconsAndTheSponsorImageOpenTheirLinesAndNothingElse()
        {
            using (var links = new LinkList())
            using (var ui = new Ui())
            {
                string[] icons = { "discordlogo", "youtubelogo", "sitelogo", "sponsorPictureBox" };
                foreach (string icon in icons)
                {
                    int opened = links.Opened.Length;
                    Ui.Raise(ui.Find<PictureBox>(icon), "Click", EventArgs.Empty);
                    // Waiting for the log to grow after each click keeps the opened links in click
                    // order.
                    ui.Pump(() => links.Opened.Length > opened);
                }
                Assert.Equal(new[] { 0, 1, 2, 4 }.Select(i => links.Lines[i]), links.Opened);

                // A line with no scheme: clicking Discord must open nothing and show no message,
                // while YouTube still opens.
                links.Lines[0] = "discord.example/solmevo";
                links.LayBrowser();
                Ui.Raise(ui.Find<PictureBox>("discordlogo"), "Click", EventArgs.Empty);
                Ui.Raise(ui.Find<PictureBox>("youtubelogo"), "Click", EventArgs.Empty);
                ui.Pump(() => links.Opened.Length > 4);
                // Half a second more lets a late Discord entry reach the log before it is checked.
                var settle = Stopwatch.StartNew();
                ui.Pump(() => settle.ElapsedMilliseconds > 500);
                Assert.Equal(new[] { links.Lines[1] }, links.Opened.Skip(4));
                Assert.Empty(ui.Messages);
            }
        }
    }
}
