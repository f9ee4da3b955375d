using System;

public class WatchVideo
{
	// When set ahead of now, a video is still pending.
	public static DateTime dataTime;
}
