/*
 * Entry point that takes an optional first command-line argument as the order ID, empty when none
 * is given, checks for updates, then runs the main form with it.
 */
using System;
using System.Windows.Forms;
using SELTARIX.Mobile;
using SELTARIX.Mobile.AutoUpdate;

namespace VDStockNET
{
    static class Program
    {
        [MTAThread]
        static void Main(string[] args)
        {
            string pedidoID = args != null && args.Length > 0 ? args[0] : "";

            //AutoUpdater
            Updater upd = new Updater("http://updates.example/sync/mobileupdate/update.xml");
            upd.CheckForNewVersion();

            Application.Run(new Mainform(pedidoID));

        }
    }
}
