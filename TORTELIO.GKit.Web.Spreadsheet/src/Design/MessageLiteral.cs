/*
 * Builds, once per process, a table of message entities read from an XML resource embedded in the
 * assembly and keyed as "group.id". The constructor reads the typed Messages data set, turns each
 * item's replace flag and error level into typed values, and stores one MessageEntity per key. Two
 * lookup overloads return a copy of an entry, either filling its #REPLACE# placeholder or not, and
 * raise NotSupportedException when the key is unknown or the overload does not match the entry's
 * flag. The static helpers always go through the shared instance from GetInstance and put the text
 * on a StatusBar or in a MessageBox whose icon and buttons follow the ID's three-letter prefix.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TORTELIO.GKit.Web.Spreadsheet.Design
{
	internal class MessageLiteral
    {
        #region メンバ定義
        private const string MSG_OK = "OK";
        private const string REP_FLG_ON = "ON";
        private const string REP_FLG_OFF = "OFF";
        private const string DOT = ".";
        private const string REP_PATTERN = "#REPLACE#";
		/// <summary>
		/// Maps each "group.id" key to its MessageEntity; only the constructor writes it, and the
		/// lookups only read it.
		/// </summary>
		private Hashtable _messageHt;
		/// <summary>
		/// Shared instance that GetInstance creates on first use.
		/// </summary>
		private static MessageLiteral instance;
		private String _fileName;
		private DesignForm.Messages message;
        /// <summary>
        /// Each constant has the group.id form the constructor builds, so a lookup succeeds only if
        /// the XML holds a group and item with those ids.
        /// </summary>
        internal class INF        {
            public const String INFMSG001 = "INF.INFMSG001";
            public const String INFMSG002 = "INF.INFMSG002";
            public const String INFMSG003 = "INF.INFMSG003";
            public const String INFMSG004 = "INF.INFMSG004";
            public const String INFMSG005 = "INF.INFMSG005";
            public const String INFMSG006 = "INF.INFMSG006";
            public const String INFMSG007 = "INF.INFMSG007";
            public const String INFMSG008 = "INF.INFMSG008";
        }
        internal class ERR        {
            public const String ERRMSG0001 = "ERR.ERRMSG0001";
            public const String ERRMSG0002 = "ERR.ERRMSG0002";
            public const String ERRMSG0003 = "ERR.ERRMSG0003";
            public const String ERRMSG0004 = "ERR.ERRMSG0004";
            public const String ERRMSG0005 = "ERR.ERRMSG0005";
        }
		#endregion

		#region カテゴリ列挙子
		/// <summary>
        ///		「カテゴリ」を定義するための列挙子
		/// </summary>
        public enum Category
        {
            /// <summary>
            /// OKメッセージ
            /// </summary>
            OK = 0, // メッセージの分類：OKメッセージ
            /// <summary>
            /// 警告メッセージ
            /// </summary>
            Warning, // メッセージの分類：警告メッセージ
            /// <summary>
            /// エラーメッセージ 
            /// </summary>
            Err, // メッセージの分類：エラーメッセージ 
            /// <summary>
            /// 致命的エラーメッセージ
            /// </summary>
            FatalErr, // メッセージの分類：致命的エラーメッセージ 
            /// <summary>
            /// その他の分類
            /// </summary>
            Other, // メッセージの分類：その他の分類
        }
		#endregion

		#region コンストラクタ
		public MessageLiteral() 
		{
			this._fileName			= ConstUtility.ControlClassDefaultValue.FILE_NAME;
			message				= new DesignForm.Messages();

			try
			{
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // GetManifestResourceStream returns null when no resource has this exact name, so
                // the name must stay in step with the embedded file's namespace and path.
                using (Stream stream = executingAssembly.GetManifestResourceStream("TORTELIO.GKit.Web.Spreadsheet.DesignForm.Messages.xml"))
                {
                    // IgnoreSchema reads the data into the typed tables of Messages without taking
                    // an inline schema from the XML, so data that does not fit those tables is not
                    // loaded.
                    message.ReadXml(stream, System.Data.XmlReadMode.IgnoreSchema);
                }

                //Hashtableを作成
				this._messageHt = new Hashtable();
                string wkKey;
                bool wkFlg;
                MessageLiteral.Category wkErrLevel;
                MessageEntity wkEntity;
				foreach (DesignForm.Messages._ItemRow wkRow in message._Item)
                {
                    // The group id and the item id are joined with a dot, so group "INF" and item
                    // "INFMSG001" give the key "INF.INFMSG001".
                    wkKey = wkRow.GroupRow.id + DOT + wkRow.id;
                    // Only the exact, case-sensitive strings ON and OFF are accepted; any other
                    // value throws and aborts the whole load, so one bad row leaves no table at
                    // all.
                    if (REP_FLG_ON.Equals(wkRow.replace))
                    {
                        wkFlg = true;
                    }
                    else if (REP_FLG_OFF.Equals(wkRow.replace))
                    {
                        wkFlg = false;
                    }
                    else
                    {
                        throw new NullReferenceException();
                    }
                    // Matching is exact and case-sensitive; any level other than the four listed,
                    // such as "error" in lower case, becomes Category.Other.
                    switch (wkRow._error_level)
                    {
                        case "NORMAL"   : wkErrLevel = Category.OK;
                            break;
                        case "WARNING"   : wkErrLevel = Category.Warning;
                            break;
                        case "ERROR"  : wkErrLevel = Category.Err;
                            break;
                        case "FATAL"       : wkErrLevel = Category.FatalErr;
                            break;
                        default: wkErrLevel = Category.Other;
                            break;
                    }
                    wkEntity = new MessageEntity(wkKey, wkRow.id, wkRow.GroupRow.id, wkErrLevel, wkRow.display, wkFlg);
                    // Hashtable.Add throws ArgumentException on a key it already holds, so two
                    // items with the same id in one group stop construction.
                    this._messageHt.Add(wkKey, wkEntity);
                }
			}
			catch(ApplicationException e)
			{
				throw e;
			}
		}
		#endregion

		#region インスタンス取得メソッド
		/// <summary>
		/// The first call pays for reading the resource; if the constructor throws, instance stays
		/// null and the next call tries again.
		/// </summary>
		public static MessageLiteral GetInstance()
		{
			if(instance == null)
				instance = new MessageLiteral();
			return instance;
		}
		#endregion


        #region メッセージ取得メソッド
        /// <summary>
        /// 指定されたメッセージIDと置換文字列を元にメッセージを生成します
        /// 置換文字列はメッセージIDに対応したメッセージ文言中の置換文字列である
        /// 「#REPLACE#」を置換する文字列です。
        /// </summary>
		/// <param name="messageID">メッセージID</param>
		/// <param name="paramName">置換文字列</param>
		/// <returns>生成されたメッセージエンティティ</returns>
		public MessageEntity GetMessageEntity(String messageID, String paramName)
		{
            MessageEntity wkEntity;
            String replaced;
			// Any failure in this block surfaces as the same NotSupportedException, so callers
			// cannot tell the causes apart. That includes the null an unknown key yields, which
			// fails on the IsReplaceFlg read, and an entry whose flag is OFF.
			try
			{	
				wkEntity = (MessageEntity)this._messageHt[messageID];
                if (!wkEntity.IsReplaceFlg)
                {
                    throw new NotSupportedException();
                }
                // With display text "Sheet #REPLACE# saved" and paramName "A1", every occurrence
                // is replaced, giving "Sheet A1 saved".
                replaced = wkEntity.GetDisplayMessage.Replace(REP_PATTERN, paramName);
			}
			catch
			{
				// 引数の数が一致しなかった場合や対象のメッセージが存在しなかった時は処理を抜ける
                throw new NotSupportedException();
			}
            // Replace returns a new string and the stored entity is not changed here, so the
            // cached text keeps its placeholder for later calls.
            return wkEntity.Clone(replaced);
		}

        /// <summary>
        /// 指定されたメッセージIDからメッセージを生成します。
        /// 置換しない場合はこちらを指定します。
        /// </summary>
		/// <param name="messageID">メッセージID</param>
		/// <returns>生成されたメッセージエンティティ</returns>
		public MessageEntity GetMessageEntity(String messageID)
		{
			MessageEntity wkEntity;

			try
			{
				wkEntity = (MessageEntity)this._messageHt[messageID];
                // Entries marked ON are refused here, so their #REPLACE# marker never reaches the
                // user unfilled through this overload.
                if (wkEntity.IsReplaceFlg)
                {
                    throw new NotSupportedException();
                }
            }
			catch
			{
                throw new NotSupportedException();
			}
            return wkEntity.Clone();
		}

        #endregion

        #region 共通メソッド
        /// <summary>
        /// ステータスバーにメッセージを表示する。
        /// </summary>
        /// <param name="msgID"></param>
        /// <param name="statusBarID"></param>
        internal static void ShowStatusBar(string msgID, System.Windows.Forms.StatusBar statusBarID)
        {
            // Exceptions from the lookup are not caught, so an unknown ID or an entry that needs a
            // replacement leaves the status bar unchanged and propagates.
            MessageEntity entity = MessageLiteral.GetInstance().GetMessageEntity(msgID);
            statusBarID.Text = entity.ToString();
        }
        /// <summary>
        /// ステータスバーにメッセージを表示する。
        /// </summary>
        /// <param name="msgID"></param>
        /// <param name="replacename"></param>
        /// <param name="statusBarID"></param>
        internal static void ShowStatusBar(string msgID, string replacename, System.Windows.Forms.StatusBar statusBarID)
        {
            // Works only for entries whose replace flag is ON; any other entry throws before the
            // text is set.
            MessageEntity entity = MessageLiteral.GetInstance().GetMessageEntity(msgID, replacename);
            statusBarID.Text = entity.ToString();
        }

        /// <summary>
        /// 指定した文字列と置換文字列に応じたメッセージを表示する
        /// </summary>
        /// <param name="msgID"></param>
        /// <param name="replacename"></param>
        /// <param name="ButtonCount"></param>
        /// <returns></returns>
        internal static bool ShowMessage(string msgID, string replacename, int ButtonCount)
        {
            // Any count other than 1, including 0 or 3, takes the two-button path below.
            if (ButtonCount == 1)
            {
                // The prefix test is case-sensitive and Substring throws for IDs shorter than
                // three characters. An ID with neither prefix shows nothing and still returns
                // true.
                if (msgID.Substring(0, 3) == "INF")
                {
                    MessageBox.Show(MessageLiteral.GetInstance().GetMessageEntity(msgID, replacename).ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                else if (msgID.Substring(0, 3) == "ERR")
                {
                    MessageBox.Show(MessageLiteral.GetInstance().GetMessageEntity(msgID, replacename).ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                }
                return true;
            }
            else
            {
                // Starting from None means an ID with neither prefix shows no dialog and returns
                // false.
                DialogResult result = System.Windows.Forms.DialogResult.None;
                if (msgID.Substring(0, 3) == "INF")
                {
                    result = MessageBox.Show(MessageLiteral.GetInstance().GetMessageEntity(msgID, replacename).ToString(), "", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                }
                else if (msgID.Substring(0, 3) == "ERR")
                {
                    result = MessageBox.Show(MessageLiteral.GetInstance().GetMessageEntity(msgID, replacename).ToString(), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);

                }
                // INF asks Yes/No and ERR asks OK/Cancel, so true means Yes or OK. No, Cancel or
                // closing the box gives false.
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 指定した文字列に応じたメッセージを表示する
        /// </summary>
        /// <param name="msgID"></param>
        /// <param name="ButtonCount"></param>
        /// <returns></returns>
        internal static bool ShowMessage(string msgID, int ButtonCount)
        {
            // Same branching as the overload above, but through the non-replacing lookup, so only
            // entries whose replace flag is OFF can be shown.
            if (ButtonCount == 1)
            {
                if (msgID.Substring(0, 3) == "INF")
                {
                    MessageBox.Show(MessageLiteral.GetInstance().GetMessageEntity(msgID).ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                else if (msgID.Substring(0, 3) == "ERR")
                {
                    MessageBox.Show(MessageLiteral.GetInstance().GetMessageEntity(msgID).ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                }
                return true;
            }
            else
            {
                DialogResult result = System.Windows.Forms.DialogResult.None;
                if (msgID.Substring(0, 3) == "INF")
                {
                    result = MessageBox.Show(MessageLiteral.GetInstance().GetMessageEntity(msgID).ToString(), "", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                }
                else if (msgID.Substring(0, 3) == "ERR")
                {
                    result = MessageBox.Show(MessageLiteral.GetInstance().GetMessageEntity(msgID).ToString(), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);

                }
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
	}
}
