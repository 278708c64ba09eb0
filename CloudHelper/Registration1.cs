/*
 * Tracks a trial period and a registration flag in a per-user registry key. The main methods store
 * both value names and values as CloudEncryption output, so a read must encrypt the same name to
 * find a value and decrypt what comes back. validateRegistration passes when the flag is true, and
 * otherwise only while today is within 60 days of the stored install date and not earlier than the
 * last recorded check. IsRegistered and GetLeftDays reset the key through RegisterNow(false) when
 * values cannot be read, which restarts the install date at today. The WithoutEncry region keeps
 * the same scheme with plain names and values.
 */
using System;
using Microsoft.Win32;

namespace CloudHelper
{
    public static class Registration1
    {
        /// <summary>
        /// Key under HKEY_CURRENT_USER, so each Windows user has a separate trial.
        /// </summary>
        private static string strPath = "Software\\GarneNix IT Services Private Limited\\AzureExplorer";
        /// <summary>
        /// Trial length in days, compared against differences between midnight dates.
        /// </summary>
        private static double TRIAL_DAYS = 60d;

        public static bool RegisterNow(bool register)
        {
            // CreateSubKey opens the key or creates it, so this never depends on an earlier setup
            // step.
            RegistryKey ekey = Registry.CurrentUser.CreateSubKey(strPath);
            // Midnight today, so stored dates carry no time of day.
            DateTime installDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            try
            {
                ekey.SetValue(CloudEncryption.Encrypt("isregistered"), CloudEncryption.Encrypt(register.ToString()));
                // Both dates start equal, so a fresh key reports the full 60 days left.
                ekey.SetValue(CloudEncryption.Encrypt("installedDate"), CloudEncryption.Encrypt(installDate.ToString()));
                ekey.SetValue(CloudEncryption.Encrypt("currentDate"), CloudEncryption.Encrypt(installDate.ToString()));
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }

        public static bool RegisterNow(bool register, DateTime InstallationDate)
        {
            RegistryKey ekey = Registry.CurrentUser.CreateSubKey(strPath);
            // Truncates the given date to midnight so that day counts come out whole.
            InstallationDate = new DateTime(InstallationDate.Year, InstallationDate.Month, InstallationDate.Day);
            try
            {
                ekey.SetValue(CloudEncryption.Encrypt("isregistered"), CloudEncryption.Encrypt(register.ToString()));
                ekey.SetValue(CloudEncryption.Encrypt("installedDate"), CloudEncryption.Encrypt(InstallationDate.ToString()));
                ekey.SetValue(CloudEncryption.Encrypt("currentDate"), CloudEncryption.Encrypt(InstallationDate.ToString()));
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }

        public static bool validateRegistration()
        {
            bool result = false;
            result = IsRegistered();
            // The date check runs only when not registered, and it also moves the stored current
            // date forward.
            if (result != true)
                result = ValidateDate();
            return result;
        }

        private static bool ValidateDate()
        {
            RegistryKey ekey = Registry.CurrentUser.CreateSubKey(strPath);
            try
            {

                DateTime installedDate, currentDate;
                string ssInstalled = ekey.GetValue(CloudEncryption.Encrypt("installedDate")).ToString();
                
                installedDate = Convert.ToDateTime(CloudEncryption.Decrypt(ssInstalled));
                string ssCurrent = ekey.GetValue(CloudEncryption.Encrypt("currentDate")).ToString();
                currentDate = Convert.ToDateTime(CloudEncryption.Decrypt(ssCurrent));


                // A negative difference means the stored last-check date is later than today, as
                // when the system clock has been set back, and that fails validation.
                if (DateTime.Today.Subtract(currentDate).TotalDays < 0)
                    return false;
                // Written before the trial-length check, so an expired run still updates the
                // last-check date.
                currentDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
                ekey.SetValue(CloudEncryption.Encrypt("currentDate"), CloudEncryption.Encrypt(currentDate.ToString()));     

                // Example: installed on day 0, a check on day 60 gives 60 and passes; a check on
                // day 61 gives 61 and fails.
                if (currentDate.Subtract(installedDate).TotalDays > TRIAL_DAYS)
                    return false;
                return true;
            }
            catch (Exception)
            {
                // Any missing or unreadable value counts as invalid here, without resetting the
                // key.
                return false;
            }

        }

        public static bool IsRegistered()
        {
            RegistryKey ekey = Registry.CurrentUser.CreateSubKey(strPath);

            try
            {
                string ssRegister = ekey.GetValue(CloudEncryption.Encrypt("isregistered")).ToString();
                
                // Convert.ToBoolean accepts the "True" or "False" text that register.ToString()
                // wrote.
                return Convert.ToBoolean(CloudEncryption.Decrypt(ssRegister));             
            }
            catch (Exception) 
            {
                // A missing or unreadable flag rewrites all three values, resetting both dates to
                // today.
                RegisterNow(false);
                return false;
            }
            
        }


        public static double GetLeftDays()
        {
            RegistryKey ekey = Registry.CurrentUser.CreateSubKey(strPath);

            DateTime installedDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            DateTime currentDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            // A missing value makes GetValue return null and ToString throw, so the key is reset
            // and the next pass reads what RegisterNow wrote; other errors propagate.
            while (true)
            {
                try
                {
                    string ssInstalled = ekey.GetValue(CloudEncryption.Encrypt("installedDate")).ToString();
                    installedDate = Convert.ToDateTime(CloudEncryption.Decrypt(ssInstalled));

                    string ssCurrent = ekey.GetValue(CloudEncryption.Encrypt("currentDate")).ToString();
                    currentDate = Convert.ToDateTime(CloudEncryption.Decrypt(ssCurrent));

                    break;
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
            }

             // Counts from install plus 60 days back to the last recorded check, not to today;
             // installed on day 0 and last checked on day 15 gives 45, and past the trial the
             // result is negative.
             return installedDate.AddDays(TRIAL_DAYS).Subtract(currentDate).TotalDays;
        }

        #region No Encryption


        public static bool RegisterNowWithoutEncry(bool register)
        {
            RegistryKey ekey = Registry.CurrentUser.CreateSubKey(strPath);
            DateTime installDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            try
            {
                // SetValue stores the boolean as its text, which Convert.ToBoolean reads back.
                ekey.SetValue("isregistered", register);
                ekey.SetValue("installedDate", installDate.ToString());
                ekey.SetValue("currentDate", installDate.ToString());
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }
        public static bool validateRegistrationWithoutEncry()
        {
            bool result = false;
            result = IsRegisteredWithoutEncry();
            if (result != true)
                result = ValidateDateWithoutEncry();

            return result;
        }

        private static bool ValidateDateWithoutEncry()
        {
            RegistryKey ekey = Registry.CurrentUser.CreateSubKey(strPath);
            DateTime installedDate = new DateTime(2011, 8, 15);
            DateTime currentDate = new DateTime(2011, 9, 15);
            try
            {

                string ssInstalled = ekey.GetValue("installedDate").ToString();

                installedDate = Convert.ToDateTime(ssInstalled);
                string ssCurrent = ekey.GetValue("currentDate").ToString();

                currentDate = Convert.ToDateTime(ssCurrent);

                // Unlike ValidateDate, the trial-length check here runs before the current date is
                // updated, so an expired check leaves the stored date as it was.
                if (currentDate > DateTime.Today)
                    return false;

                if (currentDate.Subtract(installedDate).TotalDays > TRIAL_DAYS)
                    return false;

                currentDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
                ekey.SetValue("currentDate", currentDate.ToString());     

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        private static bool IsRegisteredWithoutEncry()
        {
            RegistryKey ekey = Registry.CurrentUser.CreateSubKey(strPath);

            try
            {
                string ssRegister = ekey.GetValue("isregistered").ToString();

                return Convert.ToBoolean(ssRegister);
            }
            catch (Exception)
            {
                return false;
            }

        }


        public static double GetLeftDaysWithoutEncry()
        {
            RegistryKey ekey = Registry.CurrentUser.CreateSubKey(strPath);

            DateTime installedDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            DateTime currentDate = new DateTime(2011, 9, 15);
            string ssInstalled = ekey.GetValue("installedDate").ToString();

            installedDate = Convert.ToDateTime(ssInstalled);

            string ssCurrent = ekey.GetValue("currentDate").ToString();
            currentDate = Convert.ToDateTime(ssCurrent);

            
            // Returns the days elapsed from install to the last check, not the days remaining that
            // GetLeftDays returns.
            return currentDate.Subtract(installedDate).TotalDays;
        }
        #endregion

    }
}
