// Stand-in for the welvabex ad and store SDK, an ad service that is not rebuilt: it prints what it
// is asked. Whether ads are ready and videos watched to their end are its settings, on unless set.
using System;

namespace welvabex
{
    public delegate void OpenAdResultCallback(bool isSuccess);
    public delegate void OnAdCloseCallback(bool isRewarded);
    public delegate void OnJumpReturnCallback();

    public static class LyAds
    {
        public static bool ready = true;
        public static bool watched = true;

        public static bool isAdReady(string adId)
        {
            Console.WriteLine("[ads] isAdReady " + adId + ": " + ready);
            return ready;
        }

        public static void openAd(string adId)
        {
            openAd(adId, null, null);
        }

        /// <summary>
        /// A slot that is not ready answers the open callback with false and never closes.
        /// </summary>
        public static void openAd(string adId, OpenAdResultCallback openResultCallback, OnAdCloseCallback onClose)
        {
            Console.WriteLine("[ads] openAd " + adId + (ready ? (watched ? ": watched" : ": closed unwatched") : ": not ready"));
            openResultCallback?.Invoke(ready);
            if (ready)
            {
                onClose?.Invoke(watched);
            }
        }
    }

    public static class LyGames
    {
        /// <summary>
        /// Calls back as the store does once the review is written.
        /// </summary>
        public static void openComment(OnJumpReturnCallback onReturn)
        {
            Console.WriteLine("[store] openComment: review written");
            onReturn();
        }

        public static void showToast(string text)
        {
            Console.WriteLine("[toast] " + text);
        }
    }
}
