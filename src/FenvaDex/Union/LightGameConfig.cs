/*
 * The SDK's start-up configuration. The Builder collects the app's id, name, channel, debug flag,
 * login mode and AB test version; Build writes them into the Java config object, which
 * LightGameSDK.Init hands to the Java side as Handle.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public sealed class LightGameConfig
    {
        public enum LoginMode
        {
            NORMAL = 0
        }

        /// <summary>
        /// The Java config object built by Builder.Build.
        /// </summary>
        internal AndroidJavaObject Handle { get; private set; }

        private LightGameConfig(AndroidJavaObject handle)
        {
            Handle = handle;
        }

        public sealed class Builder
        {
            private string appID;
            private string appName;
            private string channel;
            private bool debug;
            private LightGameConfig.LoginMode loginMode = LightGameConfig.LoginMode.NORMAL;
            private string abTestVersion;

            public Builder AppID(string appID)
            {
                this.appID = appID;
                return this;
            }

            public Builder AppName(string appName)
            {
                this.appName = appName;
                return this;
            }

            public Builder Channel(string channel)
            {
                this.channel = channel;
                return this;
            }

            public Builder Debug(bool debug)
            {
                this.debug = debug;
                return this;
            }

            public Builder LoginMode(LightGameConfig.LoginMode loginMode)
            {
                this.loginMode = loginMode;
                return this;
            }

            public Builder AbTestVersion(string abTestVersion)
            {
                this.abTestVersion = abTestVersion;
                return this;
            }

            public LightGameConfig Build()
            {
                var handle = new AndroidJavaObject("com.ss.union.game.sdk.LGConfig");
                handle.Set("appId", appID);
                handle.Set("appName", appName);
                handle.Set("channel", channel);
                handle.Set("debug", debug);
                handle.Set("loginMode", (int)loginMode);
                handle.Set("abTestVersion", abTestVersion);
                return new LightGameConfig(handle);
            }
        }
    }
}
