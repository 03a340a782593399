// Stand-in for the video ad service, which is not rebuilt: it answers whether a video is available,
// available by default; its answer can be set so that the error path can be run.
using System;

public class VideoAds
{
    public static readonly VideoAds Instance = new VideoAds();

    public bool available = true, error;

    public void CheckVideoAvailability(Action<bool, bool> onAnswer)
    {
        onAnswer(available, error);
    }
}
