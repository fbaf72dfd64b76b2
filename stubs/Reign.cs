// Stand-in for the Reign marketing plugin (outside code). The store is a service and is not
// rebuilt: OpenStoreForReview logs and remembers the review page it would open, the Editor_URL as
// in the editor, and opens nothing.
using UnityEngine;

namespace Reign
{
	public enum MarketingStores { GooglePlay }

	public class MarketingDesc
	{
		public string Editor_URL, Win8_PackageFamilyName, WP8_AppID, iOS_AppID, BB10_AppID;
		public MarketingStores Android_MarketingStore;
		public string Android_GooglePlay_BundleID, Android_Amazon_BundleID, Android_Samsung_BundleID;
	}

	public static class MarketingManager
	{
		public static string openedURL;

		public static void OpenStoreForReview(MarketingDesc desc)
		{
			openedURL = desc.Editor_URL;
			Debug.Log("Store: would open the review page " + desc.Editor_URL);
		}
	}
}
