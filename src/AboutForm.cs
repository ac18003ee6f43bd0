/*
 * Shows the modal About dialog laid out in the designer, whose OK button only closes it.
 */
using System;
using System.Windows.Forms;

namespace InfoPathDebugger
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
