/*
 * Runs a borderless installer window that patches a Unity game's asset files with replacement data
 * embedded in this assembly. At load it reads a remote text file whose address comes from the
 * linkUrl app setting; GetLinks picks single lines of that file by index, and those lines supply
 * the sponsor image, the logo links, optional path IDs and the pages opened after an install. The
 * steamButton and epicButton handlers pass ReplaceList to Downloader. Downloader checks the folder
 * in dosyakonumu, indexes its data folder with BuildFileIndex, finds each target asset with
 * FindByNameScan and rewrites each assets file. Progress goes through SetProgress, which only
 * moves forward, and failures reach the user as message boxes, with ShowInstallErrors catching
 * whatever Downloader throws.
 */
using AssetsTools.NET;
using AssetsTools.NET.Extra;
using Microsoft.WindowsAPICodePack.Dialogs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DaldaDor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static, so shared by every Form1; oyunKontrol sets it to false when no matching
        /// executable is found.
        /// </summary>
        private static bool boyut = true;
        /// <summary>
        /// One HttpClient serves every request in this class, both the GetLinks downloads and the
        /// sponsor image.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();
        /// <summary>
        /// isDragging is true only from a left-button MouseDown on the form until the matching
        /// MouseUp; startPoint is where the grab happened, in client coordinates.
        /// </summary>
        private bool isDragging = false;
        private Point startPoint;
        /// <summary>
        /// Maps a bare file name to a full path; BuildFileIndex fills it, and until Downloader
        /// first calls that it stays null and FindFileFromIndex returns null.
        /// </summary>
        Dictionary<string, string> fileIndex;
        /// <summary>
        /// Read once, when the form is constructed; every GetLinks call in this class downloads
        /// from this address.
        /// </summary>
        string linkUrl = ConfigurationManager.AppSettings["linkUrl"];

        public Form1()
        {
            // The splash stays up only for the 2000 ms Sleep, which blocks this thread; afterwards
            // it is hidden, not closed.
            Form2 splash = new Form2();
            splash.Show();
            System.Threading.Thread.Sleep(2000);
            splash.Hide();
            // The form has no border (FormBorderStyle.None in InitializeComponent), so these three
            // handlers let the user drag it. They are attached to the form itself, so only areas
            // not covered by child controls start a drag, such as the strip above altkaplama,
            // which begins at y 33.
            this.MouseMove += new MouseEventHandler(Form1_MouseMove);
            this.MouseDown += new MouseEventHandler(Form1_MouseDown);
            this.MouseUp += new MouseEventHandler(Form1_MouseUp);
            // Double buffering together with UserPaint and AllPaintingInWmPaint reduces flicker
            // when the stretched background image and the transparent controls repaint during a
            // drag.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
              ControlStyles.OptimizedDoubleBuffer, true);
            // InitializeComponent creates every control the other methods use, so no control field
            // can be touched before this line.
            InitializeComponent();
        }

        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isDragging = true;
                startPoint = new Point(e.X, e.Y);
            }
        }

        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                // The form moves by the cursor's offset from the grab point, which puts the grab
                // point back under the cursor. Grab at (100,10) and move to (112,7): the form
                // shifts by (+12,-3) and the cursor is again at (100,10) in client terms.
                int deltaX = e.X - startPoint.X;
                int deltaY = e.Y - startPoint.Y;
                this.Location = new Point(this.Location.X + deltaX, this.Location.Y + deltaY);
            }
        }

        private void Form1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isDragging = false;
            }
        }

        /// <summary>
        /// Code after each await here runs only once that await completes. Until the sponsor step
        /// finishes, the hover handlers below are not attached and dosyakonumu is still empty.
        /// </summary>
        private async void Form1_Load(object sender, EventArgs e)
        {
            // At 1070 wide the form ends just before sponsorPictureBox, which sits at x 1073; the
            // 1340 width set after a successful load shows the picture's full 266 px.
            this.Size = new Size(1070, 625);
            this.Text = "Ninja Gaiden Ragebound Türkçe Yama V3";

            // Line index 3 of the link file holds the sponsor image URL. A null or blank result,
            // from a failed fetch or a file with fewer than four lines, keeps the narrow form.
            string sponsorImageUrl = await GetLinks(linkUrl, 3);
            if (!string.IsNullOrWhiteSpace(sponsorImageUrl))
            {
                try
                {
                    using (var stream = await _httpClient.GetStreamAsync(sponsorImageUrl))
                    {
                        sponsorPictureBox.Image = Image.FromStream(stream);
                        this.Size = new Size(1340, 625);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure to download or decode the image falls back to the narrow size
                    // and shows the error text.
                    this.Size = new Size(1070, 625);
                    MessageBox.Show("Sponsor görseli yüklenemedi: " + ex.Message);
                }
            }
            else
            {
                this.Size = new Size(1070, 625);
            }
            discordlogo.MouseEnter += discordlogo_MouseEnter;
            youtubelogo.MouseEnter += youtubelogo_MouseEnter;
            youtubelogo.MouseLeave += youtubelogo_MouseLeave;
            sitelogo.MouseEnter += sitelogo_MouseEnter;
            altkaplama.MouseEnter += altkaplama_MouseEnter;
            steamButton.MouseEnter += steamButton_MouseEnter;
            steamButton.MouseLeave += steamButton_MouseLeave;
            epicButton.MouseEnter += epicButton_MouseEnter;
            epicButton.MouseLeave += epicButton_MouseLeave;
            gamepassButton.MouseEnter += gamepassButton_MouseEnter;
            gamepassButton.MouseLeave += gamepassButton_MouseLeave;
            // Defaults the install folder to the process's working directory; the steam and epic
            // handlers use whatever the box holds when they are clicked.
            dosyakonumu.Text = Directory.GetCurrentDirectory();


        }

        /// <summary>
        /// Returns true only if a file named exe exists somewhere under the folder fileName,
        /// searched recursively with the first match used, and that file is at least dosyaBoyutu
        /// bytes; with 608256, a 608000-byte file fails. Directory.GetFiles throws if the folder
        /// does not exist, and that exception travels through Downloader's task to
        /// ShowInstallErrors.
        /// </summary>
        private bool oyunKontrol(string fileName, string exe, int dosyaBoyutu)
        {
            string filePath = Directory.GetFiles(fileName, exe, SearchOption.AllDirectories).FirstOrDefault();

            if (string.IsNullOrEmpty(filePath))
            {
                boyut = false;
                return false;
            }

            FileInfo fileInfo = new FileInfo(filePath);
            if (fileInfo.Length < dosyaBoyutu)
            {
                if (boyut)
                {
                    boyut = true;
                }
                return false;
            }

            return true;
        }

        private void altaalmabutonresmi_Click(object sender, EventArgs e)
        {
            // The form has no border and ControlBox is false, so these picture boxes provide
            // minimize and close.
            this.WindowState = FormWindowState.Minimized;
        }

        private void kapatmabutonresmi_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dosyaseç_Click(object sender, EventArgs e)
        {
            // IsFolderPicker makes the dialog choose a folder; on cancel the box keeps its
            // previous text.
            using (CommonOpenFileDialog dialog = new CommonOpenFileDialog())
            {
                dialog.IsFolderPicker = true;
                dialog.EnsureFileExists = true;
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    dosyakonumu.Text = dialog.FileName;
                }
            }
        }
        /// <summary>
        /// Passes the executable name, its minimum size, the data folder name and ReplaceList to
        /// Downloader. hasCatalog false skips catalogUpdater, and isBase64Encoded false uses the
        /// embedded payloads as raw bytes. The returned Task goes to ShowInstallErrors without
        /// being awaited here, so the click handler returns at Downloader's first await.
        /// </summary>
        private void steamButton_Click(object sender, EventArgs e)
        {
            string exeIsmi = "NINJA GAIDEN Ragebound.exe";
            int exeBoyut = 608256;


            ShowInstallErrors(Downloader(
                gameRootDir: dosyakonumu.Text,
                dataDirName: "NINJA GAIDEN Ragebound_Data",
                exeIsmi: exeIsmi,
                exeBoyut: exeBoyut,
                list: ReplaceList,
                hasCatalog: false,
                isBase64Encoded: false
            ));
        }

        /// <summary>
        /// Sends the same arguments as steamButton_Click; the two paths differ only in which button
        /// started them.
        /// </summary>
        private void epicButton_Click(object sender, EventArgs e)
        {
            string exeIsmi = "NINJA GAIDEN Ragebound.exe";
            int exeBoyut = 608256;


            ShowInstallErrors(Downloader(
                gameRootDir: dosyakonumu.Text,
                dataDirName: "NINJA GAIDEN Ragebound_Data",
                exeIsmi: exeIsmi,
                exeBoyut: exeBoyut,
                list: ReplaceList,
                hasCatalog: false,
                isBase64Encoded: false
            ));
        }
        /// <summary>
        /// async void wrapper that observes the install Task. An exception thrown anywhere in
        /// Downloader, including before its first await, is stored in the task and surfaces here,
        /// where it is shown and the progress bar hidden. Failures that Downloader reports and
        /// returns from itself never reach this catch.
        /// </summary>
        private async void ShowInstallErrors(Task install)
        {
            try
            {
                await install;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hata: " + ex.Message, "Solmevo Çeviri");
                progressBar1.Visible = false;
            }
        }
        /// <summary>
        /// Shows only an incompatibility message; no install is attempted.
        /// </summary>
        private void gamepassButton_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Türkçe yama bu platform için uyumlu değil veya oyun bu platformda bulunmuyor.", "Solmevo Çeviri");
        }
        private async Task<string> GetLinks(string rawUrl, int lineNumber)
        {
            try
            {
                using (Stream stream = await _httpClient.GetStreamAsync(rawUrl))
                using (StreamReader reader = new StreamReader(stream))
                {
                    for (int i = 0; i <= lineNumber; i++)
                    {
                        string line = await reader.ReadLineAsync();
                        if (line == null) return null;
                        if (i == lineNumber) return line;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Link çekme hatası: " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// True only for an absolute URI with the http or https scheme. Null, relative paths and
        /// other schemes such as file fail, so the Process.Start calls guarded by this only receive
        /// web addresses.
        /// </summary>
        private static bool IsWebLink(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Replaces fileIndex with a case-insensitive map from bare file name to full path,
        /// covering every file under rootDir recursively. With duplicate names the first path
        /// enumerated wins, so two resources.assets files in different subfolders resolve to
        /// whichever the file system lists first.
        /// </summary>
        private void BuildFileIndex(string rootDir)
        {
            fileIndex = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (var path in Directory.EnumerateFiles(rootDir, "*", SearchOption.AllDirectories))
            {
                string fileName = Path.GetFileName(path);
                if (!fileIndex.ContainsKey(fileName))
                    fileIndex[fileName] = path;
            }
        }

        /// <summary>
        /// Null when the index was never built or the name is absent; every caller treats null as a
        /// missing file.
        /// </summary>
        private string FindFileFromIndex(string fileName)
        {
            return fileIndex != null && fileIndex.TryGetValue(fileName, out string path) ? path : null;
        }

        /// <summary>
        /// Rewrites each "m_Crc" number inside the base64 m_ExtraDataString of a JSON catalog so
        /// that it reads 0, without changing the byte length. The decoded data is UTF-16LE text, so
        /// keys, digits and spaces are matched as two-byte units. If the property is absent or
        /// empty, the method returns before writing anything.
        /// </summary>
        private static void catalogUpdater(string path)
        {
            string jsonText = File.ReadAllText(path);
            JObject catalog = JObject.Parse(jsonText);

            string base64 = catalog["m_ExtraDataString"]?.ToString();
            if (string.IsNullOrEmpty(base64))
                return;

            byte[] utf16 = Convert.FromBase64String(base64);

            // Encoding.Unicode is UTF-16 little-endian, so "0" becomes the bytes 0x30 0x00 and " "
            // becomes 0x20 0x00; these pairs are written back directly.
            ReadOnlySpan<byte> key = Encoding.Unicode.GetBytes("\"m_Crc\":");
            ReadOnlySpan<byte> zero = Encoding.Unicode.GetBytes("0");
            ReadOnlySpan<byte> space = Encoding.Unicode.GetBytes(" ");

            // span is a view over utf16 itself, so slicing only narrows the search window and
            // writes through utf16 are visible to later searches. offset tracks where span starts
            // inside utf16.
            Span<byte> span = utf16;
            int count = 0;
            int offset = 0;

            while (true)
            {
                int keyIdx = span.IndexOf(key);
                if (keyIdx == -1)
                    break;

                count++;
                int i = keyIdx + key.Length;

                // Skips any spaces after the colon, one two-byte unit at a time.
                while (i + 1 < span.Length && span.Slice(i, 2).SequenceEqual(space))
                    i += 2;

                int numEnd = i;
                // A digit unit is an ASCII digit byte followed by a zero high byte; numEnd stops
                // at the first unit that is not one.
                while (numEnd + 1 < span.Length && span[numEnd] >= '0' && span[numEnd] <= '9' && span[numEnd + 1] == 0)
                    numEnd += 2;

                // Rewrites only when at least one digit follows. For example, "m_Crc":3907 becomes
                // "m_Crc":0 followed by three spaces: eight bytes in and eight bytes out, so the
                // surrounding text keeps its length.
                if (numEnd > i)
                {
                    int absStart = offset + i;
                    utf16[absStart] = zero[0];
                    utf16[absStart + 1] = zero[1];
                    for (int j = absStart + 2; j < offset + numEnd; j += 2)
                    {
                        utf16[j] = space[0];
                        utf16[j + 1] = space[1];
                    }
                }
                // The next search starts just past this key, so each occurrence is handled once
                // even when no digits followed it.
                int advance = keyIdx + key.Length;
                offset += advance;
                span = span.Slice(advance);
            }

            string newBase64 = Convert.ToBase64String(utf16);
            catalog["m_ExtraDataString"] = newBase64;

            // Saved as single-line JSON, so the original file's indentation is not kept.
            File.WriteAllText(path, catalog.ToString(Formatting.None));
        }

        /// <summary>
        /// Each entry names an asset (AssetName) inside an assets file (ResourcesFile), plus the
        /// embedded resource, "DaldaDor." followed by RawDatFile, whose bytes replace that asset.
        /// None of these entries set Unity3DBundle, so Downloader's grouping splits them by
        /// ResourcesFile into two groups, resources.assets and sharedassets0.assets.
        /// </summary>
        private static readonly AssetReplaceInfo[] ReplaceList =
        {
            new AssetReplaceInfo { AssetName = "CompassPro Atlas", ResourcesFile = "resources.assets", RawDatFile = "CompassPro Atlas-resources.assets-145.dat" },
            new AssetReplaceInfo { AssetName = "CompassPro SDF", ResourcesFile = "resources.assets", RawDatFile = "CompassPro SDF-resources.assets-177.dat" },
            new AssetReplaceInfo { AssetName = "Cvstodia SDF Atlas", ResourcesFile = "resources.assets", RawDatFile = "Cvstodia SDF Atlas-resources.assets-140.dat" },
            new AssetReplaceInfo { AssetName = "Cvstodia SDF", ResourcesFile = "resources.assets", RawDatFile = "Cvstodia SDF-resources.assets-178.dat" },
            new AssetReplaceInfo { AssetName = "I2Languages", ResourcesFile = "resources.assets", RawDatFile = "I2Languages-resources.assets-207.dat" },
            new AssetReplaceInfo { AssetName = "MajesticExtended Atlas", ResourcesFile = "resources.assets", RawDatFile = "MajesticExtended Atlas-resources.assets-149.dat" },
            new AssetReplaceInfo { AssetName = "MajesticExtended", ResourcesFile = "resources.assets", RawDatFile = "MajesticExtended-resources.assets-179.dat" },
            new AssetReplaceInfo { AssetName = "Atkinson-Hyperlegible-Bold SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "Atkinson-Hyperlegible-Bold SDF Atlas-sharedassets0.assets-78.dat" },
            new AssetReplaceInfo { AssetName = "Atkinson-Hyperlegible-Bold SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "Atkinson-Hyperlegible-Bold SDF-sharedassets0.assets-55514.dat" },
            new AssetReplaceInfo { AssetName = "Atkinson-Hyperlegible-BoldItalic SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "Atkinson-Hyperlegible-BoldItalic SDF Atlas-sharedassets0.assets-74.dat" },
            new AssetReplaceInfo { AssetName = "Atkinson-Hyperlegible-BoldItalic SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "Atkinson-Hyperlegible-BoldItalic SDF-sharedassets0.assets-55515.dat" },
            new AssetReplaceInfo { AssetName = "Atkinson-Hyperlegible-Italic SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "Atkinson-Hyperlegible-Italic SDF Atlas-sharedassets0.assets-1631.dat" },
            new AssetReplaceInfo { AssetName = "Atkinson-Hyperlegible-Italic SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "Atkinson-Hyperlegible-Italic SDF-sharedassets0.assets-55516.dat" },
            new AssetReplaceInfo { AssetName = "Atkinson-Hyperlegible-Regular SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "Atkinson-Hyperlegible-Regular SDF Atlas-sharedassets0.assets-75.dat" },
            new AssetReplaceInfo { AssetName = "Atkinson-Hyperlegible-Regular SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "Atkinson-Hyperlegible-Regular SDF-sharedassets0.assets-55517.dat" },
            new AssetReplaceInfo { AssetName = "DeadRevolverDisplay SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "DeadRevolverDisplay SDF Atlas-sharedassets0.assets-1630.dat" },
            new AssetReplaceInfo { AssetName = "DeadRevolverDisplay SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "DeadRevolverDisplay SDF-sharedassets0.assets-55518.dat" },
            new AssetReplaceInfo { AssetName = "OpenDyslexic-Bold SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "OpenDyslexic-Bold SDF Atlas-sharedassets0.assets-71.dat" },
            new AssetReplaceInfo { AssetName = "OpenDyslexic-Bold SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "OpenDyslexic-Bold SDF-sharedassets0.assets-55521.dat" },
            new AssetReplaceInfo { AssetName = "OpenDyslexic-Bold-Italic SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "OpenDyslexic-Bold-Italic SDF Atlas-sharedassets0.assets-76.dat" },
            new AssetReplaceInfo { AssetName = "OpenDyslexic-BoldItalic SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "OpenDyslexic-BoldItalic SDF-sharedassets0.assets-55522.dat" },
            new AssetReplaceInfo { AssetName = "OpenDyslexic-Italic SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "OpenDyslexic-Italic SDF Atlas-sharedassets0.assets-1632.dat" },
            new AssetReplaceInfo { AssetName = "OpenDyslexic-Italic SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "OpenDyslexic-Italic SDF-sharedassets0.assets-55523.dat" },
            new AssetReplaceInfo { AssetName = "OpenDyslexic-Regular SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "OpenDyslexic-Regular SDF Atlas-sharedassets0.assets-1628.dat" },
            new AssetReplaceInfo { AssetName = "OpenDyslexic-Regular SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "OpenDyslexic-Regular SDF-sharedassets0.assets-55524.dat" },
            new AssetReplaceInfo { AssetName = "virtue_bold SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "virtue_bold SDF Atlas-sharedassets0.assets-72.dat" },
            new AssetReplaceInfo { AssetName = "virtue_bold SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "virtue_bold SDF-sharedassets0.assets-55525.dat" },
            new AssetReplaceInfo { AssetName = "virtue_large_black Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "virtue_large_black Atlas-sharedassets0.assets-1634.dat" },
            new AssetReplaceInfo { AssetName = "virtue_large_black", ResourcesFile = "sharedassets0.assets", RawDatFile = "virtue_large_black-sharedassets0.assets-55529.dat" },
            new AssetReplaceInfo { AssetName = "virtue_normal SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "virtue_normal SDF Atlas-sharedassets0.assets-1629.dat" },
            new AssetReplaceInfo { AssetName = "virtue_normal SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "virtue_normal SDF-sharedassets0.assets-55526.dat" },
            new AssetReplaceInfo { AssetName = "virtue_normal_italic SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "virtue_normal_italic SDF Atlas-sharedassets0.assets-77.dat" },
            new AssetReplaceInfo { AssetName = "virtue_normal_italic SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "virtue_normal_italic SDF-sharedassets0.assets-55527.dat" },
            new AssetReplaceInfo { AssetName = "virtue_small_bold SDF Atlas", ResourcesFile = "sharedassets0.assets", RawDatFile = "virtue_small_bold SDF Atlas-sharedassets0.assets-1633.dat" },
            new AssetReplaceInfo { AssetName = "virtue_small_bold SDF", ResourcesFile = "sharedassets0.assets", RawDatFile = "virtue_small_bold SDF-sharedassets0.assets-55528.dat" },
        };

        /// <summary>
        /// Clamps v to the bar's range and never moves the bar backwards: at 65, a request for 50
        /// leaves 65. Refresh and Application.DoEvents repaint the bar and process pending window
        /// messages, because the install work runs synchronously on the UI thread between awaits.
        /// </summary>
        private void SetProgress(int v)
        {
            v = Math.Max(progressBar1.Minimum, Math.Min(v, progressBar1.Maximum));
            if (v < progressBar1.Value) v = progressBar1.Value;
            progressBar1.Value = v;
            progressBar1.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Drives the bar through fixed stages: 0 at start, 20 once the AssetsManager exists, 40
        /// after the class package loads, then per group, and 100 at the end. Most failures show a
        /// message, hide the bar and return without throwing; exceptions from the folder scan or
        /// catalogUpdater propagate to ShowInstallErrors. Each patched file goes to a temporary
        /// file and is copied over the original only after its instance closes, so a failure before
        /// that copy leaves that original as it was. Groups already copied stay patched.
        /// </summary>
        private async Task Downloader(string gameRootDir, string dataDirName,
                              string exeIsmi, int exeBoyut,
                              AssetReplaceInfo[] list, bool hasCatalog, bool isBase64Encoded)
        {
            progressBar1.Visible = true;
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            SetProgress(0);

            // The game check uses dosyakonumu.Text, which both callers also pass as gameRootDir.
            if (!oyunKontrol(dosyakonumu.Text, exeIsmi, exeBoyut))
            {
                MessageBox.Show("Oyun bulunamadı!", "Solmevo Çeviri");
                progressBar1.Visible = false;
                return;
            }

            // This message box is modal, so the install continues only after the user dismisses
            // it.
            MessageBox.Show("Türkçe yama, Tamam butonuna tıklandıktan en geç 40-50 saniye içerisinde kurulacaktır, lütfen \"Türkçe Yama Kuruldu\" yazısını görene kadar bekleyin. İyi oyunlar.", "Solmevo Çeviri");

            if (hasCatalog)
            {
                string dataPath = Path.Combine(gameRootDir, dataDirName);
                string catalogJson = Path.Combine(dataPath, "StreamingAssets", "aa", "catalog.json");
                catalogUpdater(catalogJson);
            }

            var am = new AssetsManager();
            SetProgress(20);

            // The class package is an embedded manifest resource. LoadClassPackage must run before
            // the LoadClassDatabaseFromPackage calls below, which choose a database for each
            // file's version.
            using (var tpk = Assembly.GetExecutingAssembly().GetManifestResourceStream("DaldaDor.classdata.tpk"))
            {
                if (tpk == null)
                {
                    MessageBox.Show("classdata.tpk bulunamadı!", "Solmevo Çeviri");
                    progressBar1.Visible = false;
                    return;
                }
                am.LoadClassPackage(tpk);
            }

            SetProgress(40);

            // Items that share both ResourcesFile and Unity3DBundle go into one group, so each
            // assets file is opened, patched and written once.
            var groups = list
                .GroupBy(x => new { ResourcesFile = x.ResourcesFile, Unity3DBundle = x.Unity3DBundle })
                .ToArray();

            string dataPathReal = Path.Combine(gameRootDir, dataDirName);
            // The index covers only gameRootDir combined with dataDirName, so target files outside
            // that folder are reported as not found.
            BuildFileIndex(dataPathReal);

            // datCache keeps each decoded payload under its RawDatFile, so a resource is read once
            // per run; loadedDbVersions stops the class database for a version from being loaded
            // twice.
            var datCache = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            var loadedDbVersions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Gives group i's starting point on a 40–100 scale; with 2 groups, group 0 starts at
            // 40 and group 1 at 70.
            int OneGroupStart(int i, int total)
            {
                return 40 + (int)Math.Round((i / (double)total) * 60.0);
            }

            try
            {
                // Math.Max(1, ...) keeps the progress divisions from dividing by zero when the
                // list is empty.
                int totalGroups = Math.Max(1, groups.Length);
                int gi = 0;

                foreach (var group in groups)
                {
                    try
                    {
                        // With two groups, group 0 moves the bar 40, 50, 60, 65, and its okInc of
                        // 50 is ignored. Group 1's start of 70 is capped to 60 and ignored, then
                        // the bar moves 80, 90, 95, the final okInc of 80 is ignored, and the end
                        // sets 100.
                        int curStart = OneGroupStart(gi, totalGroups);
                        SetProgress(Math.Min(curStart, 60));
                        // A non-empty Unity3DBundle means the assets file sits inside that bundle;
                        // otherwise it is a standalone file under the data folder.
                        if (!string.IsNullOrEmpty(group.Key.Unity3DBundle))
                        {
                            string bundlePath = FindFileFromIndex(group.Key.Unity3DBundle);
                            if (bundlePath == null)
                            {
                                MessageBox.Show(".bundle bulunamadı => " + group.Key.Unity3DBundle, "Solmevo Çeviri");
                                progressBar1.Visible = false;
                                return;
                            }
                            var bundle = am.LoadBundleFile(bundlePath);
                            var bun = bundle.file;
                            try
                            {
                                var entries = bun.GetAllFileNames().ToArray();
                                // Bundle entries may include a directory, so a match on either the
                                // full entry name or its bare file name counts.
                                int idx = Array.FindIndex(entries, n =>
                                    string.Equals(n, group.Key.ResourcesFile, StringComparison.OrdinalIgnoreCase) ||
                                    string.Equals(Path.GetFileName(n), group.Key.ResourcesFile, StringComparison.OrdinalIgnoreCase));

                                // A missing entry skips only this group; gi still advances, so
                                // later progress stays proportional.
                                if (idx < 0)
                                {
                                    MessageBox.Show("Bundle içinde '" + group.Key.ResourcesFile + "' bulunamadı (Bundle: " + group.Key.Unity3DBundle + ").", "Solmevo Çeviri");
                                    bundle.file.Close();
                                    gi++;
                                    continue;
                                }

                                var fileInst = am.LoadAssetsFileFromBundle(bundle, idx, true);
                                try
                                {
                                    // The version comes from the file's metadata, or an empty
                                    // string when it has none; each distinct version's class
                                    // database is loaded once per run.
                                    string ver = fileInst.file.Metadata.UnityVersion ?? "";
                                    if (!loadedDbVersions.Contains(ver))
                                    {
                                        am.LoadClassDatabaseFromPackage(ver);
                                        loadedDbVersions.Add(ver);
                                    }

                                    SetProgress(Math.Min(curStart + 10, 85));

                                    foreach (var item in group)
                                    {
                                        string pathIdStr = "";
                                        if (item.isReqPathID)
                                        {
                                            // For path-ID items, the ID text is line pathIdLineNum
                                            // of the link file. A failed fetch gives an empty
                                            // string, which turns off FindByNameScan's path-ID
                                            // fallback.
                                            pathIdStr = (await GetLinks(linkUrl, item.pathIdLineNum)) ?? "";
                                        }

                                        if (!datCache.TryGetValue(item.RawDatFile, out var payload))
                                        {
                                            using (var s = Assembly.GetExecutingAssembly().GetManifestResourceStream("DaldaDor." + item.RawDatFile))
                                            {
                                                if (s == null)
                                                {
                                                    MessageBox.Show("Embedded Resource bulunamadı. EName => " + item.AssetName, "Solmevo Çeviri");
                                                    progressBar1.Visible = false;
                                                    return;
                                                }
                                                using (var ms = new MemoryStream())
                                                {
                                                    s.CopyTo(ms);
                                                    byte[] raw = ms.ToArray();
                                                    // With isBase64Encoded the resource holds base64
                                                    // text that is trimmed and decoded; otherwise its
                                                    // bytes are used as they are.
                                                    if (isBase64Encoded)
                                                    {
                                                        string base64Text = Encoding.UTF8.GetString(raw);
                                                        payload = Convert.FromBase64String(base64Text.Trim());
                                                    }
                                                    else
                                                    {
                                                        payload = raw;
                                                    }
                                                }
                                            }
                                            datCache[item.RawDatFile] = payload;
                                        }

                                        AssetFileInfo target = null;
                                        if (item.isReqPathID)
                                        {
                                            // Path-ID items pass their own AssetName as pathIdText
                                            // so that FindByNameScan's fallback applies; other
                                            // items pass empty strings and match by name only.
                                            target = FindByNameScan(am, fileInst, new[] { item.AssetName }, pathIdStr, item.AssetName);
                                        }
                                        else
                                        {
                                            target = FindByNameScan(am, fileInst, new[] { item.AssetName }, "", "");
                                        }

                                        // An asset that cannot be found is reported and skipped;
                                        // the rest of the group is still patched and written.
                                        if (target == null)
                                        {
                                            MessageBox.Show(item.AssetName + " bulunamadı (Bundle: " + item.Unity3DBundle + " -> " + item.ResourcesFile + ").", "Solmevo Çeviri");
                                            continue;
                                        }

                                        // Setting Replacer only marks the asset; the payload takes
                                        // its place when the file is written below.
                                        target.Replacer = new ContentReplacerFromBuffer(payload);
                                    }

                                    SetProgress(Math.Min(curStart + 20, 90));

                                    // Puts the modified assets file back into the bundle's
                                    // directory entry idx, so bun.Write emits the patched
                                    // contents.
                                    bun.BlockAndDirInfo.DirectoryInfos[idx].SetNewData(fileInst.file);

                                    // The bundle is written to a separate file while it and the
                                    // assets file are still open for reading. Only after both are
                                    // closed is that file copied over bundlePath and deleted.
                                    string outPath = Path.Combine(dataPathReal, group.Key.Unity3DBundle + "_Solmevo.uncompressed");
                                    using (var w = new AssetsFileWriter(outPath))
                                    {
                                        bun.Write(w);
                                    }

                                    fileInst.file.Close();
                                    bundle.file.Close();
                                    SetProgress(Math.Min(curStart + 25, 95));

                                    File.Copy(outPath, bundlePath, true);
                                    File.Delete(outPath);
                                }
                                finally
                                {
                                    // Close runs again here to cover the failure path; on success
                                    // it has already run, and any error from the second call is
                                    // ignored.
                                    try { fileInst.file.Close(); } catch { }
                                }
                            }
                            finally
                            {
                                try { bundle.file.Close(); } catch { }
                            }
                        }
                        else
                        {
                            string assetsPath = FindFileFromIndex(group.Key.ResourcesFile);
                            if (assetsPath == null)
                            {
                                MessageBox.Show(group.Key.ResourcesFile + " bulunamadı.", "Solmevo Çeviri");
                                progressBar1.Visible = false;
                                return;
                            }

                            // Mirrors the bundle branch, but loads the assets file straight from
                            // disk and writes it directly.
                            var fileInst = am.LoadAssetsFile(assetsPath, true);
                            try
                            {
                                string ver = fileInst.file.Metadata.UnityVersion ?? "";
                                if (!loadedDbVersions.Contains(ver))
                                {
                                    am.LoadClassDatabaseFromPackage(ver);
                                    loadedDbVersions.Add(ver);
                                }
                                SetProgress(Math.Min(curStart + 10, 85));

                                foreach (var item in group)
                                {
                                    string pathIdStr = "";
                                    if (item.isReqPathID)
                                    {
                                        pathIdStr = (await GetLinks(linkUrl, item.pathIdLineNum)) ?? "";
                                    }

                                    if (!datCache.TryGetValue(item.RawDatFile, out var payload))
                                    {
                                        using (var s = Assembly.GetExecutingAssembly().GetManifestResourceStream("DaldaDor." + item.RawDatFile))
                                        {
                                            if (s == null)
                                            {
                                                MessageBox.Show("Embedded Resource bulunamadı. E_Name => " + item.AssetName, "Solmevo Çeviri");
                                                progressBar1.Visible = false;
                                                return;
                                            }
                                            using (var ms = new MemoryStream())
                                            {
                                                s.CopyTo(ms);
                                                byte[] raw = ms.ToArray();
                                                if (isBase64Encoded)
                                                {
                                                    string base64Text = Encoding.UTF8.GetString(raw);
                                                    payload = Convert.FromBase64String(base64Text.Trim());
                                                }
                                                else
                                                {
                                                    payload = raw;
                                                }
                                            }
                                        }
                                        datCache[item.RawDatFile] = payload;
                                    }

                                    AssetFileInfo target = null;
                                    if (item.isReqPathID)
                                    {
                                        target = FindByNameScan(am, fileInst, new[] { item.AssetName }, pathIdStr, item.AssetName);
                                    }
                                    else
                                    {
                                        target = FindByNameScan(am, fileInst, new[] { item.AssetName }, "", "");
                                    }

                                    if (target == null)
                                    {
                                        MessageBox.Show(item.AssetName + " bulunamadı (Resource => " + item.ResourcesFile + ")", "Solmevo Çeviri");
                                        continue;
                                    }

                                    target.Replacer = new ContentReplacerFromBuffer(payload);
                                }

                                SetProgress(Math.Min(curStart + 20, 90));

                                // The temporary copy sits beside the original with an extra
                                // extension and is deleted after it overwrites assetsPath.
                                string outPath = assetsPath + ".Solmevo";
                                using (var w = new AssetsFileWriter(outPath))
                                {
                                    fileInst.file.Write(w);
                                }
                                fileInst.file.Close();
                                SetProgress(Math.Min(curStart + 25, 95));

                                File.Copy(outPath, assetsPath, true);
                                File.Delete(outPath);
                            }
                            finally
                            {
                                try { fileInst.file.Close(); } catch { }
                            }
                        }

                        gi++;
                        // Sets a progress floor after a finished group on a 20–80 scale. With one
                        // group the steps reach 65 and this raises the bar to 80; with two groups
                        // it stays below what the steps already reached, and SetProgress ignores
                        // it.
                        int okInc = 20 + (int)Math.Round((gi / (double)totalGroups) * 60.0);
                        SetProgress(Math.Min(okInc, 95));
                    }
                    catch (Exception exEach)
                    {
                        // Any exception inside a group ends the whole install here, with a message
                        // naming that group's ResourcesFile; groups already copied stay patched.
                        MessageBox.Show("Hata: " + group.Key.ResourcesFile + "\r\n" + exEach.Message, "Solmevo Çeviri");
                        progressBar1.Visible = false;
                        return;
                    }
                }
            }
            finally
            {
                // Runs on every exit, the early returns included, and releases all files the
                // AssetsManager opened before forcing a garbage collection.
                am.UnloadAll(false);
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            SetProgress(100);

            MessageBox.Show("Türkçe yama kuruldu!", "Solmevo Çeviri");
            // Blocks the UI thread for 750 ms before the follow-up pages open.
            System.Threading.Thread.Sleep(750);

            string urlLine5 = await GetLinks(linkUrl, 5);
            if (IsWebLink(urlLine5))
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = urlLine5, UseShellExecute = true });

            string urlLine6 = await GetLinks(linkUrl, 6);
            if (IsWebLink(urlLine6))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = urlLine6, UseShellExecute = true });
            }
            string urlLine7 = await GetLinks(linkUrl, 7);
            if (IsWebLink(urlLine7))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = urlLine7, UseShellExecute = true });
            }

            progressBar1.Visible = false;
        }

        /// <summary>
        /// Searches TextAsset, MonoBehaviour, Font and then Texture2D assets and returns the first
        /// whose normalized m_Name is in names, or whose name plus ".asset" is, so a list entry
        /// "Foo.asset" matches an asset named "Foo". As a per-asset fallback, when pathIdText is in
        /// names and pathIdGet is non-empty, an asset whose PathId equals long.Parse(pathIdGet)
        /// also matches; non-numeric text makes long.Parse throw, and the per-group catch reports
        /// it. Returns null when nothing matches.
        /// </summary>
        private static AssetFileInfo FindByNameScan(
        AssetsManager am,
        AssetsFileInstance inst,
        IEnumerable<string> names,
        string pathIdGet,
        string pathIdText)
        {
            var need = new HashSet<string>(names.Select(Normalize), StringComparer.OrdinalIgnoreCase);
            // Only these four classes are searched; assets of any other type are never returned.
            var classes = new[] { AssetClassID.TextAsset, AssetClassID.MonoBehaviour, AssetClassID.Font, AssetClassID.Texture2D };

            foreach (var cid in classes)
            {
                foreach (var ai in inst.file.GetAssetsOfType(cid))
                {
                    var baseField = am.GetBaseField(inst, ai);
                    // Every candidate's base field is deserialized, and assets without an m_Name
                    // field are skipped.
                    if (!HasField(baseField, "m_Name")) continue;

                    string got = Normalize(baseField["m_Name"].AsString);

                    if (need.Contains(got) || need.Contains(got + ".asset"))
                        return ai;

                    if (!string.IsNullOrEmpty(pathIdText) &&
                        !string.IsNullOrEmpty(pathIdGet) &&
                        names.Contains(pathIdText) &&
                        ai.PathId == long.Parse(pathIdGet))
                        return ai;
                }
            }
            return null;
        }

        /// <summary>
        /// Treats an exception from the indexer as the field being absent.
        /// </summary>
        private static bool HasField(AssetTypeValueField root, string name)
        {
            try { var _ = root[name]; return true; }
            catch { return false; }
        }

        /// <summary>
        /// Null becomes an empty string. Backslashes become forward slashes, surrounding whitespace
        /// is trimmed, and a leading "Assets/Resources/" is dropped case-insensitively, so "
        /// Assets\Resources\Foo " becomes "Foo".
        /// </summary>
        private static string Normalize(string s)
        {
            if (s == null) return string.Empty;
            s = s.Replace('\\', '/').Trim();
            if (s.StartsWith("Assets/Resources/", StringComparison.OrdinalIgnoreCase))
                s = s.Substring("Assets/Resources/".Length);
            return s;
        }
        /// <summary>
        /// Hover grows the icon from 48 to 50 px. discordlogo and sitelogo have no MouseLeave
        /// handler and shrink back only when the pointer enters altkaplama; youtubelogo resets
        /// through its own MouseLeave.
        /// </summary>
        private void discordlogo_MouseEnter(object sender, EventArgs e)
        {
            discordlogo.Size = new Size(50, 50);
        }
        private void youtubelogo_MouseEnter(object sender, EventArgs e)
        {
            youtubelogo.Size = new Size(50, 50);
        }
        private void youtubelogo_MouseLeave(object sender, EventArgs e)
        {
            youtubelogo.Size = new Size(48, 48);
        }
        private void sitelogo_MouseEnter(object sender, EventArgs e)
        {
            sitelogo.Size = new Size(50, 50);
        }
        private void altkaplama_MouseEnter(object sender, EventArgs e)
        {
            discordlogo.Size = new Size(48, 48);
            sitelogo.Size = new Size(48, 48);

        }
        /// <summary>
        /// On hover the border appears and ForeColor becomes Transparent, hiding the button text
        /// over its background image. Leaving removes the border and sets Gray, not the LightGray
        /// the button starts with in InitializeComponent.
        /// </summary>
        private void steamButton_MouseEnter(object sender, EventArgs e)
        {
            steamButton.FlatAppearance.BorderSize = 1;
            steamButton.ForeColor = Color.Transparent;
        }
        private void steamButton_MouseLeave(object sender, EventArgs e)
        {
            steamButton.FlatAppearance.BorderSize = 0;
            steamButton.ForeColor = System.Drawing.Color.Gray;
        }
        private void epicButton_MouseEnter(object sender, EventArgs e)
        {
            epicButton.FlatAppearance.BorderSize = 1;
            epicButton.ForeColor = Color.Transparent;
        }
        private void epicButton_MouseLeave(object sender, EventArgs e)
        {
            epicButton.FlatAppearance.BorderSize = 0;
            epicButton.ForeColor = System.Drawing.Color.Gray;
        }
        private void gamepassButton_MouseEnter(object sender, EventArgs e)
        {
            gamepassButton.FlatAppearance.BorderSize = 1;
            gamepassButton.ForeColor = Color.Transparent;
        }
        private void gamepassButton_MouseLeave(object sender, EventArgs e)
        {
            gamepassButton.FlatAppearance.BorderSize = 0;
            gamepassButton.ForeColor = System.Drawing.Color.Gray;
        }
        /// <summary>
        /// Each logo click fetches its own line of the link file (0 here) and opens it through the
        /// shell only if IsWebLink accepts it; otherwise nothing opens, apart from any error
        /// message from GetLinks.
        /// </summary>
        private async void discordlogo_Click(object sender, EventArgs e)
        {
            string urlLine0 = await GetLinks(linkUrl, 0);
            if (IsWebLink(urlLine0))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = urlLine0, UseShellExecute = true });
            }
        }

        private async void youtubelogo_Click(object sender, EventArgs e)
        {
            string urlLine1 = await GetLinks(linkUrl, 1);
            if (IsWebLink(urlLine1))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = urlLine1, UseShellExecute = true });
            }
        }

        private async void sitelogo_Click(object sender, EventArgs e)
        {
            string urlLine2 = await GetLinks(linkUrl, 2);
            if (IsWebLink(urlLine2))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = urlLine2, UseShellExecute = true });
            }
        }

        private async void sponsorPictureBox_Click(object sender, EventArgs e)
        {
            string urlLine4 = await GetLinks(linkUrl, 4);
            if (IsWebLink(urlLine4))
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = urlLine4, UseShellExecute = true });
            }
        }
    }
}
