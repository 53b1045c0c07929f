/*
 * Owns one SQLite connection, obtained through the ISQLite dependency service, and exposes the
 * MaterialData table. Every method locks a static object shared by all instances, so calls from
 * different threads or instances run one at a time. GetItems returns a list sorted by
 * PlasticMaterialShortSymbol.
 */
using RalneTix.Model;
using RalneTix.Resx;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace RalneTix.DataBase
{
	public class ZenvarelMaterialDataBase
	{
		static readonly object locker = new object();

		readonly SQLiteConnection database;

		/// <summary>
		/// sqlite-net's CreateTable keeps an existing table and its rows, so building a second
		/// instance does not clear the stored data.
		/// </summary>
		public ZenvarelMaterialDataBase()
		{
			database = DependencyService.Get<ISQLite>().GetConnection(AppResources.DataBaseFileName);
			database.CreateTable<MaterialData>();

		}

		public IEnumerable<MaterialData> GetItems()
		{
			lock (locker)
			{
				return (from i in database.Table<MaterialData>()
						select i).OrderBy(x => x.PlasticMaterialShortSymbol).ToList();
			}
		}

		public MaterialData GetItem()
		{
			lock (locker)
			{
				return database.Table<MaterialData>().FirstOrDefault();
			}
		}

		/// <summary>
		/// An ID of 0 means the item has never been stored: it is inserted and the result of Insert
		/// is returned instead of the ID. Any other ID updates that row and returns the ID.
		/// </summary>
		public int SaveItem(MaterialData item)
		{
			lock (locker)
			{
				if (item.ID != 0)
				{
					database.Update(item);
					return item.ID;
				}
				else
				{
					return database.Insert(item);
				}
			}
		}

		public int DeleteItem(int id)
		{
			lock (locker)
			{
				return database.Delete<MaterialData>(id);
			}
		}


	}
}
