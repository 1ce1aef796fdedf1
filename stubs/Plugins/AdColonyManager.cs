// Stand-in for the AdColony video-ad SDK: no video is ever watched, so no reward is ever earned.
public static class AdColonyManager {
	public static int lastV4VCAmount = 0;
}
