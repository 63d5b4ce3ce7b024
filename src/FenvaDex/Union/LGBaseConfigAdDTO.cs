/*
 * Base for the ad request DTOs: it holds a Java request object that each subclass creates, and
 * every setter writes one named Java field on it. When no subclass has set JavaObject, as with a
 * plain LGBaseConfigAdDTO, every setter returns without effect.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGBaseConfigAdDTO
    {
        /**
        * 视频播放方向-垂直
        * */
        public const int ORIENTATION_VERTICAL = 1;
        /**
       * 视频播放方向-水平
       * */
        public const int ORIENTATION_HORIZONTAL = 2;
        
        public enum AdType : int
        {
            /**
             * 原生Banner
             */
            TYPE_NATIVE_BANNER = 1,
            /**
             * 全屏视频
             */
            TYPE_FULL_SCREEN_VIDEO = 8,

            /**
             * 激励视频
             */
            TYPE_REWARD_VIDEO = 7
        }

        

        /// <summary>
        /// C# mirror of the Java nested ExpectedImageSize, read only by SetExpectedImageSize, which
        /// builds the Java copy.
        /// </summary>
        public class ExpectedImageSize{
            public int Width { get; set; }
            public int Height { get; set; }
            public ExpectedImageSize(int width,int height)
            {
                this.Width = width;
                this.Height = height;
            }
        }

        /// <summary>
        /// Set by subclass constructors; the string names passed to Set must match the Java class's
        /// field names exactly.
        /// </summary>
        internal AndroidJavaObject JavaObject { get; set; }

        public LGBaseConfigAdDTO()
        {
        }

        public void SetCodeID(string codeID)
        {
            if (JavaObject == null)
            {
                return;
            }

            JavaObject.Set("codeID", codeID);
        }

        public void SetExpectedImageSize(ExpectedImageSize ImageSize)
        {
            if (JavaObject == null)
            {
                return;
            }

            // A null size leaves the Java field as it was rather than clearing it.
            if (ImageSize == null)
             {
                 return;
             }
            // Creates a fresh Java ExpectedImageSize on each call, e.g. new
            // ExpectedImageSize(1080, 1920) becomes the Java constructor call with 1080 and 1920.
            AndroidJavaObject imageSize = new AndroidJavaObject("com.ss.union.sdk.ad.dto.LGBaseConfigAdDTO$ExpectedImageSize", ImageSize.Width, ImageSize.Height);
            JavaObject.Set("expectedImageSize",imageSize);
        }

        public void SetSupDeepLink(bool supDeepLink)
        {
            if (JavaObject == null)
            {
                return;
            }

            JavaObject.Set("supDeekLink", supDeepLink);
        }

        public void SetRequestAdCount(int count)
        {
            if (JavaObject == null)
            {
                return;
            }

            JavaObject.Set("requestAdCount", count);
        }
        
        /**
        * 设置激励视频的播放方向
        * */
        public void SetVideoPlayOrientation(int orientation) {
            // Expects ORIENTATION_VERTICAL or ORIENTATION_HORIZONTAL; any other int is written
            // unchecked.
            if (JavaObject != null) {
                JavaObject.Set("videoPlayOrientation", orientation);
            }
        }

    }
}
