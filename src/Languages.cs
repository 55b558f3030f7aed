using System.Resources;

namespace service
{
	/// <summary>
	/// The program's message texts, read from Languages.resx.
	/// </summary>
	public static class Languages
	{
		private static readonly ResourceManager resources = new ResourceManager("service.Languages", typeof(Languages).Assembly);

		public static string GetString(string key)
		{
			return resources.GetString(key);
		}
	}
}
