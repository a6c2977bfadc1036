/*
 * For each command-line id, one shared Aws instance gets a fresh Item, reloads, and prints one
 * tab-separated line.
 */
using System;

namespace AmaSearch
{
	class Program
	{
		static void Main(string[] args)
		{
			Aws aws = new Aws();
			foreach (string id in args)
			{
				aws.Item = new Item();
				aws.Item.Id = id;
				aws.ReLoad();
				Console.WriteLine(id + "\t" + aws.Available + "\t" + aws.Item.Amount + "\t" + aws.Item.Url);
			}
		}
	}
}
