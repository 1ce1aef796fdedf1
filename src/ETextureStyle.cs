/// <summary>
/// Ways a texture is sized, cropped, stretched or tiled against its parent.
/// </summary>
public enum ETextureStyle
{
	none,
	v2_retainAspectRatio,
	v2_retainAspectRatioCrop, 
	v2_retainAspectRatioCropToCenter,
	streachToRatio,
	forceRatioStreachToFillParent,
	streachToNearestRatio,
	streachToFitRatio,
	tile,
	tileToFitParent,
	tileX,
	autoFil
}
