/*
 * Shows the license text in a read-only rich text box, bolds its title and section headings when
 * the form loads, and records the user's choice. Accept sets the static boolUserAccepted flag and
 * saves the formatted text as EULA.rtf in the current directory if no such file exists. It then
 * closes the dialog so Program.Main resumes after ShowDialog.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ZeroByteHandler
{
    public partial class frmEULA : Form
    {
        /// <summary>
        /// Static, so the value belongs to the type rather than to the dialog instance. It starts
        /// false, and Program.Main reads it after ShowDialog returns.
        /// </summary>
        public static bool boolUserAccepted;

        public frmEULA()
        {
            InitializeComponent();
        }

        private void frmEULA_Load(object sender, EventArgs e)
        {
            // Each heading is located as a substring of the plain text, and the same index range
            // is then selected in the control. This relies on each heading appearing verbatim,
            // since IndexOf is case-sensitive.
            string strAll = richtxtEULA.Text;

            // Bold the EULA Title
            int iEulaTitle = strAll.IndexOf("ZERO BYTE HANDLER: END-USER LICENSE AGREEMENT");
            int iEulaTitle_length = ("ZERO BYTE HANDLER: END-USER LICENSE AGREEMENT").Length;

            richtxtEULA.Select(iEulaTitle, iEulaTitle_length);
            // The title gets an explicit 10-point bold font; the other headings reuse the
            // control's own font with Bold added.
            richtxtEULA.SelectionFont = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);

            // Bold the notice to user
            int iNoticeToUser = strAll.IndexOf("NOTICE TO USER:");
            int iNoticeToUser_length = ("NOTICE TO USER:").Length;

            richtxtEULA.Select(iNoticeToUser, iNoticeToUser_length);
            richtxtEULA.SelectionFont = new System.Drawing.Font(richtxtEULA.Font, System.Drawing.FontStyle.Bold);

            // Bold all section titles
            
            // 1. Definitions
            int ieulaDef = strAll.IndexOf("1. DEFINITIONS");
            int ieulaDef_length = ("1. DEFINITIONS").Length;
            richtxtEULA.Select(ieulaDef, ieulaDef_length);
            richtxtEULA.SelectionFont = new System.Drawing.Font(richtxtEULA.Font, System.Drawing.FontStyle.Bold);

            // 2. General Use
            int ieulaGU= strAll.IndexOf("2. GENERAL USE");
            int ieulaGU_length = ("2. GENERAL USE").Length;
            richtxtEULA.Select(ieulaGU, ieulaGU_length);
            richtxtEULA.SelectionFont = new System.Drawing.Font(richtxtEULA.Font, System.Drawing.FontStyle.Bold);


            // 3. Intellectual Property Rights
            int ieulaIP = strAll.IndexOf("3. INTELLECTUAL PROPERTY RIGHTS");
            int ieulaIP_length = ("3. INTELLECTUAL PROPERTY RIGHTS").Length;
            richtxtEULA.Select(ieulaIP, ieulaIP_length);
            richtxtEULA.SelectionFont = new System.Drawing.Font(richtxtEULA.Font, System.Drawing.FontStyle.Bold);


            // 4. Disclaimer of Warranty
            int ieulaWrnty = strAll.IndexOf("4. WARRANTY");
            int ieulaWrnty_length = ("4. WARRANTY").Length;
            richtxtEULA.Select(ieulaWrnty, ieulaWrnty_length);
            richtxtEULA.SelectionFont = new System.Drawing.Font(richtxtEULA.Font, System.Drawing.FontStyle.Bold);


            // 5. Support
            int ieulaSppt= strAll.IndexOf("5. SUPPORT SERVICES");
            int ieulaSppt_length = ("5. SUPPORT SERVICES").Length;
            richtxtEULA.Select(ieulaSppt, ieulaSppt_length);
            richtxtEULA.SelectionFont = new System.Drawing.Font(richtxtEULA.Font, System.Drawing.FontStyle.Bold);

            // 6. Limitation of Liability
            int ieulaLiabilty = strAll.IndexOf("6. LIMITATION OF LIABILITY");
            int ieulaLiabilty_length = ("6. LIMITATION OF LIABILITY").Length;
            richtxtEULA.Select(ieulaLiabilty, ieulaLiabilty_length);
            richtxtEULA.SelectionFont = new System.Drawing.Font(richtxtEULA.Font, System.Drawing.FontStyle.Bold);


            // 7. Non-waiver
            int ieulaNonWaiver = strAll.IndexOf("7. NON-WAIVER");
            int ieulaNonWaiver_length = ("7. NON-WAIVER").Length;
            richtxtEULA.Select(ieulaNonWaiver, ieulaNonWaiver_length);
            richtxtEULA.SelectionFont = new System.Drawing.Font(richtxtEULA.Font, System.Drawing.FontStyle.Bold);


            // Unselect text to avoid having user see highlighted text.
            richtxtEULA.SelectionStart = 0;
            richtxtEULA.SelectionLength = 0;

        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            boolUserAccepted = true;

            // Save a copy of the EULA to file if file doesn't exist
            if (!System.IO.File.Exists("EULA.rtf"))
            {
                // The path is relative, so the copy goes to the process's current directory. Rtf
                // keeps the bolding applied at load, and an existing file is left untouched.
                System.IO.File.WriteAllText("EULA.rtf", richtxtEULA.Rtf);
            }
            // Closing ends ShowDialog in Program.Main, which then stores the acceptance in the
            // registry.
            this.Close();
        }

        private void btnDecline_Click(object sender, EventArgs e)
        {
            Console.WriteLine();
            Console.WriteLine("EULA declined.");
            // Exits with -1 directly, so the dialog never returns to Main on this path; the
            // message matches Main's own decline text.
            Environment.Exit(-1);
        }
    }
}
