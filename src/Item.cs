/*
 * Plain holder for an item's id, url and amount; each property reads and writes its backing field
 * unchanged, with no checks.
 */
namespace AmaSearch
{
	class Item
	{
		private string _id;
		private string _url;
		private int _amount;

		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		public int Amount
		{
			get { return _amount; }
			set { _amount = value; }
		}
	}
}
