/*
 * Fetches one product record by its Id from an XML web service and copies its detail page URL and
 * first offer amount onto the held Item. Set Item.Id before calling ReLoad, then read Available to
 * learn whether the last load completed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace AmaSearch
{
	class Aws
	{
		readonly string _SubscriptionId = "YOUR_SUBSCRIPTION_ID";
		/// <summary>
		/// {0} takes the subscription id and {1} takes the item id.
		/// </summary>
		readonly string aws = "http://webservices.amazon.co.jp/onca/xml?Service=AWSECommerceService&Operation=ItemLookup&ResponseGroup=OfferFull,ItemAttributes" + "&SubscriptionId={0}&ItemId={1}";

		private Item _item;
		private bool _available;
		private Icon _icon;

		public Item Item
		{
			get { return _item; }
			set { _item = value; }
		}

		public bool Available
		{
			get { return _available; }
		}

		public Icon Icon
		{
			get { return _icon; }
		}

		public Aws()
		{
			IconCache = new Dictionary<string, Icon>();
			_item = new Item();
		}

		private Dictionary<string, Icon> IconCache;
		private string awsUrl;

		public void ReLoad()
		{
			// Cleared first so that a failed load leaves Available false.
			_available = false;
			awsUrl = string.Format(aws, _SubscriptionId, Item.Id);

			XmlDocument doc = new XmlDocument();
			// No external DTDs or entities are fetched while parsing.
			doc.XmlResolver = null;
			try
			{
				doc.Load(awsUrl);
			}
			catch
			{
				// Any load or parse failure returns with Item unchanged.
				return;
			}

			string num = "";
			foreach (XmlNode info in doc.ChildNodes)
			{
				foreach (XmlNode item1 in info.ChildNodes)
				{
					if (item1.Name.Equals("Items"))
					{
						foreach (XmlNode node in item1.ChildNodes)
						{
							if (node.Name.Equals("Item"))
							{
								foreach (XmlNode node1 in node.ChildNodes)
								{
									if (node1.Name.Equals("DetailPageURL"))
									{
										Item.Url = node1.InnerText;
									}

									if (node1.Name.Equals("Offers"))
									{
										// Reads the text of the first child of the first element
										// under Offers. Empty text leaves Amount as it was, and
										// non-numeric text makes int.Parse throw.
										num = node1.ChildNodes.Item(0).FirstChild.InnerText;
										if (string.IsNullOrEmpty(num))
										{
											break;
										}
										Item.Amount = int.Parse(num);
										break;
									}
								}
							}
						}
					}
				}
			}
			// Also reached when the response has no Items or Item element.
			_available = true;
			return;
		}


	}
}
