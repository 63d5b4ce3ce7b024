/*
 * Talks to the leaderboard server: it obtains a uid, uploads the player's score and pulls the
 * ranked list, each as a form POST whose sign is an MD5 over the other fields in a fixed order
 * plus a fixed salt. Uploads go through TryUpdate or TryUpdateAndPull, which need IsFunctionOpen;
 * TryUpdate is also throttled by a 60-second cooldown that Update counts down and by IsDirty
 * against the last myRank. Results land in myRank and allRankList and are announced through
 * rankUpdatedEvent and pulledRankEvent; _UIRankDirty is set by a new upload result and cleared by
 * Pull.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LitJson;
using RSG;
using UnityEngine;

static class RankData
{
    /// <summary>
    /// The server base URL comes from the RANK_SERVER environment variable when it is set.
    /// </summary>
    private static string host = Environment.GetEnvironmentVariable("RANK_SERVER") ?? "https://rank.example";

    public class RankItemData
    {
        public string id;
        public string name;
        public int rank;
        public int plantLv;
        public float plantPrg;
        public int level;
        public int wave;
        public bool isMe;

        public RankItemData(string id, string name, int rank, int plantLv, float plantPrg, int level, int wave)
        {
            this.id = id;
            this.name = name;
            this.rank = rank;
            this.plantLv = plantLv;
            this.plantPrg = plantPrg;
            this.level = level;
            this.wave = wave;
        }

        /// <summary>
        /// Maps server fields onto display fields: level becomes plantLv, stage becomes level, and
        /// percent is parsed with the invariant culture into plantPrg.
        /// </summary>
        public static RankItemData Parse(ServerEntry entry)
        {
            return new RankItemData(entry.uid, entry.name, entry.rank, entry.level,
                float.Parse(entry.percent, CultureInfo.InvariantCulture), entry.stage, entry.wave);
        }
    }

    public static List<RankItemData> allRankList;

    public static RankItemData myRank;

    /// <summary>
    /// Requests a uid only when the stored one is empty; HttpGetUid saves the reply into persistent
    /// data.
    /// </summary>
    public static void InitUid()
    {
        Debug.Log($"gameID {1005}");
        if (Context.persistent.uid == "")
        {
            HttpGetUid();
        }
    }

    /// <summary>
    /// When HttpGetRank yields null after a server error, allRankList keeps its previous value and
    /// no event fires.
    /// </summary>
    public static void Pull()
    {
        _UIRankDirty = false;
        HttpGetRank().Then((List<ServerEntry> entries) =>
        {
            if (entries != null)
            {
                allRankList = entries.Map((item, i, list) => RankItemData.Parse(item));
                Context.eventCenter.pulledRankEvent.Invoke();
            }
        });
    }

    private static bool _UIRankDirty;

    private static void HttpGetUid()
    {
        // The sign covers platform then timestamp; an error code of 0 carries the new uid, which
        // is stored and passed to the SDK as the user ID.
        var plat = Context.isIOS ? "ios" : "android";
        var time = Utils.NowSeconds().ToString();
        var url = $"{host}/groupRank/getUid_{1005}";
        var dict = new Dictionary<string, object>
        {
            {"plat", plat},
            {"time", time},
            {"sign", Utils.MD5Encrypt(plat + time + "YOUR_SIGN_SALT")}
        };
        HttpServer.Post(url, dict)
            .Then((string res) =>
            {
                Debug.Log("HttpGetUid:" + res);
                var v = JsonMapper.ToObject(res);
                if ((int) v["error"] == 0)
                {
                    var uid = Context.persistent.uid = v["data"]["uid"].ToString();
                    SdkFenvaDex.GetInstance().SetUserID(uid);
                    Debug.Log("HttpGetUid2:" + uid);
                }
                else
                {
                    Debug.LogWarning("HttpGetUid:" + res);
                }
            });
    }

    private static IPromise<List<ServerEntry>> HttpGetRank()
    {
        var uid = Context.persistent.uid;
        var time = Utils.NowSeconds().ToString();
        var url = $"{host}/groupRank/getList_{1005}";

        var dict = new Dictionary<string, object>
        {
            {"time", time},
            {"uid", uid},
            {"sign", Utils.MD5Encrypt(time + uid + "YOUR_SIGN_SALT")}
        };

        return HttpServer.Post(url, dict).Then(
            (string res) =>
            {
                var v = JsonMapper.ToObject(res);
                if ((int) v["error"] != 0)
                {
                    Debug.LogWarning("HttpGetRank:" + res);
                    return null;
                }

                var entries = new List<ServerEntry>();

                try
                {
                    var jd = v["data"]["list"];
                    int i = 0;
                    // Rank is the item's position in the returned list, starting at 1; each item's
                    // pld field is deserialized as a ServerEntry, and its name is URL-unescaped.
                    foreach (JsonData e in jd)
                    {
                        var entry = JsonMapper.ToObject<ServerEntry>(e["pld"].ToString());
                        entry.rank = i + 1;
                        entry.score = e["score"].ToString();
                        entry.name = WWW.UnEscapeURL(entry.name);
                        entries.Add(entry);
                        i++;
                    }
                }
                catch (Exception e)
                {
                    Debug.LogWarning("HttpGetRank parse error " + e.ToString());
                }

                return entries;
            });
    }

    public static void TryUpdateAndPull()
    {
        Debug.Log("tryPull1");
        if (IsFunctionOpen())
        {
            Debug.Log("tryPull2");
            // The pull starts only after the upload promise resolves.
            UpdateMyRank().Then(Pull);
        }
    }

    public static void Update(float dt)
    {
        if (_updateCD > 0)
            _updateCD -= dt;
    }

    public class ServerEntry
    {
        public string uid;
        public int rank;
        public string name;
        public int level;
        public string score;
        public int stage;
        public int wave;
        public string percent;
    }

    /// <summary>
    /// Without a uid it resolves to null at once and sends nothing. Otherwise the stats travel as a
    /// JSON payload, and the sign joins did, g, hashkey, locale, payload, score, time, uid and
    /// version in alphabetical key order with the salt. An empty hashKey is dropped from the form
    /// but still takes part in the sign as an empty string.
    /// </summary>
    private static IPromise<ServerEntry> HttpUpdateRank(string score, string name, int level, int stage, int wave,
        string percent, string coins, int gems)
    {
        var uid = Context.persistent.uid;
        if (uid == "")
        {
            return Promise<ServerEntry>.Resolved(null);
        }

        var dict = new Dictionary<string, object>
        {
            {"name", name},
            {"level", level},
            {"stage", stage},
            {"wave", wave},
            {"percent", percent},
            {"coins", coins},
            {"gems", gems},
        };

        var hashKey = Context.hashKey;
        var locale = Context.locale;
        var pld = JsonMapper.ToJson(dict);

        var time = Utils.NowSeconds().ToString();
        var version = Application.version;
        var g = Context.persistent.GMed ? 1 : 0;
        var did = SdkFenvaDex.GetInstance().GetDid();

        var parm = new Dictionary<string, object>
            {
                {"did", did},
                {"g", $"{g}"},
                {"hashkey", hashKey},
                {"locale", locale},
                {"payload", pld},
                {"score", score.ToString()},
                {"time", time},
                {"uid", uid},
                {"version", version},
                {"sign", Utils.MD5Encrypt(did + g + hashKey + locale + pld + score + time + uid + version + "YOUR_SIGN_SALT")}
            }
            ;

        if (hashKey == "")
        {
            parm.Remove("hashkey");
        }

        return HttpServer.Post($"{host}/groupRank/update_{1005}", parm).Then((string res) =>
        {
            var v = JsonMapper.ToObject(res);
            if ((int) v["error"] != 0)
            {
                Debug.LogWarning("HttpUpdateRank:" + res);
                return null;
            }
            else
            {
                // The entry combines the values just sent with the server-assigned rank.
                return new ServerEntry
                {
                    uid = uid,
                    rank = int.Parse(v["data"]["rank"].ToString()),
                    score = score,
                    name = name,
                    level = level,
                    stage = stage,
                    wave = wave,
                    percent = percent
                };
            }
        });
    }


    /// <summary>
    /// Seconds left before TryUpdate may upload again without force; UpdateCD is the value set
    /// after each upload.
    /// </summary>
    private static float _updateCD = 0;

    private static int UpdateCD = 60;

    private static IPromise UpdateMyRank()
    {
        return
            HttpUpdateRank(GetMyRankScore(),
                    Context.persistent.nickname,
                    GameData.myMaxHeroLv,
                    Context.persistent.level,
                    Context.persistent.wave,
                    GetHeroLvProgress().ToString(".00", CultureInfo.InvariantCulture),
                    Context.persistent.coins.ToString(),
                    Context.persistent.gems
                )
                .Then((ServerEntry entry) =>
                {
                    if (entry == null)
                    {
                        return;
                    }

                    myRank = RankItemData.Parse(entry);
                    Context.eventCenter.rankUpdatedEvent.Invoke();
                    _UIRankDirty = true;
                });
    }

    /// <summary>
    /// Closed when Context.isLocal is set and below the rank unlock hero level.
    /// </summary>
    public static bool IsFunctionOpen()
    {
        if (Context.isLocal)
        {
            return false;
        }

        return Context.persistent.heroMaxLv >= Constant.rankUnlockLv;
    }


    /// <summary>
    /// True when any value in the last uploaded myRank lags the current state; it reads myRank, so
    /// TryUpdate checks for null first.
    /// </summary>
    private static bool IsDirty()
    {
        return Context.persistent.level > myRank.level ||
               Context.persistent.wave > myRank.wave ||
               GameData.myMaxHeroLv > myRank.plantLv ||
               IsProgressDirty();
    }

    private static bool IsProgressDirty()
    {
        return GetHeroLvProgress() > myRank.plantPrg;
    }

    /// <summary>
    /// Uploads when there is no myRank yet, or when force or an expired cooldown allows a check and
    /// IsDirty finds progress; each upload restarts the 60-second cooldown. force skips only the
    /// cooldown, not the dirty check.
    /// </summary>
    public static void TryUpdate(bool force = false)
    {
        Debug.Log("TryUpdate1");
        if (IsFunctionOpen())
        {
            if (myRank == null || force || _updateCD <= 0)
            {
                if (myRank == null || IsDirty())
                {
                    Debug.Log("TryUpdate2");
                    _updateCD = UpdateCD;
                    UpdateMyRank();
                }
            }
        }
    }

    public static bool IsUIRankDirty()
    {
        Debug.Log("UIRankDirty " + _UIRankDirty);
        return _UIRankDirty;
    }
    
    // 格式化玩家得分
    private static string GetMyRankScore()
    {
        // Level 3 wave 7 gives 307, max hero level 5 pads to 05, and progress 0.5 becomes 05000,
        // so the score string is "3070505000". Progress is clamped to 0 through 9 before scaling
        // by 10000, so it always fits five digits.
        int levelWave = Context.persistent.level * 100 + Context.persistent.wave;
        int heroLv = GameData.myMaxHeroLv;
        int heroPrg = (int) (Mathf.Clamp(GetHeroLvProgress(), 0, 9) * 10000);

        return $"{levelWave}{heroLv:00}{heroPrg:00000}";
    }

    /// <summary>
    /// Sums 2^(id-1) over occupied slots and divides by 2^maxLv; max level 5 with heroes 5 and 4
    /// gives (16 + 8) / 32 = 0.75.
    /// </summary>
    private static float GetHeroLvProgress()
    {
        var ids = Context.persistent.heroIDs.Where(n => n > 0);
        var maxLv = GameData.myMaxHeroLv;

        var ratio = Mathf.Pow(2, maxLv);
        var have =
            ids.Sum(v => Mathf.Pow(2, v - 1));

        Debug.Log($"prg:{maxLv} {have} {ratio}");

        return have / ratio;
    }
}
