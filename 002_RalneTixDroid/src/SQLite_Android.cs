/*
 * Opens the material database in the user's local application data folder. A missing file is
 * created and filled from the material data file shipped with the main code.
 */
using System;
using System.IO;
using System.Reflection;
using RalneTix.Model;
using SQLite;

namespace RalneTix.Droid
{
	public class SQLite_Android : ISQLite
	{
		public SQLiteConnection GetConnection(string filename)
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalneTix");
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, filename);
			bool exists = File.Exists(path);
			var connection = new SQLiteConnection(path);
			if (!exists)
				FillMaterials(connection);
			return connection;
		}

		static void FillMaterials(SQLiteConnection connection)
		{
			connection.CreateTable<MaterialData>();
			using (var stream = typeof(App).Assembly.GetManifestResourceStream("RalneTix.DataBase.MaterialData.csv"))
			using (var reader = new StreamReader(stream))
			{
				string[] columns = reader.ReadLine().Split(';');
				connection.RunInTransaction(() =>
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						string[] values = line.Split(';');
						var item = new MaterialData();
						for (int i = 0; i < columns.Length; i++)
							typeof(MaterialData).GetProperty(columns[i]).SetValue(item, values[i]);
						connection.Insert(item);
					}
				});
			}
		}
	}
}
