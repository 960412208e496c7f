using System;
using System.Collections;

namespace TORTELIO.GKit.Web.Spreadsheet.Design
{
	/// <summary>
	/// メッセージコンテナ
	/// </summary>
	internal class MessageContainer
	{
		public MessageContainer()
		{
			_msgs = new ArrayList();
		}

		private ArrayList _msgs;

		/// <summary>
		/// メッセージコンテナに追加します
		/// </summary>
		/// <param name="msg"></param>
		public void Add( MessageEntity msg )
		{
			_msgs.Add( msg );
		}

		/// <summary>
		/// メッセージコンテナのサイズを取得します
		/// </summary>
		/// <returns></returns>
		public int Size()
		{
			return _msgs.Count;
		}

		/// <summary>
		/// メッセージの列挙を取得します
		/// </summary>
		/// <returns></returns>
		public MessageEntity[] GetMsgs()
		{
			if ( _msgs.Count > 0 )
			{
				return (MessageEntity[]) _msgs.ToArray( typeof( MessageEntity ) );
			}
			else
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// メッセージコンテナをクリアします
		/// </summary>
		public void Clear()
		{
			_msgs.Clear();
		}
		
		/// <summary>
		/// メッセージコンテナが空の状態か取得します
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty()
		{
			return _msgs.Count == 0 ? true : false;
		}
	}
}
