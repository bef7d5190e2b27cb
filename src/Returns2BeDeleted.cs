/*
 * Shows one installation's returns in a modal confirmation dialog, one formatted line per TinInfo.
 * The caller must set tinOListDisplay and twinstallation before showing the form, because the Load
 * handler reads both. Continue closes the form with OK, and Exit, which is the cancel button,
 * yields Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ClearTaxpayerData
{
    public partial class Returns2BeDeleted : Form
    {
        public Returns2BeDeleted()
        {
            InitializeComponent();
        }

        public List<TinInfo> tinOListDisplay{get;set;}
        public string twinstallation { get; set; }

        private void Returns2BeDeleted_Load(object sender, EventArgs e)
        {
            Text = "Returns to be Deleted for the " + twinstallation + " Taxwise Installation";
            label1.Text = "These are the non IRS accepted, non Training User returns in the " + twinstallation;
            foreach (TinInfo st in tinOListDisplay)
            {
                string DispString;
                st.FirstName = st.FirstName.Trim();
                // First names are forced to exactly 8 characters so the surname column lines up.
                // For example, "Ann" pads to "Ann     " and "Christopher" cuts to "Christop". The
                // trimmed result is written back into the caller's TinInfo.
                int newLength = 8;
                if (st.FirstName.Length < newLength + 1)
                {
                    st.FirstName = st.FirstName.PadRight(newLength);
                }
                else
                {
                    st.FirstName = st.FirstName.Substring(0, newLength);
                }
                // Tin must hold at least nine characters for these substrings. For example,
                // "123456789" is shown as "123-45-6789".
                DispString = st.Tin.Substring(0, 3) + '-' + st.Tin.Substring(3, 2) + '-' + st.Tin.Substring(5, 4) + "  " + st.FirstName + " " + st.LastName.Trim() + "  ";
                listofReturns4Del.Items.Add(DispString);
            }
        }

        private void OnClickOK(Object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnClickExit(Object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

    }
}
