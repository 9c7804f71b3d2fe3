/*
 * Starts the application by running FormDL5 as the main form on the message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace DL5m
{
    static class Program
    {

        #region メインエントリポイント
        /// <summary>
        /// メインエントリポイント
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Application.Run(new FormDL5());
        }

        #endregion
    }
}
