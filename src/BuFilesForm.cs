/*
 * Lists buFilesList's paths, with no selection allowed, for the user to confirm with Continue (OK)
 * or refuse with Exit (Cancel).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ClearTaxpayerData
{
    public partial class BuFilesForm : Form
    {
        public BuFilesForm()
        {
            InitializeComponent();
        }

        public List<string> buFilesList { get; set; }

        private void BuFilesForm_Load(object sender, EventArgs e)
        {
            // buFilesList must be set before the form loads; a null list throws here.
            foreach (string file in buFilesList)
            {
                listofBuFiles.Items.Add(file);
            }
        }
    }
}
