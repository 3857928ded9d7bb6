/*
 * Password prompt whose caller reads isOK and TbPass after it closes; pressing OK with an empty
 * box keeps the dialog open and shows an error.
 */
using System;
using System.Windows.Forms;

namespace PPM
{
    public partial class fPassInput : Form
    {
        public fPassInput()
        {
            InitializeComponent();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (tbPass.Text != "")
            {
                isOK = true;
                this.Close();
            }
            else
            {
                MessageBox.Show("Blank password", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            isOK = false;
            this.Close();
        }

        private void fPassInput_Load(object sender, EventArgs e)
        {
            // Requires the owner to be an fMain, otherwise this cast throws.
            lPass.Text = "Enter password for " + ((fMain)this.Owner).FullPathToFile;
        }

    }
}
