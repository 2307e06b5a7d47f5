/*
 * Shows an open dialog for *.SES files and returns the chosen path.
 */
using System;
using Microsoft.Win32;
using System.Windows;

namespace IxreTra
{
    public class Utility
    {
        public string loadSession()
        {

            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.DefaultExt = ".SES";
            openFileDlg.Filter = "RalsaVo|*.SES";

            Nullable<bool> result = openFileDlg.ShowDialog();


            if (result == true)
                return openFileDlg.FileName;


            // A cancelled or closed dialog (false or null) gives the string "err" instead of a
            // path.
            return "err";
        }

       
    }
}
