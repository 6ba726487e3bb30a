/*
 * Installs the patch through Form1 onto game folders written by Game.Write, then checks both the
 * dialogs shown and the bytes left on disk. Install types a folder into dosyakonumu, clears the
 * recorded messages, clicks a platform button and pumps events until progressBar1 is hidden, so
 * Messages afterwards hold only that run's dialogs. A good Steam run must leave each assets file
 * byte for byte equal to Game.AssetsFile built with the embedded payloads, so the patch has to
 * swap every listed object's data in the layout Game uses. The other cases cover an absent or
 * undersized game, a missing assets file and an asset whose name cannot be found.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using StandInGame;
using Xunit;

namespace DaldaDor.Tests
{
    public class InstallTests
    {
        /// <summary>
        /// Code page 28591 (ISO-8859-1) maps every byte to one char and back, so file bytes can be
        /// searched and edited as strings without loss.
        /// </summary>
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        /// <summary>
        /// The first message expected from every run that finds the game, shown before any result.
        /// </summary>
        private const string Notice = "Türkçe yama, Tamam butonuna tıklandıktan en geç 40-50 saniye içerisinde kurulacaktır, lütfen \"Türkçe Yama Kuruldu\" yazısını görene kadar bekleyin. İyi oyunlar.";

        private static string NewGame()
        {
            string game = Ui.NewFolder();
            Game.Write(game);
            return game;
        }

        private static string AssetsPath(string game, string resourcesFile)
        {
            return Path.Combine(game, Game.DataDirName, resourcesFile);
        }

        /// <summary>
        /// The embedded resource "DaldaDor." plus RawDatFile from Form1's assembly; these bytes are
        /// what each asset's data must become.
        /// </summary>
        private static byte[] Payload(AssetReplaceInfo item)
        {
            using (var stream = typeof(Form1).Assembly.GetManifestResourceStream("DaldaDor." + item.RawDatFile))
            using (var bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        /// <summary>
        /// A byte-sequence search done as a substring search over Latin1 strings.
        /// </summary>
        private static bool Holds(byte[] file, byte[] part)
        {
            return Latin1.GetString(file).Contains(Latin1.GetString(part));
        }

        private static void Install(Ui ui, string folder, string button = "steamButton")
        {
            ui.Find<TextBox>("dosyakonumu").Text = folder;
            ui.Messages.Clear();
            ui.Find<Button>(button).PerformClick();
            // A hidden progress bar is taken as the end of the install; the Ui timer answers each
            // message box while this pumps.
            ui.Pump(() => !ui.Find<ProgressBar>("progressBar1").Visible);
        }

        [Fact]
        public void SteamReplacesEveryAssetWithItsPayloadAndLeavesTheRestAlone()
        {
            string game = NewGame();
            using (var links = new LinkList())
            using (var ui = new Ui())
            {
                Install(ui, game);
                Assert.Equal(new[] { Notice, "Türkçe yama kuruldu!" }, ui.Messages);
                // The link list has eight lines, so Skip(5) leaves the last three, which must be
                // opened in that order and nothing else.
                ui.Pump(() => links.Opened.Length == 3);
                Assert.Equal(links.Lines.Skip(5), links.Opened);
            }
            foreach (string resourcesFile in new[] { "resources.assets", "sharedassets0.assets" })
                Assert.Equal(Game.AssetsFile(resourcesFile, Payload), File.ReadAllBytes(AssetsPath(game, resourcesFile)));
        }

        [Fact]
        public void EpicOnAFolderWithoutTheGameOrOnAMissingFolderSaysSoAndWritesNothing()
        {
            string folder = Ui.NewFolder();
            using (var ui = new Ui())
            {
                Install(ui, folder, "epicButton");
                Assert.Equal(new[] { "Oyun bulunamadı!" }, ui.Messages);
                Install(ui, Path.Combine(folder, "missing"), "epicButton");
                Assert.StartsWith("Hata: ", Assert.Single(ui.Messages));
            }
            // The missing subfolder must not be created either, so the temporary folder stays
            // empty.
            Assert.Empty(Directory.EnumerateFileSystemEntries(folder));
        }

        [Fact]
        public void AGameThatIsTooSmallOrLacksAFileOrAnAssetIsHandled()
        {
            using (var ui = new Ui())
            {
                string smallGame = NewGame();
                string exe = Path.Combine(smallGame, Game.ExeName);
                // One byte short of ExeSize must count as no game at all, and resources.assets
                // must keep its bytes.
                File.WriteAllBytes(exe, new byte[Game.ExeSize - 1]);
                byte[] before = File.ReadAllBytes(AssetsPath(smallGame, "resources.assets"));
                Install(ui, smallGame);
                Assert.Equal(new[] { "Oyun bulunamadı!" }, ui.Messages);
                Assert.Equal(before, File.ReadAllBytes(AssetsPath(smallGame, "resources.assets")));

                string gameWithoutFile = NewGame();
                // A missing assets file gives the notice and then a message naming the file, with
                // no success message.
                File.Delete(AssetsPath(gameWithoutFile, "sharedassets0.assets"));
                Install(ui, gameWithoutFile);
                Assert.Equal(new[] { Notice, "sharedassets0.assets bulunamadı." }, ui.Messages);

                string gameWithoutAsset = NewGame();
                string resources = AssetsPath(gameWithoutAsset, "resources.assets");
                // Both names are eleven bytes long, so every length and offset in the file stays
                // valid and only the name lookup fails.
                File.WriteAllBytes(resources, Latin1.GetBytes(
                    Latin1.GetString(File.ReadAllBytes(resources)).Replace("I2Languages", "I2Languagez")));
                Install(ui, gameWithoutAsset);
                // Only the first three messages are checked: the unfound asset is reported with
                // its assets file, and the install still reports success.
                Assert.Equal(new[] { Notice, "I2Languages bulunamadı (Resource => resources.assets)", "Türkçe yama kuruldu!" }, ui.Messages.Take(3));
                byte[] patched = File.ReadAllBytes(resources);
                // The whole file is not compared, since the renamed object keeps its old data;
                // each other payload of resources.assets must appear in it.
                Assert.All(Game.ReplaceList.Where(i => i.ResourcesFile == "resources.assets" && i.AssetName != "I2Languages"),
                    i => Assert.True(Holds(patched, Payload(i)), i.AssetName));
                // The failed lookup in resources.assets must not affect sharedassets0.assets,
                // which must match the fully patched layout.
                Assert.Equal(Game.AssetsFile("sharedassets0.assets", Payload), File.ReadAllBytes(AssetsPath(gameWithoutAsset, "sharedassets0.assets")));
            }
        }
    }
}
