/// <summary>
/// Aspect-ratio modes: none, retain, retain with crop, or crop to center.
/// </summary>
public enum TempSclale
{
	none,
	retainAspectRatio ,
	retainAspectRatioCrop, 
	retainAspectRatioCropToCenter 

}
