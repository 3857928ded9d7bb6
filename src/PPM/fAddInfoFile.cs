/*
 * Dialog that checks a new entry's fields, adds it as a child of the owner form's selected tree
 * node, and records it through the owner's UfObj; it needs an fMain owner with a node selected.
 */
using System;
using System.Windows.Forms;

namespace PPM
{
    public partial class fAddInfoFile : Form
    {
        public fAddInfoFile()
        {
            InitializeComponent();
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            bool isOK = true;
            // Clears markers from an earlier click, and all three checks run before deciding, so
            // every field that is still blank is flagged at once.
            eProv.Clear();

            if (tbName.Text == "")
            {
                eProv.SetError(tbName, "Blank name");
                isOK = false;
            }
            if (tbLogin.Text == "")
            {
                eProv.SetError(tbLogin, "Blank login");
                isOK = false;
            }
            if (tbPass.Text == "")
            {
                eProv.SetError(tbPass, "Blank password");
                isOK = false;
            }
            if (isOK)
            {
                fMain f = this.Owner as fMain;
                TreeNode n = f.TrvDirFile.SelectedNode.Nodes.Add(tbName.Text, tbName.Text, 2, 2);
                n.ContextMenuStrip = f.NodeMenu;
                f.TrvDirFile.SelectedNode = n;

                // Runs after the node is added, so FullPath already ends with the new entry's own
                // name.
                n.Tag = f.UfObj.AddPassDescr(n.FullPath, tbName.Text, tbLogin.Text, tbPass.Text, tbURL.Text, tbOther.Text);

                this.Close();
            }
        }

        private void bGenPass_Click(object sender, EventArgs e)
        {
            tbPass.Text = cGenPassword.GenPassword((byte)nupPassLenght.Value);
        }
    }
}
