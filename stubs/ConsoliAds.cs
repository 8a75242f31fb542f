// Stand-in for the ConsoliAds rewarded-video ad SDK. No ad network is reached: a video loaded at a
// placement is watched to the end when shown, then used up, and the completion event is raised.
using System;
using System.Collections.Generic;

public class ConsoliAds
{
	public static ConsoliAds Instance = new ConsoliAds();
	public static event Action onRewardedVideoAdCompletedEvent;

	private readonly HashSet<int> ready = new HashSet<int>();

	public void LoadRewarded(int placement)
	{
		ready.Add(placement);
	}

	public void ShowRewardedVideo(int placement)
	{
		if (!ready.Remove(placement))
		{
			Console.WriteLine("ConsoliAds: no rewarded video is ready at placement " + placement);
			return;
		}
		onRewardedVideoAdCompletedEvent?.Invoke();
	}
}
