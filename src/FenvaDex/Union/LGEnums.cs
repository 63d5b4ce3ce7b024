/*
 * The SDK's enums, with the values its calls name.
 */
namespace FenvaDex.Union
{
    /// <summary>
    /// No enum here sets values, so each member is its position from 0, and reordering members
    /// changes their values.
    /// </summary>
    public enum AdSlotType
    {
        /// <summary>
        /// Banner is 0 and InteractionAd 1.
        /// </summary>
        Banner,
        InteractionAd
    }

    public enum LGAdInteractionType
    {
        /// <summary>
        /// It comes first, so it is the default value.
        /// </summary>
        UNKNOWN,
        BROWSER,
        LANDING_PAGE,
        DOWNLOAD,
        DIAL
    }

    /// <summary>
    /// 激励视频/全屏视频的展示场景
    /// </summary>
    public enum LGBURitSceneType
    {
        /// <summary>
        /// The default value, 0.
        /// </summary>
        BURitSceneType_custom,
        BURitSceneType_home_open_bonus,
        BURitSceneType_home_svip_bonus,
        BURitSceneType_home_get_props,
        BURitSceneType_home_try_props,
        BURitSceneType_home_get_bonus,
        BURitSceneType_home_gift_bonus,
        BURitSceneType_game_start_bonus,
        BURitSceneType_game_reduce_waiting,
        BURitSceneType_game_more_opportunities,
        BURitSceneType_game_finish_rewards,
        BURitSceneType_game_gift_bonus
    }

    /// <summary>
    /// 录屏操作
    /// </summary>
    public enum LGScreenRecordOperate
    {
        /// <summary>
        /// START is 0, PAUSE 1, RESUME 2 and STOP 3.
        /// </summary>
        START,
        PAUSE,
        RESUME,
        STOP
    }
}
