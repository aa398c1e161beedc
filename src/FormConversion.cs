/*
 * Lets the user pick a source file and a target file, then runs ffmpeg to convert one into the
 * other and reports the outcome in a message box. The Convert button's handler shows an open
 * dialog and then a save dialog. It converts only when both are confirmed, and the save dialog
 * never appears if the first is cancelled, because && short-circuits.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using QuaviNor.Data;

namespace QuaviNor
{
    public class FormConversion : Form
    {
        public FormConversion(ref Profile profile)
        {
            Button buttonConvert = new Button { Text = "Convert..." };
            buttonConvert.Click += delegate
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "MP3|*.mp3|WAV|*.wav|OGG|*.ogg|FLAC|*.flac" };
                if (openFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    MessageBox.Show(ConvertAudio(openFileDialog.FileName, saveFileDialog.FileName) ? "Converted." : "Conversion failed.", Text);
                }
            };

            // Resources are applied first, so the title set on the next line overrides any title
            // from the resources.
            new ComponentResourceManager(GetType()).ApplyResources(this, "$this");
            Text = Application.ProductName;
            Controls.Add(buttonConvert);
        }

        public static bool ConvertAudio(string source, string target)
        {
            // -y lets ffmpeg overwrite an existing target without prompting, and ffmpeg picks the
            // output format from the target's extension.
            Process ffmpeg = Process.Start("ffmpeg", string.Format("-y -i \"{0}\" \"{1}\"", source, target));
            // The wait blocks the calling thread, which is the UI thread when the button starts
            // it.
            ffmpeg.WaitForExit();
            return ffmpeg.ExitCode == 0;
        }
    }
}
