/*
 * Defines a banner built from app and ad ids, size, alignments and a flag.
 */
namespace AdvertisingWP8Plugin
{
	public class Banner 
	{
		public Banner(string _appId, string _adId, int _width, int _height, HorizAligment _HAligment, VertiAligment _VAligment, bool _isPubCenter)
	    {
	    }
	}
}
