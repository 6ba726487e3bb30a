/*
 * Checks Form1's own window with no LinkList server running, so the start-up link fetch fails and
 * the first test expects exactly that error. Each test builds its own Ui, which waits through the
 * splash, and raises mouse and click events through Ui.Raise so handlers run without real input.
 * The checks cover start-up state, the folder picker, the Game Pass button, dragging the
 * borderless window, the minimize and close pictures, and hover effects on icons and platform
 * buttons.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DaldaDor.Tests
{
    public class WindowTests
    {
        [Fact]
        public void StartShowsTheSplashThenTheWindowWithTheCurrentFolder()
        {
            var watch = Stopwatch.StartNew();
            using (var ui = new Ui())
            {
                // Building the Ui includes the splash, which must last at least 2000 ms and leave
                // its form open but hidden.
                Assert.True(watch.ElapsedMilliseconds >= 2000);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is Form2 && !f.Visible);
                Assert.Equal("Ninja Gaiden Ragebound Türkçe Yama V3", ui.Form.Text);
                Assert.Equal(new Size(1070, 625), ui.Form.Size);
                Assert.Equal(FormBorderStyle.None, ui.Form.FormBorderStyle);
                // The default folder is whatever the process's current folder is at that moment.
                Assert.Equal(Directory.GetCurrentDirectory(), ui.Find<TextBox>("dosyakonumu").Text);
                Assert.StartsWith("Link çekme hatası: ", ui.Messages.Single());
            }
        }

        [Fact]
        public void TheChosenFolderLandsInTheFolderBoxAndCancelKeepsIt()
        {
            using (var ui = new Ui())
            {
                string folder = Ui.NewFolder();
                ui.FolderToPick = folder;
                ui.Find<Button>("dosyaseç").PerformClick();
                // Ui answers the picker with OK on FolderToPick, and the folder must land in the
                // box.
                Assert.Equal(folder, ui.Find<TextBox>("dosyakonumu").Text);

                // A null FolderToPick answers Cancel, which must leave the earlier folder in
                // place.
                ui.FolderToPick = null;
                ui.Find<Button>("dosyaseç").PerformClick();
                Assert.Equal(folder, ui.Find<TextBox>("dosyakonumu").Text);
            }
        }

        [Fact]
        public void GamePassSaysThePatchDoesNotFitThatPlatform()
        {
            using (var ui = new Ui())
            {
                // Clears the start-up link error so only the button's message is left.
                ui.Messages.Clear();
                ui.Find<Button>("gamepassButton").PerformClick();
                Assert.Equal("Türkçe yama bu platform için uyumlu değil veya oyun bu platformda bulunmuyor.", ui.Messages.Single());
            }
        }

        [Fact]
        public void TheWindowFollowsADragAndMinimizesAndCloses()
        {
            using (var ui = new Ui())
            {
                Point start = ui.Form.Location;
                // Pressing at (10,10) and moving to (40,30) with the left button held must move
                // the window by (30,20); the later move with no button held must not move it.
                Ui.Raise(ui.Form, "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Ui.Raise(ui.Form, "MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 30, 0));
                Ui.Raise(ui.Form, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 40, 30, 0));
                Ui.Raise(ui.Form, "MouseMove", new MouseEventArgs(MouseButtons.None, 0, 90, 90, 0));
                Assert.Equal(new Point(start.X + 30, start.Y + 20), ui.Form.Location);

                Ui.Raise(ui.Find<PictureBox>("altaalmabutonresmi"), "Click", EventArgs.Empty);
                // Pumped rather than asserted at once, to give the state change time to arrive.
                ui.Pump(() => ui.Form.WindowState == FormWindowState.Minimized);

                Ui.Raise(ui.Find<PictureBox>("kapatmabutonresmi"), "Click", EventArgs.Empty);
                // Closing disposes the form, which is why Ui.Dispose checks IsDisposed.
                ui.Pump(() => ui.Form.IsDisposed);
            }
        }

        [Fact]
        public void HoveringGrowsTheIconsAndMarksThePlatformButtons()
        {
            using (var ui = new Ui())
            {
                var youtube = ui.Find<PictureBox>("youtubelogo");
                var discord = ui.Find<PictureBox>("discordlogo");
                var site = ui.Find<PictureBox>("sitelogo");
                foreach (var icon in new[] { youtube, discord, site })
                {
                    Ui.Raise(icon, "MouseEnter", EventArgs.Empty);
                    // Hovering must grow each icon from 48×48 to 50×50.
                    Assert.Equal(new Size(50, 50), icon.Size);
                }
                Ui.Raise(youtube, "MouseLeave", EventArgs.Empty);
                Assert.Equal(new Size(48, 48), youtube.Size);
                // Entering the altkaplama panel must shrink the icons still grown, although they
                // got no MouseLeave of their own.
                Ui.Raise(ui.Find<Panel>("altkaplama"), "MouseEnter", EventArgs.Empty);
                Assert.Equal(new Size(48, 48), discord.Size);
                Assert.Equal(new Size(48, 48), site.Size);

                foreach (string name in new[] { "steamButton", "epicButton", "gamepassButton" })
                {
                    var button = ui.Find<Button>(name);
                    Ui.Raise(button, "MouseEnter", EventArgs.Empty);
                    // Hovering a platform button shows a one-pixel border and transparent text;
                    // leaving it restores no border and gray text.
                    Assert.Equal(1, button.FlatAppearance.BorderSize);
                    Assert.Equal(Color.Transparent, button.ForeColor);
                    Ui.Raise(button, "MouseLeave", EventArgs.Empty);
                    Assert.Equal(0, button.FlatAppearance.BorderSize);
                    Assert.Equal(Color.Gray, button.ForeColor);
                }
            }
        }
    }
}
