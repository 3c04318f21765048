/*
 * Hides the assigned panel when its video reaches the end, by subscribing to the VideoPlayer's
 * loopPointReached event in Start.
 */
using UnityEngine;
using UnityEngine.Video;

public class Video_controler : MonoBehaviour
{
    public VideoPlayer videoPlayer;
    public GameObject panel;

    void Start()
    {
        if (videoPlayer == null)
        {
            Debug.LogError("VideoPlayer is not assigned.");
            return;
        }


        videoPlayer.loopPointReached += OnVideoFinished;
    }

    void OnVideoFinished(VideoPlayer vp)
    {
        if (panel != null)
        {
            panel.SetActive(false);
        }
    }
}
