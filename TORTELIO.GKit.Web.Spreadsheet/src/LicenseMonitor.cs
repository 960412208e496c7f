/*
 * Wraps three native functions of the same DLL. Start first hands a fixed product string to
 * SetProduct and then starts the monitor, and Stop only stops it.
 */
using System.Runtime.InteropServices;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// 著作権管理用のクラスです
	/// </summary>
	internal class LicenseMonitor
	{
		[DllImport("TORTELIO.GKit.Web.Spreadsheet.Lickmon.dll")]
		private static extern void StartLicenseMonitor();

		[DllImport("TORTELIO.GKit.Web.Spreadsheet.Lickmon.dll")]
		private static extern void StopLicenseMonitor();

		[DllImport("TORTELIO.GKit.Web.Spreadsheet.Lickmon.dll")]
		private static extern void SetProduct( string lpszProduct );

		internal static void Start()
		{
			SetProduct( "Spreadsheet for WebForm" );
			StartLicenseMonitor();
		}

		internal static void Stop()
		{
			StopLicenseMonitor();
		}
	}
}
