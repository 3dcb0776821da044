/*
 * Shows the plugin's license status in the about dialog and checks keys with the PkvKeyVerifier
 * library. At construction it reads the first line of paracraft_licensekey.txt in the plugin
 * assembly's folder and verifies it, updating only the two text controls. The button verifies the
 * typed key instead, sets parentForm.thisIsDemo and, when the key is authentic, writes it to that
 * file so the next construction finds it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

using Rhino;
using Rhino.Geometry;
using Rhino.Commands;
using Rhino.UI;

namespace paraCraft2.Util_classes
{
    public partial class aboutForm : Form
    {
        hullModellerForm parentForm;

        public aboutForm(hullModellerForm parentForm)
        {
            InitializeComponent();
            this.parentForm = parentForm;
            // Runs after InitializeComponent so the controls exist; this path leaves
            // parentForm.thisIsDemo untouched.
            checkLicense();
        }

        private void loadLicense_button_Click(object sender, EventArgs e)
        {
            string input = key_input.Text;
            checkLicense(input);
        }

        private void checkLicense()
        {
            // implements verifier
            AppSoftware.LicenceEngine.Common.KeyByteSet[] keyByteSet = new AppSoftware.LicenceEngine.Common.KeyByteSet[]
            {
                new AppSoftware.LicenceEngine.Common.KeyByteSet(1, 0, 0, 0),     // placeholder
                new AppSoftware.LicenceEngine.Common.KeyByteSet(5, 0, 0, 0),     // placeholder
                new AppSoftware.LicenceEngine.Common.KeyByteSet(8, 0, 0, 0)      // placeholder
            };

            // Any read error, such as a missing file, shows the exception text and leaves key
            // unchanged; an empty file makes ReadLine return null, which ?.Trim() passes on as
            // null.
            string key = "";
            // read licence file
            try
            {
                string pluginFolder = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string licenseFile = pluginFolder + @"\paracraft_licensekey.txt";
                System.IO.StreamReader file = new System.IO.StreamReader(licenseFile);
                key = file.ReadLine();
                file.Close();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.ToString());
            }

            // Variables declaration and initialization.
            string KeyToVerify = key;

            // Usage of PkvKeyVerifier class.
            AppSoftware.LicenceEngine.KeyVerification.PkvKeyVerifier kv = new AppSoftware.LicenceEngine.KeyVerification.PkvKeyVerifier();

            // Any result other than AuthenticKey counts as invalid and replaces the box text with
            // "Invalid key".
            AppSoftware.LicenceEngine.KeyVerification.PkvKeyVerificationResult result = kv.VerifyKey(KeyToVerify?.Trim(), keyByteSet ,8, null);
            if (result != AppSoftware.LicenceEngine.KeyVerification.PkvKeyVerificationResult.AuthenticKey)
            {
                license_label.Text = "TRIAL VERSION";
                key_input.Text = "Invalid key";
            }
            else
            {
                license_label.Text = "COMMERCIAL VERSION";
                // The key read from the file is shown untrimmed.
                key_input.Text = key;
            }
        }

        private void checkLicense(string key)
        {
            // Variables declaration and initialization.
            string KeyToVerify = key;

            // implements verifier
            AppSoftware.LicenceEngine.Common.KeyByteSet[] keyByteSet = new AppSoftware.LicenceEngine.Common.KeyByteSet[]
            {
                new AppSoftware.LicenceEngine.Common.KeyByteSet(1, 0, 0, 0),     // placeholder
                new AppSoftware.LicenceEngine.Common.KeyByteSet(5, 0, 0, 0),     // placeholder
                new AppSoftware.LicenceEngine.Common.KeyByteSet(8, 0, 0, 0)      // placeholder
            };

            // Usage of PkvKeyVerifier class.
            AppSoftware.LicenceEngine.KeyVerification.PkvKeyVerifier kv = new AppSoftware.LicenceEngine.KeyVerification.PkvKeyVerifier();

            // The typed text is trimmed only for verification.
            AppSoftware.LicenceEngine.KeyVerification.PkvKeyVerificationResult result = kv.VerifyKey(KeyToVerify?.Trim(), keyByteSet, 8, null);
            if (result != AppSoftware.LicenceEngine.KeyVerification.PkvKeyVerificationResult.AuthenticKey)
            {
                license_label.Text = "TRIAL VERSION";
                key_input.Text = "Invalid key";
                // An invalid key also overwrites the typed text, so a retry starts from "Invalid
                // key".
                parentForm.thisIsDemo = true;
            }
            else
            {
                license_label.Text = "COMMERCIAL VERSION";
                parentForm.thisIsDemo = false;
                // The file next to the plugin assembly is overwritten with the untrimmed box text;
                // a write error is not caught here and propagates out of the click handler.
                string pluginFolder = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string licenseFile = pluginFolder + @"\paracraft_licensekey.txt";
                using (StreamWriter outputFile = new StreamWriter(licenseFile))
                {
                    outputFile.WriteLine(key_input.Text);
                }
            }          
        }
    }
}
