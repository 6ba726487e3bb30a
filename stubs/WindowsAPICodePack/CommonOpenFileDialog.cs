// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (Windows API Code Pack, Shell), which the
// package registry does not serve and which needs the Windows shell. Only the folder picker the
// installer uses, over WinForms' FolderBrowserDialog, which also runs under Mono.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }

    public class CommonOpenFileDialog : IDisposable
    {
        private readonly FolderBrowserDialog folderDialog = new FolderBrowserDialog();

        public bool IsFolderPicker { get; set; }

        public bool EnsureFileExists { get; set; }

        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (folderDialog.ShowDialog() != DialogResult.OK)
                return CommonFileDialogResult.Cancel;
            FileName = folderDialog.SelectedPath;
            return CommonFileDialogResult.Ok;
        }

        public void Dispose()
        {
            folderDialog.Dispose();
        }
    }
}
