/*
 * Reads licence settings from a machine-wide registry key, checks a licence key through two native
 * functions, and tracks a trial period from a hidden date file in the system folder.
 * GetLicenseByRegistry and GetLicenseKeyByRegistry both read through GetRegistryValue.
 * LicenseKeyCheck runs a key through the native validity check first and the user-code conversion
 * second. GetTrialRemainderDays takes the install date from GetInstallDaysByFile, which creates
 * the file on its first call, and turns that date into days left.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace TORTELIO.GKit.Web.Spreadsheet
{
    class LicenseCheck
    {
        const string DLLNAME = "TORTELIO.GKit.Web.Spreadsheet.Lickgen.dll";

        [DllImport(DLLNAME)]
        static extern bool IsValidLicenseKey(string key);
        [DllImport(DLLNAME)]
        static extern bool LicenseKey2UserCode(string strLicenseKey, StringBuilder strUserCode);

        static private string GetRegistryValue(string name)
        {
            const string SubKeyName = "SOFTWARE\\TORTELIO\\GKit.NET Spreadsheet for WebForm";
            // The subkey is opened read-only under the local machine hive; a missing subkey
            // returns null, which callers treat as no licence.
            RegistryKey regkey = Registry.LocalMachine.OpenSubKey(SubKeyName);
            if( regkey == null )
            {
                return null;
            }

            // GetValue gives null for an absent value name, so null also means the value is not
            // set; the cast expects the value to be stored as a string.
            string value = (string)regkey.GetValue(name);
            regkey.Close();

            return value;
        }

        //　license 形態を返す
        internal static LicenseType GetLicenseByRegistry()
        {
			// レジストリ値を取得
            string license_type = GetRegistryValue("License");
			// 取得出来ない場合はライセンスでなし
            if( license_type == null )
            {
                return LicenseType.Failure;
            }

            // Only these three exact strings map to a licence type; any other text, including a
            // different casing, falls through to Failure.
            if( license_type.CompareTo("Development") == 0 )
            {
                return LicenseType.Development;
            }
            if( license_type.CompareTo("Product") == 0 )
            {
                return LicenseType.Product;
            }
            if( license_type.CompareTo("Trial") == 0 )
            {
                return LicenseType.Trial;
            }

			// 何でもない
            return LicenseType.Failure;
        }

		// レジストリに格納されているLICENCEキーを取得。
        internal static string GetLicenseKeyByRegistry()
        {
            return GetRegistryValue("LicenseKey");
        }

		// licence keyの妥当性チェック
		internal static bool LicenseKeyCheck(string key)
		{
            // Output buffer of 100 characters that the native conversion fills with the user code
            // derived from the key.
            StringBuilder UserCode = new StringBuilder(100);
			// licence key妥当性
			if( !( IsValidLicenseKey(key) )){
				return false;
			}

#region for check bracket
            // ライセンスキーから userkeyを取得
            bool ret = LicenseKey2UserCode(key, UserCode);
			// 返ってきた概要を確認
            if (!ret) return false;
#endregion

#region for read from license
			// The first three characters of the user code must equal "WS1"; a shorter user code
			// does not compare equal, so it fails.
			if( String.Compare(UserCode.ToString(),0,"WS1",0,3) == 0){
					return true;
			}
#endregion
			return false;

		}

		internal static string GetInstallDaysByFile()
		{
			string installpath;
			string systemPath;
			systemPath = Environment.GetFolderPath(Environment.SpecialFolder.System);

			installpath = systemPath + "\\msgkspdnet.sys";
			try
			{
				if( System.IO.File.Exists(installpath) )
				{
					System.IO.StreamReader sr = new System.IO.StreamReader(installpath);
					string s = sr.ReadToEnd();
					sr.Close();
					// Only the first eight characters are used, which is the yyyyMMdd date written
					// below; text shorter than that returns null.
					if( s.Length >= 8 )
					{
						string sYear = s.Substring(0,8);
						return sYear;
					}
				}
				else
				{
					// On the first call the current local date is written and the file is hidden,
					// so later calls read back this same date.
					DateTime dt =  System.DateTime.Now;
					string sYear = dt.ToString("yyyyMMdd");
					System.IO.StreamWriter sw = new System.IO.StreamWriter(installpath);
					sw.WriteLine(sYear);
					sw.Flush();
					sw.Close();
					System.IO.File.SetAttributes(installpath,System.IO.FileAttributes.Hidden);
					return sYear;
				}
				return null;
			}
			catch( Exception )
			{
				// Any IO failure, such as no write access to the system folder, leaves the install
				// date unknown and returns null.
				return null;
			}
		}

		internal static int GetTrialRemainderDays()
		{
			string iValue = GetInstallDaysByFile();
			if(iValue == null)
			{
				return -1;
			}
			DateTime tickBase;
			try
			{
				tickBase = DateTime.ParseExact(iValue,"yyyyMMdd",null);

			}
			catch( Exception )
			{
				return -1;
			}

			long Ticks = System.DateTime.Today.Ticks - tickBase.Ticks;
			// Days left are 30 minus the whole days since install: an install 12 days ago gives
			// 18, and an install today gives 30.
			int Remain = 30 - (int)(Ticks / TimeSpan.TicksPerDay);
			// A result outside 0..31 means the install is more than 30 days old (a negative value)
			// or the date lies ahead (two days in the future gives 32). Both cases return -1, as
			// do a missing or unparsable date.
			if( Remain >= 0 && Remain <= 31)
			{
				return Remain;
			}
			return -1;
		}
	}
}
