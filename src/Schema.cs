/*
 * Plain data holders: RequestPost carries url, id, text and type strings, and DataList carries a
 * name, URL and location.
 */
namespace Obsalin
{
	public class RequestPost
	{
		public string url { get; set; }


		public string id { get; set; }


		public string text { get; set; }


		public string type { get; set; }

	}
	public class DataList
	{
		public string Name { get; set; }


		public string Url { get; set; }


		public string Location { get; set; }

	}
}
