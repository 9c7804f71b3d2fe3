/*
 * Shows a list of strings as a modal pick list and reports the choice through the public
 * SelectedInx, which is -1 after Cancel. The caller fills the list with SetupTouchList before
 * showing the form. A tap closes the form as soon as the selection changes. With keys,
 * listBox_KeyDown sets bKeyDown so that moving the highlight does not close the form, and only
 * Enter in listBox_KeyUp confirms. bFormLoaded keeps a preset selection from closing the form and
 * tells the input panel handler to suppress the soft keyboard.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace DL5m
{
    public partial class FormTouchList : Form
    {
        private bool bFormLoaded;
        private bool bKeyDown;
        public int SelectedInx;

        public FormTouchList()
        {
            InitializeComponent();
        }
        //*********************************************************************************
        public void SetupTouchList(string strTitle, List<string> strList, int SelectInx)
        {
            SelectedInx = SelectInx;
            listBox.Items.Clear();
            this.Text = strTitle;

            // Add 2500 max items of list
            foreach (string strItem in strList)
            {
                listBox.Items.Add(strItem);
                // The check runs after Add, so the list can hold 2501 items: after the 2500th Add
                // the count is 2500, which is not above the limit, and the 2501st Add makes it
                // 2501 and breaks.
                if (listBox.Items.Count > 2500) { break;  }
            }

            listBox.Top = 10;
            // Leaves a 10-pixel margin above and below; a client height of 268 gives 268 - 20 =
            // 248.
            listBox.Height = ClientRectangle.Height - listBox.Top * 2;

            if (SelectedInx > -1)
            {
                // SelectInx must be below the number of items added. Setting it raises
                // SelectedIndexChanged, which does not close the form because bFormLoaded is still
                // false before Load.
                listBox.SelectedIndex = SelectedInx;
            }
        }
        //*********************************************************************************
        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            listBox.Dispose();
            // -1 tells the caller the list was cancelled; clearing bFormLoaded stops the input
            // panel handler from acting during the close.
            SelectedInx = -1;
            bFormLoaded = false;
            Close();
        }
        //*********************************************************************************
        private void inputPanelTouchList_EnabledChanged(object sender, EventArgs e)
        {
            // Have to put this here - Can't put this in the load, as the form is hidden
            // by the SIP input panel, so it will never receive a load message.
            if (bFormLoaded == true)
            {
                // Once the form has loaded, any attempt to raise the soft keyboard is turned off
                // again.
                inputPanelTouchList.Enabled = false;
            }
        }
        private void FormTouchList_Load(object sender, EventArgs e)
        {
            menuItemCancel.Text = FormDL5.GetDisplayText(4);
            bKeyDown = false;
            bFormLoaded = true;
        }
        //*********************************************************************************
        private void listBox_KeyUp(object sender, KeyEventArgs e)
        {
            SelectedInx = listBox.SelectedIndex;
            if(SelectedInx > -1)
            {
                // Enter (key value 13) confirms the highlighted item; any other key clears
                // bKeyDown, so a later tap can select directly.
                if(e.KeyValue == 13)
                {
                    ReportSelected();
                    return;
                }
                bKeyDown = false;
            }
        }
        private void ReportSelected()
        {
            // SelectedInx already holds the chosen index, set by the handler that called this
            // method.
            listBox.Dispose();
            bFormLoaded = false;
            Close();
        }
        //*********************************************************************************
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedInx = listBox.SelectedIndex;
            if (SelectedInx > -1)
            {
                if(bKeyDown || !bFormLoaded) { return; }   // a selection set up before Load is no choice
                ReportSelected();

            }
        }
        //*********************************************************************************
        private void listBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks keyboard navigation so that arrow-key moves change the highlight without
            // closing the form; listBox_KeyUp clears the flag.
            bKeyDown = true;
        }

        private void FormTouchList_Activated(object sender, EventArgs e)
        {
            //Make sure the form is full screen
            //http://msdn.microsoft.com/en-us/library/ms865045.aspx
            SHapi.SHFullScreen(base.Handle, SHapi.SHFS_SHOWSIPBUTTON);
        }

//*********************************************************************************
    }
}
