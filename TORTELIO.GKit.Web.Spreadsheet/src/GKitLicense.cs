/*
 * Supplies component licences in two modes. At design time it grants a licence only when the
 * registry reports a Product licence whose key passes LicenseCheck, and then saves the provider's
 * fixed key into the licence context. At run time it grants a licence only if that saved key is
 * present and matches. GKitLicense only carries the key and a copy-check flag.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;

namespace TORTELIO.GKit.Web.Spreadsheet
{
    class GKitLicenseProvider : LicenseProvider
    {

        private string _secretKey = "PrintBarrier";

        public GKitLicenseProvider()
        {
        }

        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions)
        {
			
			if( context == null )
			{
				return null; 
			}
			
			GKitLicense newLicense = null;
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				// This is the key saved at design time by SetSavedLicenseKey below; any value
				// other than _secretKey yields no licence.
				string singedKey = context.GetSavedLicenseKey(type, null);
				if (singedKey != null && IsKeyValid(singedKey, type)  )
				{
					newLicense = new GKitLicense(singedKey);
				}
			} else if ( context.UsageMode == LicenseUsageMode.Designtime  )
			{
				// 設計時の場合、ライセンスを取得
				if(LicenseCheck.GetLicenseByRegistry() == LicenseType.Product)
				{
					string key = LicenseCheck.GetLicenseKeyByRegistry();

					if( key != null && LicenseCheck.LicenseKeyCheck(key) == true )
					{
						// The licence carries _secretKey rather than the registry key, so the
						// run-time branch can match it without reading the registry.
						newLicense = new GKitLicense(_secretKey);
						LicenseMonitor.Start();
						newLicense.IsCopyCheck = true;
					}
				}

				// The key is saved only when a licence was granted; otherwise null is returned,
				// meaning no licence for this type.
				if (newLicense != null) context.SetSavedLicenseKey(type, newLicense.LicenseKey);
			}
			return newLicense;
        }

        protected virtual bool IsKeyValid(String key, Type type)
        {
			// nullチェック
			if( key == null ) return false;

			// 照合
			return key.CompareTo(_secretKey) == 0;
        }
    }

    class GKitLicense : License
    {
        string _key;
		bool _isCopyCheck;

        public GKitLicense(String key)
        {
            _key = key;
        }

		public bool IsCopyCheck
		{
			set { _isCopyCheck = value; }
			get { return _isCopyCheck; }
		}

        override public String LicenseKey
        {
            get { return _key; }
        }

        public override void Dispose()
        {
        }

	}



}
