/*
 * Renders an HTML input element of type button whose caption comes from Text, adding the type and
 * value attributes before the base WebControl adds its own attributes. The ID property always
 * reads null and drops assignments, so the button cannot be named or located through ID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// 入力行のキャンセル・確定ボタンとして作成したコントロールです
	/// </summary>
	internal class ActionButton : WebControl
	{

//------------------------------------------------------------------------
		/// <summary>
		/// ボタンに表示する文字列を格納します
		/// </summary>

		private string _text;
//------------------------------------------------------------------------
		//　コンストラクタ
		//------------------------------------------------------------------------
		public ActionButton() : base("input")
		{
		}
//------------------------------------------------------------------------
		//　プロパティ
		//------------------------------------------------------------------------

		public string Text
		{
			get 
			{
				// An unset Text yields null, which is passed straight on as the value attribute.
				return _text;
			}
			set
			{
				_text = value;
			}
		}

		/// <summary>
		/// idプロパティをオーバーライド
		/// </summary>
		public override string ID
		{
			get 
			{
				// Always null, whatever was assigned, so code reading ID never gets a value back
				// from this control.
				return null;
			}
			set 
			{	
			//　親クラスのプロパティを使わないためオーバーライドするのみ
			}
		}


//------------------------------------------------------------------------
		//override　メソッド
		//------------------------------------------------------------------------

		/// <summary>
		/// タグにプロパティを追加してレンダリングします
		/// </summary>
		/// <param name="writer"></param>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			//　タグ<input type="button" value=** ...>
			// typeプロパティを追加する
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");

			//  valueプロパティを追加する
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			//　親クラスにレンダリングを委譲
			base.AddAttributesToRender(writer);
		}
	}
}
