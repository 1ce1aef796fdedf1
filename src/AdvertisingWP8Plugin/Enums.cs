/*
 * Horizontal and vertical alignment choices for banners, each set ending with a stretch option.
 */
namespace AdvertisingWP8Plugin
 {
     public enum HorizAligment
     {
     	Left,
     	Right,
     	Center,
     	Stretch
     }
     
     public enum VertiAligment
     {
     	Bottom,
     	Top,
     	Center,
     	Stretch
     }
 }
