/*
 * Receives app download progress from Java through an AndroidJavaProxy and relays each event to
 * the game's ILGAppDownloadCallback. Each Java call is wrapped in a closure given to
 * UnityDispatcher.PostTask, so the game's handler runs from that task rather than inside the Java
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FenvaDex.Union
{

    internal sealed class LGAppDownloadCallback : AndroidJavaProxy
    {
        /// <summary>
        /// Must be non-null, because every posted task calls it without a check.
        /// </summary>
        private readonly ILGAppDownloadCallback callback;

        /// <summary>
        /// The interface name passed to base must match the Java interface, and the method names
        /// below must match its methods, or the Java side cannot reach them.
        /// </summary>
        public LGAppDownloadCallback(ILGAppDownloadCallback callback) :
            base("com.ss.union.sdk.ad.callback.LGAppDownloadCallback")
        {
            this.callback = callback;
        }

        public void onIdle()
        {
            UnityDispatcher.PostTask(() =>
            {
                callback.OnIdle();
            });
        }

        public void onDownloadActive(long totalBytes, long currBytes, String fileName, String appName)
        {
            UnityDispatcher.PostTask(() =>
            {
                callback.OnDownloadActive(totalBytes, currBytes, fileName, appName);
            });
        }

        public void onDownloadPaused(long totalBytes, long currBytes, String fileName, String appName)
        {
            UnityDispatcher.PostTask(() =>
            {
                callback.OnDownloadPaused(totalBytes, currBytes, fileName, appName);
            });
        }

        public void onDownloadFailed(long totalBytes, long currBytes, String fileName, String appName)
        {
            UnityDispatcher.PostTask(() =>
            {
                callback.OnDownloadFailed(totalBytes, currBytes, fileName, appName);
            });
        }

        /// <summary>
        /// Finished and installed events carry no current byte count, so the handler gets only
        /// totals or names.
        /// </summary>
        public void onDownloadFinished(long totalBytes, String fileName, String appName)
        {
            UnityDispatcher.PostTask(() =>
            {
                callback.OnDownloadFinished(totalBytes, fileName, appName);
            });
        }

        public void onInstalled(String fileName, String appName)
        {
            UnityDispatcher.PostTask(() =>
            {
                callback.OnInstalled(fileName, appName);
            });
        }
    }
}
