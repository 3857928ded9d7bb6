/*
 * Dialog that takes a path and a password for a new password file. Once both are non-blank, it
 * puts a fresh UserFile into the owning main window, resets that window's tree to a single root
 * node, and closes. The owner must be an fMain. isOK tells the caller whether OK or Cancel closed
 * it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PPM
{
    public partial class fNewPPMFile : Form
    {
        public fNewPPMFile()
        {
            InitializeComponent();
        }

        private void bBrowse_Click(object sender, EventArgs e)
        {
            if (sfdNewFile.ShowDialog() == DialogResult.OK)
            {
                tbPath.Text = sfdNewFile.FileName;
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            bool isFilled = true;
            // Clears the marks left by the previous attempt, so a field fixed since then loses its
            // error.
            eProv.Clear();

            if (tbPath.Text == "")
            {
                eProv.SetError(tbPath, "Blank path");
                isFilled = false;
            }
            if (tbPass.Text == "")
            {
                eProv.SetError(tbPass, "Blank password");
                isFilled = false;
            }
            // Both fields are checked before this test, so each blank one is marked in the same
            // pass, and nothing reaches the owner unless both are filled.
            if (isFilled)
            {
                fMain f = this.Owner as fMain;
                string fileName = Path.GetFileName(tbPath.Text);
                f.UfObj = new UserFile(tbPath.Text, fileName, tbPass.Text);
                f.FullPathToFile = tbPath.Text;
                f.TrvDirFile.Nodes.Clear();
                // The root node is keyed and labelled with the bare file name, such as "new.ppmf",
                // and becomes the selection.
                f.TrvDirFile.SelectedNode = f.TrvDirFile.Nodes.Add(fileName, fileName, 0, 1);
                f.SetMenuEnabled();

                isOK = true;
                this.Close();
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            isOK = false;
            this.Close();
        }
    }
}
