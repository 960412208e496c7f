/*
 * Builds by hand a two-table DataSet whose shape matches nested Group and Item XML elements. Every
 * data column maps to an XML attribute, and a hidden integer key column links each Item row to its
 * parent Group row. The row classes expose those attributes as string properties, and the Item
 * table can be enumerated directly in a foreach over its rows.
 */
using System;
using System.Collections;
using System.Data;

namespace TORTELIO.GKit.Web.Spreadsheet.DesignForm
{
	/// <summary>
	/// デザイナのメッセージ定義(Messages.xml)を読み込む型付きデータセットです。
	/// Group 要素(id)の下に Item 要素(id, replace, error-level, display)が入れ子になります。
	/// </summary>
	internal class Messages : DataSet
	{
		private const string RELATION_NAME = "Group_Item";
		private _ItemDataTable _item;

		public Messages()
		{
			this.DataSetName = "Messages";
			GroupDataTable group = new GroupDataTable();
			this._item = new _ItemDataTable();
			this.Tables.Add(group);
			this.Tables.Add(this._item);
			AddAttributes(group, "id");
			AddAttributes(this._item, "id", "replace", "error-level", "display");
			// 入れ子の親子関係は非表示のキー列でつなぎます。
			DataColumn groupKey = group.Columns.Add("Group_Id", typeof(int));
			groupKey.ColumnMapping = MappingType.Hidden;
			// Auto-increment gives every Group row its own key, which nested Item rows take as
			// their parent key, so GetParentRow can find the owning Group.
			groupKey.AutoIncrement = true;
			DataColumn itemKey = this._item.Columns.Add("Group_Id", typeof(int));
			itemKey.ColumnMapping = MappingType.Hidden;
			// Nested makes DataSet XML reading and writing treat Item elements as children inside
			// their Group element rather than as siblings.
			this.Relations.Add(RELATION_NAME, groupKey, itemKey).Nested = true;
		}

		/// <summary>
		/// Item 要素のテーブルを取得します。
		/// </summary>
		public _ItemDataTable _Item
		{
			get { return this._item; }
		}

		private static void AddAttributes(DataTable table, params string[] names)
		{
			foreach (string name in names)
			{
				// Attribute mapping reads and writes each column as an XML attribute instead of a
				// child element.
				table.Columns.Add(name, typeof(string)).ColumnMapping = MappingType.Attribute;
			}
		}

		internal class GroupDataTable : DataTable
		{
			public GroupDataTable() : base("Group") { }
			protected override Type GetRowType() { return typeof(GroupRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupRow(builder); }
		}

		internal class GroupRow : DataRow
		{
			internal GroupRow(DataRowBuilder builder) : base(builder) { }
			public string id { get { return (string)this["id"]; } }
		}

		internal class _ItemDataTable : DataTable, IEnumerable
		{
			public _ItemDataTable() : base("Item") { }
			protected override Type GetRowType() { return typeof(_ItemRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new _ItemRow(builder); }
			/// <summary>
			/// Enumerates the underlying Rows, so a foreach over this table yields _ItemRow
			/// objects.
			/// </summary>
			public IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
		}

		internal class _ItemRow : DataRow
		{
			internal _ItemRow(DataRowBuilder builder) : base(builder) { }
			public string id { get { return (string)this["id"]; } }
			public string replace { get { return (string)this["replace"]; } }
			/// <summary>
			/// Each accessor casts with (string), so a missing attribute stored as DBNull throws
			/// InvalidCastException instead of returning null.
			/// </summary>
			public string _error_level { get { return (string)this["error-level"]; } }
			public string display { get { return (string)this["display"]; } }
			/// <summary>
			/// Finds the parent Group through the hidden key relation; this depends on the nested
			/// relation created in the Messages constructor.
			/// </summary>
			public GroupRow GroupRow { get { return (GroupRow)this.GetParentRow(RELATION_NAME); } }
		}
	}
}
