/*
 * A type converter that reports strings as a convertible source but turns every value into null in
 * both directions, whatever the culture or destination type.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace TORTELIO.GKit.Web.Spreadsheet.Design
{
	internal class NullConverter : TypeConverter
	{
		public NullConverter()
		{
		}

		/// <summary>
		/// 異types だがfrom の変換を可能とする。
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string);
		}

		/// <summary>
		/// 型に変換処理
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// The input is ignored, so any text entered yields null.
			return null;
		}
			
		/// <summary>
		/// 型に変換する。
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			return null;
		}
	}
}
