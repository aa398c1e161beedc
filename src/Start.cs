/*
 * Starts the application by loading a saved profile and checking its "s4" entry; unless that entry
 * equals "s4", it starts a background thread that contacts the trial service and shows a start
 * dialog, and the application ends unless that dialog returns OK. On either path it then writes
 * the product code and purchase link into the profile and runs the conversion form. The
 * constructor, the forms it passes the profile to by reference and the trial thread all share
 * profile_Main, so the thread may write and store entries while the forms are open.
 */
using System;
using System.Windows.Forms;
using QuaviNor.Data;
using System.Threading;
using QuaviNor.Reg;
using QuaviNor.Reg.Trial;

namespace QuaviNor
{
    class Start

    {
        Profile profile_Main;

        const string profilename = "QuaviNorAudioConverter";
        const string purchaseLink = "http://www.regsoft.net/purchase.php3?productid=PRODUCT_ID";
        const string productCode = "YAC%";

        public Start()

        {
            profile_Main = new Profile(profilename, 1, 0);
            // Restored before the "s4" check so that check sees saved values.
            profile_Main.RestoreProfile();

            if (profile_Main.GetProfileString("s4") != "s4")
            {
                Thread t = new Thread(new ThreadStart(ThreadTrial));
                // As a background thread it cannot keep the process alive once the dialog is
                // cancelled or Application.Run returns.
                t.IsBackground = true;
                t.Start();

                FormStart formRegister = new FormStart(ref profile_Main);
                formRegister.Icon = ((System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(typeof(FormConversion)).GetObject("$this.Icon")));

                formRegister.Text = Application.ProductName;
                formRegister.message = String.Format("Thank you for trying {0}.\r\n\r\nSome features may be limited during the trial. You need to buy a license key to convert it to a full version.", Application.ProductName);
                formRegister.productCode = productCode;
                formRegister.purchaseLink = purchaseLink;

                // Any result other than OK returns before Application.Run, so Main finishes and
                // the program exits.
                if (DialogResult.OK != formRegister.ShowDialog())
                {
                    return;
                }
            }

            profile_Main.WriteProfileString("productCode", productCode);
            profile_Main.WriteProfileString("purchaseLink", purchaseLink);

            Application.Run(new FormConversion(ref profile_Main));
        }

        /// <summary>
        /// Windows Forms dialogs and the message loop need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            new Start();
        }

        void ThreadTrial()
        {
            #region Trial Server

            string mainInformation = string.Format("{0}.{1}.{2}.{3}", Environment.MachineName, Environment.UserName, Environment.OSVersion, Environment.ProcessorCount);
            string secondInformation = String.Format("{0}@{1}", Environment.MachineName, Environment.UserName);

            string strSoftwareVersion = String.Format("{0} {1}", Application.ProductName, Application.ProductVersion);

            // The default "trialid" comes back when no entry is saved, so a match means no id has
            // been obtained yet.
            string trialid = profile_Main.GetProfileString("trialid", "trialid");
            if (trialid.Equals("trialid"))
            {
                // Exceptions are swallowed, so if t1 fails trialid keeps the placeholder and t3
                // below is still called with it.
                try
                {
                    Header scd = new Header();
                    QuaviNor.Reg.Trial.Trial trial = new QuaviNor.Reg.Trial.Trial();

                    scd.s1 = mainInformation;
                    scd.s2 = secondInformation;

                    trial.HeaderValue = scd;
                    // 180 * 1000 gives 180000, three minutes if read as milliseconds.
                    trial.Timeout = 180 * 1000;

                    trialid = trial.t1(strSoftwareVersion);
                    // Stored at once, so later runs take the else branch with this id.
                    profile_Main.WriteProfileString("trialid", trialid);
                    profile_Main.StoreProfile();
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    QuaviNor.Reg.Trial.Header scd = new QuaviNor.Reg.Trial.Header();
                    QuaviNor.Reg.Trial.Trial trial = new QuaviNor.Reg.Trial.Trial();

                    scd.s1 = mainInformation;
                    scd.s2 = secondInformation;

                    trial.HeaderValue = scd;
                    trial.Timeout = 180 * 1000;

                    // The result of t2, if any, is not used.
                    trial.t2(trialid);
                }
                catch
                {

                }
            }

            // Runs after either branch, with whatever trialid the code above left.
            try
            {
                QuaviNor.Reg.Trial.Header scd = new QuaviNor.Reg.Trial.Header();
                QuaviNor.Reg.Trial.Trial trial = new QuaviNor.Reg.Trial.Trial();

                scd.s1 = mainInformation;
                scd.s2 = secondInformation;

                trial.HeaderValue = scd;
                trial.Timeout = 180 * 1000;

                string downloadWikiHTML = trial.t3(trialid);
                // Saved under the "t3" key and stored right away.
                profile_Main.WriteProfileString("t3", downloadWikiHTML);
                profile_Main.StoreProfile();
            }
            catch
            {

            }

            #endregion
        }
    }
}
