/*
 * Stores archived clipboard items in a SQLite file named root.sqlite inside a container directory,
 * in one Archive table whose five columns all hold text. Each method that queries opens its own
 * connection, runs its statement and closes the connection again, so no connection is kept between
 * calls. Most methods work on the main file but accept another database path, which Export and
 * Import use to move items through a temporary export.sqlite. ReadAll rebuilds
 * ClipboardArchivedItem objects from the stored XML, while WriteItem, RemoveItem and UpdateColumn
 * add, delete or change rows by Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using commComponents;
using LordaLix.Clipboard;

namespace LordaLix.Clipboard
{
	internal class SQLiteBridge
	{
		private const string SOURCE = "root.sqlite";

		/// <summary>
		/// The Archive table's column names; GetColumn and UpdateColumn refuse any other name
		/// before putting it into their SQL text.
		/// </summary>
		private static readonly HashSet<string> ArchiveColumns = new HashSet<string> { "Id", "ArchivedDate", "Name", "Description", "OwnXml" };

		/// <summary>
		/// Full path of the main database file, set once in the constructor.
		/// </summary>
		private string _Database { get; }

		internal SQLiteBridge(string container)
		{
			// The main path is built first, then Init makes sure the file and its table exist
			// before any query runs.
			_Database = Path.Combine(container, SOURCE);
			Init();
		}

		/// <summary>
		/// Creates the database file and its Archive table only when the file is absent; an
		/// existing file is left as it is, with no check for the table. An empty custom path means
		/// the main database.
		/// </summary>
		private void Init(string custom = "")
		{
			string dbPath = string.IsNullOrEmpty(custom) ? _Database : custom;
			if (!File.Exists(dbPath))
			{
				SQLiteConnection.CreateFile(dbPath);
				var connection = new SQLiteConnection($"Data Source={dbPath};");
				connection.Open();
				DbCommand command = connection.CreateCommand();
				// Every column is text: dates are kept as invariant-culture strings and the item's
				// XML as its serialized markup.
				command.CommandText = "CREATE TABLE Archive (Id VARCHAR, ArchivedDate VARCHAR, Name VARCHAR, Description VARCHAR, OwnXml TEXT);";
				command.ExecuteNonQuery();
				connection.Close();
				connection.Dispose();
				GC.WaitForPendingFinalizers();
				GC.Collect();
			}
		}

		/// <summary>
		/// Reports whether at least one row has this Id, in the main database or in the file at db
		/// when one is given.
		/// </summary>
		internal bool ExistItem(string id, string db = "")
		{
			var connection = new SQLiteConnection($"Data Source={_Database};");
			if (string.IsNullOrEmpty(db))
			{
				connection = new SQLiteConnection($"Data Source={_Database};");
			}
			else
			{
				connection = new SQLiteConnection($"Data Source={db};");
			}
			connection.Open();
			SQLiteCommand command = connection.CreateCommand();
			command.CommandText = "SELECT * FROM Archive WHERE Id=@id;";
			command.Parameters.AddWithValue("@id", id);
			DbDataReader dbDataReader = command.ExecuteReader();
			// HasRows is read before the reader is closed; an Id stored twice still gives true.
			bool res = dbDataReader.HasRows;
			dbDataReader.Close();
			connection.Close();
			connection.Dispose();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			return res;
		}

		/// <summary>
		/// Returns the OwnXml column parsed into a document, or null when no row matches. If
		/// several rows share the Id, each one is parsed in turn and the last one is returned.
		/// </summary>
		internal XmlDocument Get(string id, string db = "")
		{
			SQLiteConnection connection;
			if (string.IsNullOrEmpty(db))
			{
				connection = new SQLiteConnection($"Data Source={_Database};");
			}
			else
			{
				connection = new SQLiteConnection($"Data Source={db};");
			}
			connection.Open();
			SQLiteCommand command = connection.CreateCommand();
			command.CommandText = "SELECT * FROM Archive WHERE Id=@id;";
			command.Parameters.AddWithValue("@id", id);
			SQLiteDataReader sqLiteDataReader = command.ExecuteReader();
			XmlDocument result = null;
			while (sqLiteDataReader.Read())
			{
				result = new XmlDocument();
				// Column indexés de 0 à n
				// 0. Id(string)
				// 1. ArchivedDate(string)
				// 2. Name(string)
				// 3. Description(string)
				// 4. OwnXml(string)
				// Tout n'est que string et est stocké en clair
				result.LoadXml(sqLiteDataReader.GetString(4));
			}
			connection.Close();
			connection.Dispose();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			return result;
		}

		/// <summary>
		/// Returns one column of the main database row with this Id. An unlisted or null column
		/// name, or no matching row, gives an empty string; with several matching rows the last one
		/// wins.
		/// </summary>
		internal string GetColumn(string id, string columnName)
		{
			if (!ArchiveColumns.Contains(columnName ?? string.Empty))
			{
				return string.Empty;
			}
			var connection = new SQLiteConnection($"Data Source={_Database};");
			connection.Open();
			SQLiteCommand command = connection.CreateCommand();
			// The column name can only be one of the five listed names here, because of the check
			// above.
			command.CommandText = $"SELECT {columnName} FROM Archive WHERE Id=@id;";
			command.Parameters.AddWithValue("@id", id);
			SQLiteDataReader sqLiteDataReader = command.ExecuteReader();
			string res = string.Empty;
			while (sqLiteDataReader.Read())
			{
				res = sqLiteDataReader.GetString(0);
			}
			connection.Close();
			connection.Dispose();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			return res;
		}

        /// <summary>
        /// Builds an item for each row of the main database, or of db when given, with its image
        /// path set to containerDir/Id/capture.png. With checkExist, rows whose Id is already in
        /// the main database are skipped, even when another file is being read. Any exception, such
        /// as a bad date, unparsable XML or a duplicate resource file, drops everything read so far
        /// and returns an empty list.
        /// </summary>
        internal IEnumerable<ClipboardArchivedItem> ReadAll(string containerDir, bool checkExist, string db = "")
        {
            var archivedItems = new List<ClipboardArchivedItem>();
            try
            {
                SQLiteConnection connection;
                if (string.IsNullOrEmpty(db))
                {
                    connection = new SQLiteConnection($"Data Source={this._Database};");
                }
                else
                {
                    connection = new SQLiteConnection($"Data Source={db};");
                }
                connection.Open();
                SQLiteCommand command = connection.CreateCommand();
                command.CommandText = "SELECT * FROM Archive;";
                SQLiteDataReader sqLiteDataReader = command.ExecuteReader();
                while (sqLiteDataReader.Read())
                {
                    // Column indexés de 0 à n
                    // 0. Id(string)
                    // 1. ArchivedDate(string)
                    // 2. Name(string)
                    // 3. Description(string)
                    // 4. OwnXml(string)
                    // Tout n'est que string et est stocké en clair
                    var id = sqLiteDataReader.GetString(0);
                    // ExistItem is called without db, so this check is always against the main
                    // file; Import relies on it to skip items that are already archived.
                    if (checkExist && ExistItem(id))
                    {
                        continue;
                    }
                    // Parsed with the invariant culture, which matches how WriteItem stores the
                    // date; the invariant ToString writes whole seconds, so dates read back have
                    // no fractions of a second.
                    var archivedDate = DateTime.Parse(sqLiteDataReader.GetString(1), CultureInfo.InvariantCulture);
                    var name = sqLiteDataReader.GetString(2);
                    var description = sqLiteDataReader.GetString(3);
                    var imagePath = Path.Combine(containerDir, id, "capture.png");
                    var usedResources = new Dictionary<string, UIGraphicState>();
                    var ownXml = new XmlDocument();
                    ownXml.LoadXml(sqLiteDataReader.GetString(4));
                    // Direct element children of the document's first node; any child named
                    // Resources lists the graphics the item uses.
                    var ownXmlChilds = ownXml.ChildNodes[0].ChildNodes.OfType<XmlElement>();
                    if (ownXmlChilds.Any(x => x.Name == "Resources"))
                    {
                        foreach (XmlNodeList xmlNodeList in ownXmlChilds.Where(x => x.Name == "Resources").Select(element => element.ChildNodes))
                        {
                            foreach (XmlElement xmlElement in xmlNodeList.OfType<XmlElement>())
                            {
                                xmlElement.GetAttribute("file");
                                var file = xmlElement.GetAttribute("file");
                                // Each resource element needs numeric img_width and img_height
                                // attributes; a missing or non-numeric value throws and ends the
                                // whole read through the catch below.
                                var size = new Size(int.Parse(xmlElement.GetAttribute("img_width")), int.Parse(xmlElement.GetAttribute("img_height")));
                                var originalPath = xmlElement.GetAttribute("original_path");
                                var uIGraphicState = new UIGraphicState(file, originalPath, size);
                                // Keyed by file name, so two resource elements with the same file
                                // throw ArgumentException and also empty the result.
                                usedResources.Add(file, uIGraphicState);
                            }
                        }
                    }
                    // The level comes from the elements under the first child of the root's first
                    // child: OBJECT by default, PAGE if a Page or Popup element is there, FUNCTION
                    // if a Device or Function element is there. The FUNCTION test runs second, so
                    // an item holding both a Page and a Device ends up as FUNCTION.
                    var objectLevel = ClipboardLiveItem.ObjectLevel.OBJECT;
                    if (ownXml.ChildNodes[0].ChildNodes[0].OfType<XmlElement>().Any(xmlElement => xmlElement.Name == "Page" || xmlElement.Name == "Popup"))
                    {
                        objectLevel = ClipboardLiveItem.ObjectLevel.PAGE;
                    }
                    if (ownXml.ChildNodes[0].ChildNodes[0].OfType<XmlElement>().Any(xmlElement => xmlElement.Name == "Device" || xmlElement.Name == "Function"))
                    {
                        objectLevel = ClipboardLiveItem.ObjectLevel.FUNCTION;
                    }
                    var archivedItem = new ClipboardArchivedItem(id, imagePath, archivedDate, name, description, objectLevel, usedResources);
                    archivedItems.Add(archivedItem);
                }
                command.Dispose();
                sqLiteDataReader.Close();
                connection.Close();
                connection.Dispose();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                return archivedItems;
            }
            catch (Exception)
            {
            }
            return new List<ClipboardArchivedItem>();
        }

        /// <summary>
        /// Inserts one row into the main database, or into database when given, unless a row with
        /// the same Id is already there, so writing the same item twice adds nothing. The date is
        /// stored with the invariant culture and the XML as its InnerXml.
        /// </summary>
        internal void WriteItem(ClipboardArchivedItem clipboardArchivedItem, XmlDocument ownXml, string database = "")
		{
			if (ExistItem(clipboardArchivedItem.Id, database))
			{
				return;
			}
			SQLiteConnection connection = new SQLiteConnection(string.IsNullOrEmpty(database) ? $"Data Source={_Database};" : $"Data Source={database};");
			connection.Open();
			SQLiteCommand command = connection.CreateCommand();
			command.CommandText = "INSERT INTO Archive(Id, ArchivedDate, Name, Description, OwnXml) VALUES (@id, @date, @name, @description, @ownXml);";
			command.Parameters.AddWithValue("@id", clipboardArchivedItem.Id);
			command.Parameters.AddWithValue("@date", clipboardArchivedItem.Date.ToString(CultureInfo.InvariantCulture));
			command.Parameters.AddWithValue("@name", clipboardArchivedItem.Name);
			command.Parameters.AddWithValue("@description", clipboardArchivedItem.Description);
			command.Parameters.AddWithValue("@ownXml", ownXml.InnerXml);
			// A failing insert is swallowed, so the caller gets no sign that the row was not
			// written.
			try
			{
				command.ExecuteNonQuery();
			}
			catch (Exception)
			{
			}
			connection.Close();
			connection.Dispose();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}

		/// <summary>
		/// Deletes every row of the main database whose Id matches the item's Id; when no row
		/// matches, nothing changes.
		/// </summary>
		internal void RemoveItem(IClipboardItem iClipboardItem)
		{
			SQLiteConnection connection = new SQLiteConnection($"Data Source={_Database};");
			connection.Open();
			SQLiteCommand command = connection.CreateCommand();
			command.CommandText = "DELETE FROM Archive WHERE Id=@id;";
			command.Parameters.AddWithValue("@id", iClipboardItem.Id);
			command.ExecuteNonQuery();
			connection.Close();
			connection.Dispose();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}

		/// <summary>
		/// Rebuilds a temporary export folder from scratch, creates a new export.sqlite in it and
		/// writes each pair's XML (Item1) with its item (Item2) there, then returns the folder
		/// path. Deleting the folder first matters: otherwise Init would keep an older file and
		/// WriteItem would skip Ids already in it.
		/// </summary>
		internal string Export(List<Tuple<XmlDocument, ClipboardArchivedItem>> toExportItems)
		{
			string tmpExportDirectory = Path.Combine(Path.GetTempPath(), "FenritorConfiguratorUp", "export_tmp");
			DirectoryInfo dirInfo = new DirectoryInfo(tmpExportDirectory);
			if (dirInfo.Exists)
			{
				dirInfo.Delete(recursive: true);
			}
			dirInfo.Create();
			string tmpDbPath = Path.Combine(tmpExportDirectory, "export.sqlite");
			Init(tmpDbPath);
			foreach (Tuple<XmlDocument, ClipboardArchivedItem> item in toExportItems)
			{
				WriteItem(item.Item2, item.Item1, tmpDbPath);
			}
			return tmpExportDirectory;
		}

		/// <summary>
		/// Reads export.sqlite from the given folder, skipping Ids the main database already has,
		/// then copies the XML of each remaining row into the main database. Returns the imported
		/// items, whose image paths point into the import folder; a folder without export.sqlite
		/// gives an empty list.
		/// </summary>
		internal IEnumerable<ClipboardArchivedItem> Import(DirectoryInfo tmpImportDir)
		{
			var items = new List<ClipboardArchivedItem>();
			string tmpImportDb = Path.Combine(tmpImportDir.FullName, "export.sqlite");
			if (File.Exists(tmpImportDb))
			{
				IEnumerable<ClipboardArchivedItem> clipboardArchivedItems = ReadAll(tmpImportDir.FullName, checkExist: true, tmpImportDb);
				items.AddRange(clipboardArchivedItems);
				foreach (ClipboardArchivedItem clipboardArchivedItem in items)
				{
					// The XML is read again from the import file because ReadAll keeps only the
					// parsed fields, not the document.
					XmlDocument xml = Get(clipboardArchivedItem.Id, tmpImportDb);
					WriteItem(clipboardArchivedItem, xml);
				}
			}
			return items;
		}

		/// <summary>
		/// Sets one column on every row with this Id in the main database; an unlisted or null
		/// column name makes the call do nothing.
		/// </summary>
		internal void UpdateColumn(string id, string columnName, string newValue)
		{
			if (!ArchiveColumns.Contains(columnName ?? string.Empty))
			{
				return;
			}
			SQLiteConnection connection = new SQLiteConnection($"Data Source={_Database};");
			connection.Open();
			SQLiteCommand command = connection.CreateCommand();
			command.CommandText = $"UPDATE Archive SET {columnName}=@value WHERE Id=@id;";
			command.Parameters.AddWithValue("@value", newValue);
			command.Parameters.AddWithValue("@id", id);
			command.ExecuteNonQuery();
			connection.Close();
			connection.Dispose();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}
	}
}
