/*
 * Keeps trial and registration state in two places, a per-user registry key and the application
 * settings, and cross-checks them. The encrypted methods pass both value names and values through
 * CloudEncryption, and they write dates as short date strings so the same pattern parses them
 * back. When the two stores disagree and the settings hold a value, the settings win and the
 * registry is rewritten. IsRegistered decides registration, ValidateDate checks the trial window
 * and rolls the last-seen date forward, and GetLeftDays reports remaining days. The WithoutEncry
 * methods do similar work on plain-text values without touching the settings.
 */
using System;
using Microsoft.Win32;
using System.Globalization;
using CloudHelper;

namespace AzureExplorer
{
    public static class Registration
    {
        #region Declaration

        static string strPath = @"Software\Garnenix\CloudCrawler";
        /// <summary>
        /// Length of the trial window in days, shared by ValidateDate and GetLeftDays.
        /// </summary>
        static double TRIAL_DAYS = 60;
        /// <summary>
        /// Opened or created once, when the class is first used, and shared by the encrypted
        /// methods for every read and write.
        /// </summary>
        static RegistryKey regKeyAppRoot = Registry.CurrentUser.CreateSubKey(strPath);
        /// <summary>
        /// A fixed culture keeps the "d" format's day/month order identical for every write and
        /// ParseExact read, whatever the machine's regional settings.
        /// </summary>
        static System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("pt-BR");

        #endregion

        #region Register Commands

        /// <summary>
        /// Writes the registration flag and dates to the registry and settings, and returns false
        /// if any step throws.
        /// </summary>
        public static bool RegisterNow(bool register)
        {
            DateTime installationDate;
            DateTime curDate = DateTime.Today;
            installationDate = new DateTime(curDate.Year, DateTime.Today.Month, DateTime.Today.Day);

            try
            {
                // The first branch runs when the saved settings date formats the same as the fixed
                // date. It stamps today as both install and last-seen date in both stores.
                if (new DateTime(1989, 01, 24).ToString("d", culture) == Properties.Settings.Default.installedDate.ToString("d", culture))
                {
                    regKeyAppRoot.SetValue(CloudEncryption.Encrypt("isregistered"), CloudEncryption.Encrypt(register.ToString()));
                    regKeyAppRoot.SetValue(CloudEncryption.Encrypt("installedDate"), CloudEncryption.Encrypt(installationDate.ToString("d", culture)));
                    regKeyAppRoot.SetValue(CloudEncryption.Encrypt("currentDate"), CloudEncryption.Encrypt(installationDate.ToString("d", culture)));
                    Properties.Settings.Default.isregistered = register;
                    Properties.Settings.Default.installedDate = installationDate;
                    Properties.Settings.Default.currentDate = installationDate;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    // Only a true flag is saved to the settings, so a call with false never clears
                    // an existing registration. The registry then mirrors the settings' flag and
                    // install date, with the last-seen date reset to the install date.
                    if (register)
                    {
                        Properties.Settings.Default.isregistered = register;
                        Properties.Settings.Default.Save();
                    }

                    register = Properties.Settings.Default.isregistered;
                    installationDate = Properties.Settings.Default.installedDate;
                    regKeyAppRoot.SetValue(CloudEncryption.Encrypt("isregistered"), CloudEncryption.Encrypt(register.ToString()));
                    regKeyAppRoot.SetValue(CloudEncryption.Encrypt("currentDate"), CloudEncryption.Encrypt(installationDate.ToString("d", culture)));
                    regKeyAppRoot.SetValue(CloudEncryption.Encrypt("installedDate"), CloudEncryption.Encrypt(installationDate.ToString("d", culture)));
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the flag and the given date, with its time part dropped, to the registry only;
        /// the settings are left unchanged.
        /// </summary>
        static bool RegisterNow(bool register, DateTime InstallationDate)
        {
            InstallationDate = new DateTime(InstallationDate.Year, InstallationDate.Month, InstallationDate.Day);
            try
            {
                regKeyAppRoot.SetValue(CloudEncryption.Encrypt("isregistered"), CloudEncryption.Encrypt(register.ToString()));
                regKeyAppRoot.SetValue(CloudEncryption.Encrypt("installedDate"), CloudEncryption.Encrypt(InstallationDate.ToString("d", culture)));
                regKeyAppRoot.SetValue(CloudEncryption.Encrypt("currentDate"), CloudEncryption.Encrypt(InstallationDate.ToString("d", culture)));
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Validate Registration
        /// <summary>
        /// A registered copy passes without any date check; otherwise the result is whatever the
        /// trial window check returns.
        /// </summary>
        public static bool validateRegistration()
        {
            bool bReqdBool = false;

            bReqdBool = IsRegistered();
            if (bReqdBool == false)
            {
                bReqdBool = ValidateDate();
            }
            return bReqdBool;
        }

        #region Date Validation
        /// <summary>
        /// Any failure, such as a missing value causing a NullReferenceException or a failed
        /// decrypt or parse, counts as an invalid trial.
        /// </summary>
        static bool ValidateDate()
        {
            DateTime dtInstalled, dtCurDate;
            try
            {
                string InstalData = regKeyAppRoot.GetValue(CloudEncryption.Encrypt("installedDate")).ToString();
                dtInstalled = DateTime.ParseExact(CloudEncryption.Decrypt(InstalData), "d", culture);

                string curData = regKeyAppRoot.GetValue(CloudEncryption.Encrypt("currentDate")).ToString();
                dtCurDate = DateTime.ParseExact(CloudEncryption.Decrypt(curData), "d", culture);

                // If the settings hold an install date that differs from the registry's, the
                // settings' install and last-seen dates are used instead.
                if (default(DateTime) != Properties.Settings.Default.installedDate)
                {
                    if (Properties.Settings.Default.installedDate != dtInstalled)
                    {
                        dtInstalled = Properties.Settings.Default.installedDate;
                        dtCurDate = Properties.Settings.Default.currentDate;
                    }
                }

                // A last-seen date later than today means the clock was moved back, so the trial
                // is refused.
                if (DateTime.Today.Subtract(dtCurDate).TotalDays < 0)
                {
                    return false;
                }

                // The last-seen date is saved before the window check, so it is recorded even when
                // the trial turns out to have expired.
                dtCurDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
                regKeyAppRoot.SetValue(CloudEncryption.Encrypt("installedDate"), CloudEncryption.Encrypt(dtInstalled.ToString("d", culture)));
                regKeyAppRoot.SetValue(CloudEncryption.Encrypt("currentDate"), CloudEncryption.Encrypt(dtCurDate.ToString("d", culture)));

                Properties.Settings.Default.currentDate = dtCurDate;
                Properties.Settings.Default.Save();

                // With an install date of Jan 1 and today being Mar 5 (63 days), the result is
                // false; at exactly 60 days it is still true.
                if (dtCurDate.Subtract(dtInstalled).TotalDays > TRIAL_DAYS)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region IsRegistered
        public static bool IsRegistered()
        {
            bool bIsReg;

            try
            {
                string key = CloudEncryption.Encrypt("isregistered");
                // A missing value makes GetValue return null, so ToString throws and control goes
                // to the catch. Convert.ToBoolean reads the "True"/"False" text that bool.ToString
                // wrote.
                string Regvalue = regKeyAppRoot.GetValue(key).ToString();
                bIsReg = Convert.ToBoolean(CloudEncryption.Decrypt(Regvalue));

                if (bIsReg != Properties.Settings.Default.isregistered)
                {
                    bIsReg = Properties.Settings.Default.isregistered;

                    regKeyAppRoot.SetValue(CloudEncryption.Encrypt("isregistered"), CloudEncryption.Encrypt(bIsReg.ToString()));
                }
            }
            catch (Exception)
            {
                // Any read or decrypt failure rebuilds the record with RegisterNow(false) and
                // reports the copy as not registered.
                RegisterNow(false);
                return false;
            }

            return bIsReg;
        }
        #endregion

        #region Get left days
        public static double GetLeftDays()
        {            
            DateTime dtInstalled, dtCurDate;
            string InstalData, curData;
                      
            dtInstalled = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            dtCurDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);

            // A missing registry value raises a NullReferenceException, which rebuilds the record
            // and retries the read. Any other exception is rethrown to the caller.
            while (true)
            {
                try
                {
                    InstalData = regKeyAppRoot.GetValue(CloudEncryption.Encrypt("installedDate")).ToString();
                    dtInstalled = DateTime.ParseExact(CloudEncryption.Decrypt(InstalData), "d", culture);

                    curData = regKeyAppRoot.GetValue(CloudEncryption.Encrypt("currentDate")).ToString();
                    dtCurDate = DateTime.ParseExact(CloudEncryption.Decrypt(curData), "d", culture);

                    if (default(DateTime) != Properties.Settings.Default.installedDate)
                    {
                        if (Properties.Settings.Default.installedDate != dtInstalled)
                        {
                            dtInstalled = Properties.Settings.Default.installedDate;
                            dtCurDate = Properties.Settings.Default.currentDate;
                        }
                    }
                    else
                    {
                        // Settings that have no install date yet are filled from the registry, so
                        // later checks can compare the two stores.
                        Properties.Settings.Default.installedDate = dtInstalled;
                        Properties.Settings.Default.currentDate = dtCurDate;
                        Properties.Settings.Default.Save();
                    }
                }
                catch (NullReferenceException)
                {
                    RegisterNow(false);
                    continue;
                }
                catch (Exception)
                {
                    throw;
                }

                break;
            }
            
            // Counts from the last-seen date, not from today. Installed Jan 1 and last seen Jan 21
            // in a non-leap year gives Mar 2 minus Jan 21, which is 40 days.
            return (dtInstalled.AddDays(Convert.ToDouble(TRIAL_DAYS)).Subtract(dtCurDate).TotalDays);
        }
        #endregion      
                
        #endregion
        #region Register Commands Without Encryption
        /// <summary>
        /// Writes plain names and values to the registry only, with today as both the install date
        /// and the last-seen date.
        /// </summary>
        public static bool RegisterNowWithoutEncry(bool register)
        {
            DateTime installationDate;
            DateTime curDate = DateTime.Today;
            installationDate = new DateTime(curDate.Year, DateTime.Today.Month, DateTime.Today.Day);
            try
            {
                regKeyAppRoot.SetValue("isregistered", register);
                regKeyAppRoot.SetValue("installedDate", installationDate.ToString("d", culture));
                regKeyAppRoot.SetValue("currentDate", installationDate.ToString("d", culture));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Validate Registration Without Encryption

        public static bool validateRegistrationWithoutEncry()
        {
            bool bReqdBool = false;

            bReqdBool = IsRegisteredWithoutEncry();
            if (bReqdBool == false)
            {
                bReqdBool = ValidateDateWithoutEncry();
            }
            return bReqdBool;
        }

        #region Date Validation Without Encryption

        static bool ValidateDateWithoutEncry()
        {
            // These starting values are replaced by the parsed registry dates before any
            // comparison; on a failed read the catch returns false.
            DateTime dtInstalled = new DateTime(2011, 08, 15);
            DateTime dtCurDate = new DateTime(2011, 09, 15);
            try
            {
                string InstalData = regKeyAppRoot.GetValue("installedDate").ToString();
                dtInstalled = DateTime.ParseExact(InstalData, "d", culture);

                string curData = regKeyAppRoot.GetValue("currentDate").ToString();
                dtCurDate = DateTime.ParseExact(curData, "d", culture);

                if (dtCurDate > DateTime.Today)
                {
                    return false;
                }

                // Unlike ValidateDate, the window is checked before the update, so the last-seen
                // date only moves forward while the trial is still valid.
                if (dtCurDate.Subtract(dtInstalled).TotalDays > TRIAL_DAYS)
                {
                    return false;
                }
                else
                {
                    dtCurDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
                    regKeyAppRoot.SetValue("currentDate", dtCurDate.ToString("d", culture));
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region IsRegistered Without Encryption
        static bool IsRegisteredWithoutEncry()
        {
            // Opens its own handle to the same key path rather than using the shared field.
            Microsoft.Win32.RegistryKey regKeyAppRoot2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(strPath);

            try
            {
                string Regvalue = regKeyAppRoot2.GetValue("isregistered").ToString();
                return Convert.ToBoolean(Regvalue);
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion 

        #region Get Left Days Without Encryption

        /// <summary>
        /// Returns the days elapsed between the install date and the last-seen date, not the days
        /// remaining. A missing value throws to the caller.
        /// </summary>
        public static double GetLeftDaysWithoutEncry()
        {
            Microsoft.Win32.RegistryKey regKeyAppRoot2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(strPath);

            DateTime dtInstalled, dtCurDate;
            dtInstalled = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            dtCurDate = new DateTime(2011, 09, 15);

            string InstalData = regKeyAppRoot2.GetValue("installedDate").ToString();
            dtInstalled = DateTime.ParseExact(InstalData, "d", culture);

            string curData = regKeyAppRoot2.GetValue("currentDate").ToString();
            dtCurDate = DateTime.ParseExact(curData, "d", culture);

            return (dtCurDate.Subtract(dtInstalled).TotalDays);
        }
        #endregion
        #endregion
    }
}
