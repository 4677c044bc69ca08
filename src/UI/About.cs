/*
 * About dialog that shows the running assembly's major and minor version and opens two web links
 * with the system's default handler.
 */
namespace Nester.UI
{
    using System;
    using System.Windows.Forms;
    using Utils;
    using System.Diagnostics;

    /// <summary> 
    /// Summary description for About.
    /// </summary>
    internal partial class About : Form
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        internal About()
        {
            InitializeComponent();

            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // The designer text holds {0} and {1}, so InitializeComponent must run first to create
            // lblVersion; a version of 2.5.x.x fills them as 2 and 5.
            lblVersion.Text = string.Format(lblVersion.Text, ver.Major, ver.Minor);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lbLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://project-site.example/license.html");
        }

        private void lbWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://project-site.example");
        }
    }
}
