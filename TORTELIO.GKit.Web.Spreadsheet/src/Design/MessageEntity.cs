using System;

namespace TORTELIO.GKit.Web.Spreadsheet.Design
{
	/// <summary>
	/// [画面一覧管理]メッセージ内容格納クラス
	/// </summary>
	/// <remarks>
	/// パブリック メソッドはインスタンス化不可
	/// スレッドセーフではない。
	/// </remarks>
	internal class MessageEntity {

		// メッセージキー
		protected string strKey = "";

		//メッセージID
		protected string strMessageID = "";

		//グループID
		protected string strGroupID = "";

		//エラーレベル
		protected MessageLiteral.Category errorLevel;

		//表示メッセージ
		protected string strDisplayMsg = "";

		//置換対象フラグ
		protected bool blnReplaceFlg = false;

		//置換後
		protected string strReplacedMsg = "";

		private MessageEntity _entity;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="htKey">メッセージキー</param>
		/// <param name="msgID">メッセージID</param>
		/// <param name="grpID">グループID</param>
		/// <param name="errlvl">エラーレベル</param>
		/// <param name="msg">表示メッセージ</param>
		/// <param name="flag">置換対象フラグ</param>
		public MessageEntity(string htKey ,string msgID ,string grpID ,MessageLiteral.Category errlvl
			,string msg ,bool flag ) {
			strKey = htKey;
			strMessageID = msgID;
			strGroupID = grpID;
			errorLevel = errlvl;
			strDisplayMsg = msg;
			blnReplaceFlg = flag;
		}

		/// <summary>
		/// [メッセージID]を取得
		/// </summary>
		/// <returns>[メッセージID]</returns>
		public string GetMessageID {
			get { return strMessageID;	}
		}

		/// <summary>
		/// [グループID]を取得
		/// </summary>
		/// <returns>[グループID]</returns>
		public string GetGroupID {
			get{ return strGroupID; }
		}

		/// <summary>
		/// [表示メッセージ]を取得
		/// </summary>
		/// <returns>[表示メッセージ]</returns>
		public string GetDisplayMessage {
			get { return strDisplayMsg; }
		}

		/// <summary>
		/// [置換対象フラグ]を取得
		/// </summary>
		/// <returns>[置換対象フラグ]</returns>
		public bool IsReplaceFlg {
			get { return blnReplaceFlg; }
		}

		/// <summary>
		/// [置換後メッセージを取得
		/// </summary>
		/// <returns>[置換後メッセージ]</returns>
		public string GetReplacedMessage {
			get { return strReplacedMsg; }
		}

		/// <summary>
		/// [エラーレベル]を取得
		/// </summary>
		/// <returns>[エラーレベル]</returns>
		public MessageLiteral.Category GetErrorLevel {
			get { return errorLevel; }
		}

		/// <summary>
		/// [メッセージキー]を取得
		/// </summary>
		/// <returns>[メッセージキー]</returns>
		public string GetKey {
			get { return strKey; }
		}

		/// <summary>
		/// 複製(値のみ)を作成
		/// </summary>
		/// <returns>複製(値のみ)</returns>
		public MessageEntity Clone() {
			return new MessageEntity(strKey ,strMessageID ,strGroupID ,errorLevel
				,strDisplayMsg ,blnReplaceFlg );
		}

		/// <summary>
		/// 複製(値のみ)を作成、[置換後メッセージ]設定有り
		/// </summary>
		/// <param name="strReplacedMsg" type="String">
		/// <para>[置換後メッセージ]</para>
		/// </param>
		/// <returns>複製(値のみ)+[置換後メッセージ]</returns>
		public MessageEntity Clone(string strReplacedMsg ) {
			_entity = new MessageEntity(strKey ,strMessageID ,strGroupID ,errorLevel
				,strDisplayMsg ,blnReplaceFlg );
			_entity.strReplacedMsg = strReplacedMsg;
			return _entity;
		}

		/// <summary>
		/// toStringをオーバーライド
		/// </summary>
		/// <returns>[置換後メッセージ]</returns>
		public override string ToString() {
			if (blnReplaceFlg) {
				return GetReplacedMessage;
			} else {
				return GetDisplayMessage;
			}
		}
	}
}
