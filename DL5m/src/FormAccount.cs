/*
 * Lets the user register credentials for a remote vault account, store them, and check them with
 * the server. Credentials come from FormVaultUser. The user name and a Rijndael-encrypted password
 * are saved in FormDL5.appRegistry, then sent as a query through FormSendToVault.InquireVault and
 * either kept or cleared depending on the reply. Static helpers decrypt the stored values into
 * FormDL5.VaultUserName and FormDL5.VaultPW, which CheckUserAccount tests to decide whether an
 * account exists. Encryption and decryption share enKey, enIV and ProcessCrypto, which runs a
 * CryptoStream over a MemoryStream.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
    public partial class FormAccount : Form
    {
        // Placeholder key material; supply the real values before deployment.
        private static byte[] enKey = new byte[32]{0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
                                                  0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};

        /// <summary>
        /// enKey and enIV are used by both EncryptString and DecryptToString, so a stored password
        /// reads back only with the same key and IV it was written with.
        /// </summary>
        private static byte[] enIV = new byte[16] { 0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00 };

        public FormAccount()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Replaces the designer captions with display texts looked up by number, so the wording
        /// comes from FormDL5.GetDisplayText rather than the literals in InitializeComponent.
        /// </summary>
        private void SetupFormSettingText()
        {
            this.Text                = FormDL5.GetDisplayText(233) + "...";
            menuItemOptions.Text     = FormDL5.GetDisplayText(234) + "...";
            menuItemRegistered.Text  = FormDL5.GetDisplayText(235) + "...";
            menuItemCancel.Text      = FormDL5.GetDisplayText(265);
            menuItemDelete.Text      = FormDL5.GetDisplayText(259);
            labelStatus.Text         = FormDL5.GetDisplayText(237);
        }
        private void FormAccount_Load(object sender, EventArgs e)
        {
            SetupFormSettingText();
        }
        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            ExitForm();
        }
        /// <summary>
        /// Disabling the input panel first hides the soft keyboard before the form closes.
        /// </summary>
        private void ExitForm()
        {
            inputPanel1.Enabled = false;
            Close();
        }
        private void menuItemNew_Click(object sender, EventArgs e)
        {
            FormVaultUser formVaultUser = new FormVaultUser(true);
            formVaultUser.ShowDialog();


        }
        /// <summary>
        /// Opens FormVaultUser in existing-account mode and saves only when both fields come back
        /// non-empty, so a blank field leaves the stored credentials untouched.
        /// </summary>
        private void menuItemRegistered_Click(object sender, EventArgs e)
        {
            FormVaultUser formVaultUser = new FormVaultUser(false);
            formVaultUser.ShowDialog();
            if (formVaultUser.strUserName != "" && formVaultUser.strPassword != "")
            {
                SaveVaultUserNamePassword(formVaultUser.strUserName, formVaultUser.strPassword);
            }
        }
        /// <summary>
        /// Reloads from appRegistry on each call, so it sees the latest save or clear. Returns
        /// false when the name or the decrypted password is empty, including after a failed
        /// decryption, and warns only when bShowMessage is true.
        /// </summary>
        public static bool CheckUserAccount(bool bShowMessage)
        {
            GetVaultUserNamePassword();
            //  Check User name and Password.  If not set up, warn user
            if (FormDL5.VaultUserName.Length == 0 || FormDL5.VaultPW.Length == 0)
            {
                if (bShowMessage)
                {
                    MessageBox.Show(FormDL5.GetDisplayText(246), FormDL5.GetDisplayText(245));
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// The trimmed values are stored before the server check; if the server rejects them,
        /// VerifyUserAccount calls ClearVaultUserNamePassword, so a rejected account is not left
        /// saved.
        /// </summary>
        public void SaveVaultUserNamePassword(string strUserName, string strPassword)
        {
            strUserName = strUserName.Trim();
            strPassword = strPassword.Trim();

            FormDL5.appRegistry.VaultUserName = strUserName;		// Save the opened users name
            byte[] encryptedPassword = EncryptString(strPassword);
            FormDL5.appRegistry.VaultPassword = encryptedPassword;

            // Verify vault user name and password
            VerifyUserAccount(strUserName, strPassword);
        }
        /// <summary>
        /// Fills the shared FormDL5 fields that CheckUserAccount tests; a failed decryption sets
        /// VaultPW to the empty string rather than throwing.
        /// </summary>
        public static void GetVaultUserNamePassword()
        {
            FormDL5.VaultUserName = FormDL5.appRegistry.VaultUserName;

            // Decrypt password
            FormDL5.VaultPW       = DecryptToString(FormDL5.appRegistry.VaultPassword);
        }
        /// <summary>
        /// Returns the UTF-8 bytes of the input encrypted with the shared key and IV and padded to
        /// whole 16-byte blocks, or null if any step throws.
        /// </summary>
        private static byte[] EncryptString(string strInput)
        {
            byte[] encryptData = null;

            try
            {
                // Create a byte array of the string
                byte[] EnString = System.Text.Encoding.UTF8.GetBytes(strInput);

                //  Instantieer an encryption algoritm
                using (Rijndael rijAlg = Rijndael.Create())
                {
                    rijAlg.Key = enKey;
                    rijAlg.IV = enIV;

                    // Create an encryptor to perform the stream transform
                    using (ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV))
                    {

                        //  perform the encryption
                        encryptData = ProcessCrypto(EnString, 0, EnString.Length, encryptor, rijAlg.BlockSize);

                    }
                }
            }
            catch
            {
                encryptData = null;
            }

            return encryptData;
        }
        /// <summary>
        /// Any failure, including null input or input shorter than one block, is caught and yields
        /// "". For example, the single zero byte written by ClearVaultUserNamePassword cannot be
        /// decrypted, so the password then reads as empty.
        /// </summary>
        private static string DecryptToString(byte[] byteArrayInput)
        {
            byte[] baData = null;
            string strResult = "";

            try
            {

                //  Instantiate an decryption algorithm
                using (Rijndael rijAlg = Rijndael.Create())
                {
                    rijAlg.Key = enKey;
                    rijAlg.IV = enIV;
                    // Create a decryptor to perform the stream transform
                    using (ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV))
                    {
                        //  perform the decryption
                        baData = ProcessCrypto(byteArrayInput, 0, byteArrayInput.Length, decryptor, rijAlg.BlockSize);
                   }
                }
            }
            catch
            {
                baData = null;
            }
            finally
            {
                if (baData != null)
                {
                    strResult = System.Text.Encoding.UTF8.GetString(baData, 0, baData.Length);
                }
            }
            return strResult;
        }
        private static byte[] ProcessCrypto(byte[] data, int startIndex, int count, ICryptoTransform cryptor, int BlockSize)

        {
            // actualCount rounds count up to a multiple of BlockSize and only sets the stream's
            // starting capacity. For example, count 20 with BlockSize 128 gives 20 % 128 = 20, and
            // 20 + 108 = 128. The MemoryStream grows if the output is larger.
            int actualCount = count;
            int i = count % BlockSize;
            if (i > 0) actualCount += (BlockSize - i);

            MemoryStream ms = new MemoryStream(actualCount);

            CryptoStream cs = new CryptoStream(ms, cryptor,
                CryptoStreamMode.Write);
            cs.Write(data, startIndex, count);
            // FlushFinalBlock transforms the last partial block with its padding; without it the
            // output would lack its final block.
            cs.FlushFinalBlock();
            cs.Close();
            cs = null;
            cryptor.Dispose();
            cryptor = null;
            // ToArray still works after the CryptoStream has closed the MemoryStream, and returns
            // only the bytes written.
            return ms.ToArray();
        }
        /// <summary>
        /// Percent-escapes the value so characters such as &amp; or = in a user name or password
        /// cannot split the query string.
        /// </summary>
        public static string EncodeForURL(string strInput)
        {
            return Uri.EscapeDataString(strInput);
        }
        /// <summary>
        /// Returns true only for an XML reply that contains both VaultUser and VerifiedCredentials
        /// and no "false". The reply is searched as plain text, so "false" anywhere after its first
        /// character counts as a rejection. An empty reply returns false and leaves the checking
        /// message showing.
        /// </summary>
        private bool VerifyUserAccount(string strUser, string strPW)
        {
            string     strRtn = "";


            // The status is shown before the query because InquireVault is called synchronously
            // and the form waits for it.
            UpdateStatusText(FormDL5.GetDisplayText(192));

            // ** Inquire Query 'vouchers' to 'DataLogger Vault **
            string strQuery = "?vaccount" + "&uid=" + EncodeForURL(strUser) + "&pwd=" + EncodeForURL(strPW);
     
            strRtn = FormSendToVault.InquireVault(strQuery);

            //  Interpret repsonse
            if (strRtn.Length > 0)
            {
                if (strRtn.StartsWith("<?xml"))
                {
                    // XML, look for user name and verify code
                    if (strRtn.IndexOf("VaultUser") > 0 && strRtn.IndexOf("VerifiedCredentials") > 0)
                    {
                        if (strRtn.IndexOf("false") > 0)
                        {
                            ClearVaultUserNamePassword();
                            UpdateStatusText(FormDL5.GetDisplayText(257));
                        }
                        else
                        {
                            UpdateStatusText(FormDL5.GetDisplayText(258));
                            return true;
                        }
                    }

                }
                else
                {
                    // Not XML, assume error code
                    labelStatus.Text = FormDL5.GetDisplayText(237);
                    // Any non-XML reply is treated as an error and shown to the user unchanged.
                    MessageBox.Show(strRtn);
                }
            }
            return false;
        }
        private void UpdateStatusText(string str)
        {

            labelStatus.Text = str;
            // Update forces an immediate repaint; otherwise the label would not redraw until the
            // handler returns to the message loop.
            Update();

        }
        private void menuItemDelete_Click(object sender, EventArgs e)
        {
            //  User clicked Delete account, but ask fir confirmatioin
            DialogResult result = MessageBox.Show(FormDL5.GetDisplayText(260), 
                                                  FormDL5.GetDisplayText(259),
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question,
                                                  MessageBoxDefaultButton.Button2);

            // The dialog's default button is No (Button2), so only an explicit Yes clears the
            // account.
            if (result == DialogResult.Yes)
            {
                // Removed saved UserName and Password
                ClearVaultUserNamePassword();
                UpdateStatusText(FormDL5.GetDisplayText(261));

            }    
        }
        /// <summary>
        /// Clears the FormDL5 copies and the stored values together, so both CheckUserAccount and
        /// the next GetVaultUserNamePassword see no account.
        /// </summary>
        private void ClearVaultUserNamePassword()
        {
            FormDL5.VaultPW = FormDL5.VaultUserName  = "";
            FormDL5.appRegistry.VaultUserName = "";
            FormDL5.appRegistry.VaultPassword = new Byte[1] {0};
        }
        /// <summary>
        /// Runs on every activation, so the full-screen state is applied again when the form
        /// regains focus after FormVaultUser or a message box.
        /// </summary>
        private void FormAccount_Activated(object sender, EventArgs e)
        {
            //Make sure the form is full screen
            //http://msdn.microsoft.com/en-us/library/ms865045.aspx
            SHapi.SHFullScreen(base.Handle, SHapi.SHFS_SHOWSIPBUTTON);

        }

    }
}
