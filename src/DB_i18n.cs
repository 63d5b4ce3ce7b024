/// <summary>
/// Holds a fixed table of interface texts in five locales and hands out rows of it by string key.
/// The static constructor fills one shared dictionary before the class is first used. Each key maps
/// to an object array holding the key itself, then the en_US, zh_CN, zh_TW, zh_HK and de_DE texts
/// in that order. getRow looks a key up in that dictionary and wraps the array it finds in a new
/// Item, whose named properties read one slot each by index and cast it to string. No locale is
/// chosen here, and tokens such as {0}, $1, $number and $level come back exactly as stored.
/// </summary>
public static class DB_i18n {
	/// <summary>
	/// This is the lookup table that getRow reads, keyed by the same text found at index 0 of each
	/// row. It is public and writable, so other code can add rows or swap the whole dictionary, and
	/// getRow uses whatever dictionary is here at the moment of the call. If data were set to null,
	/// getRow would throw NullReferenceException.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, object[]> data;
	/// <summary>
	/// 由关键Key来访问Item对象。
	/// </summary>
	public static DB_i18n.Item getRow(string key) {
		// Each call builds a new Item around the stored array. Two lookups of one key therefore
		// give different Item objects that share one array, and writing through Item.data changes
		// what every later lookup sees. A null key makes TryGetValue throw ArgumentNullException
		// rather than return null.
		object[] row;
		// The return value is ignored. A missing key leaves row as null, and the null check below
		// is what tells "not found" apart.
		data.TryGetValue(key, out row);
		if(row == null) {
			// An unknown key gives null, not an empty Item, so callers must test the result before
			// reading any property.
			return null;
		}else {
			// The Item gets the dictionary's own array reference, so no strings are copied when a
			// row is fetched.
			return new DB_i18n.Item(row);
		}
	}

	/// <summary>
	/// 该数据库的Item数据类，可以直接访问数据库字段。
	/// </summary>
	public class Item {
		/// <summary>
		/// This is the row array itself, not a copy, because the constructor only stores the
		/// reference it is given. Index 0 holds the key and indexes 1 to 5 hold the locale texts.
		/// Any array used here needs at least six slots, or the locale properties throw
		/// IndexOutOfRangeException.
		/// </summary>
		public object[] data;

		/// <summary>
		/// Any array is accepted, including null, and nothing is checked here. Problems appear only
		/// when a property is read: a null array throws NullReferenceException, and a slot holding
		/// a non-string object throws InvalidCastException.
		/// </summary>
		public Item(object[] data) {
			this.data = data;
		}

		/// <summary>
		/// Returns slot 0. Every row built below puts its dictionary key there, so an Item from
		/// getRow("win") gives "win" here.
		/// </summary>
		public string Key {
			get {
				return (string)this.data[0];
			}
		}

		/// <summary>
		/// Reads slot 1. The properties below follow the same pattern with slots 2 to 5. Each reads
		/// the array at the time of the call, so a change made to the array after the Item was
		/// created shows up on the next read.
		/// </summary>
		public string en_US {
			get {
				return (string)this.data[1];
			}
		}

		/// <summary>
		/// Reads slot 2. A few rows carry text only in this slot: for wx-health-title, en_US
		/// returns "" while zh_CN returns a non-empty string.
		/// </summary>
		public string zh_CN {
			get {
				return (string)this.data[2];
			}
		}

		/// <summary>
		/// Reads slot 3. In the rows below, slots 3 and 4 hold the same text, so zh_TW and zh_HK
		/// currently return equal strings for every key.
		/// </summary>
		public string zh_TW {
			get {
				return (string)this.data[3];
			}
		}

		public string zh_HK {
			get {
				return (string)this.data[4];
			}
		}

		/// <summary>
		/// Reads slot 5, the highest index any property reads. A slot past 5, if an array had one,
		/// could only be reached through Item.data.
		/// </summary>
		public string de_DE {
			get {
				return (string)this.data[5];
			}
		}
	}
	/// <summary>
	/// Runs once, before the first access to data or getRow. It fills a local dictionary and
	/// assigns it to data only at the end. Dictionary.Add throws ArgumentException on a repeated
	/// key. Inside a static constructor that failure becomes a TypeInitializationException on every
	/// later use of the class, so each key added here must be unique.
	/// </summary>
	static DB_i18n() {
		// Uses the default string comparer, so keys match only on exact, case-sensitive
		// characters: "NoCoins" is found but "nocoins" is not.
		System.Collections.Generic.Dictionary<string, object[]> dic = new System.Collections.Generic.Dictionary<string, object[]>();
		// Column position is the only link between a text and its language. Inserting or
		// reordering a column in any row would shift the Item properties onto the wrong texts. The
		// @ prefix on the last column makes a verbatim literal. None of those texts holds a
		// backslash or a double quote, so each gives the same string a plain literal would.
		dic.Add("tap-to-close", new object[]{"tap-to-close", "TAP TO CLOSE", "点击关闭", "點擊關閉", "點擊關閉", @"ZUM SCHLIESSEN ANTIPPEN"});
		dic.Add("btn-free", new object[]{"btn-free", "FREE !", "免费！", "免費！", "免費！", @"GRATIS!"});
		dic.Add("btn-claim", new object[]{"btn-claim", "CLAIM", "领取", "領取", "領取", @"NEHMEN"});
		dic.Add("btn-claimed", new object[]{"btn-claimed", "CLAIMED", "已领取", "已領取", "已領取", @"ERHAlTEN"});
		dic.Add("home-rank", new object[]{"home-rank", "RANK", "排行榜", "排行榜", "排行榜", @"Rang"});
		dic.Add("home-quests", new object[]{"home-quests", "QUESTS", "任务", "任務", "任務", @"QUESTS"});
		dic.Add("home-gems", new object[]{"home-gems", "GEMS", "宝石", "寶石", "寶石", @"DIAMANTEN"});
		dic.Add("home-member", new object[]{"home-member", "MEMBER", "会员", "會員", "會員", @"MITGLIED"});
		dic.Add("angry-title", new object[]{"angry-title", "ANGRY", "狂暴", "狂暴", "狂暴", @"WÜTEND"});
		dic.Add("angry-speedx2", new object[]{"angry-speedx2", "Attack Speed x2 In", "攻击速度 x2", "攻擊速度 x2", "攻擊速度 x2", @"Angriffsgeschwindigkeit x2 In"});
		dic.Add("angry-add-another30", new object[]{"angry-add-another30", "Add Another 30 Seconds!", "增加30秒持续时间！", "增加30秒持續時間！", "增加30秒持續時間！", @"Erhalte weiteren 30 Sekunden!"});
		dic.Add("lose", new object[]{"lose", "LOSE", "失败", "失敗", "失敗", @"VERLIEREN"});
		dic.Add("win", new object[]{"win", "WIN", "胜利", "勝利", "勝利", @"GEWINNEN"});
		// newItem-title further down stores the same five texts under its own key, so editing this
		// row leaves that one unchanged.
		dic.Add("buy-title", new object[]{"buy-title", "CONGRATULATIONS!", "恭喜获得！", "恭喜獲得！", "恭喜獲得！", @"GRATULIEREN"});
		dic.Add("buy-level", new object[]{"buy-level", "LEVEL", "等级", "等級", "等級", @"Lv."});
		dic.Add("love-this-game", new object[]{"love-this-game", "Love This Game?", "喜欢这个游戏吗？", "喜歡這個遊戲嗎？", "喜歡這個遊戲嗎？", @"Gefällt dir dieses Spiel?"});
		dic.Add("please-rate-us", new object[]{"please-rate-us", "Please rate us 5 stars to", "给个五星好评吧！", "給個五星好評吧！", "給個五星好評吧！", @"Bewerten Sie uns mit 5 Sternen"});
		// Some columns hold "". The properties return that empty string, not null, so a null test
		// on the result does not catch it.
		dic.Add("make-more-updates", new object[]{"make-more-updates", "make more updates~", "", "", "", @"weitere Updates machen ~"});
		dic.Add("write-comment-iOS", new object[]{"write-comment-iOS", "Thank you! How about give us a rating on App Store?", "非常感谢！要不要在App Store留下评论呢？", "非常感謝！要不要在App Store留下評論呢？", "非常感謝！要不要在App Store留下評論呢？", @"Vielen Dank! Wie wäre es mit einer Bewertung im App Store?"});
		dic.Add("write-comment-Andorid", new object[]{"write-comment-Andorid", "Thank you! How about give us a rating on Google Play?", "非常感谢！要不要在Google Play留下评论呢？", "非常感謝！要不要在Google Play留下評論呢？", "非常感謝！要不要在Google Play留下評論呢？", @"Vielen Dank! Wie wäre es mit einer Bewertung bei Google Play?"});
		dic.Add("give-feedback", new object[]{"give-feedback", "Thank you! Could you please give us some feedback?", "非常感谢！能请您指出我们的不足吗？", "非常感謝！能請您指出我們的不足嗎？", "非常感謝！能請您指出我們的不足嗎？", @"Vielen Dank! Könnten Sie uns bitte ein Feedback geben?"});
		dic.Add("tap-to-star", new object[]{"tap-to-star", "Tap to rate us", "点击以评分", "點擊以評分", "點擊以評分", @"Tippen Sie, um zu bewerten"});
		dic.Add("button-5rating", new object[]{"button-5rating", "5-star-rating", "五星好评", "五星好評", "五星好評", @"5-Sterne-Bewertung"});
		dic.Add("button-4rating", new object[]{"button-4rating", "4-star-rating", "四星好评", "四星好評", "四星好評", @"4-Sterne-Bewertung"});
		dic.Add("button-feedback", new object[]{"button-feedback", "Feedback", "问题反馈", "問題反饋", "問題反饋", @"Feedback"});
		dic.Add("btn-rate-now", new object[]{"btn-rate-now", "RATE NOW", "现在就去", "現在就去", "現在就去", @"JETZT BEWERTEN"});
		dic.Add("btn-nothanks", new object[]{"btn-nothanks", "No, thanks", "残忍拒绝", "殘忍拒絕", "殘忍拒絕", @"Nein Danke"});
		dic.Add("info-title", new object[]{"info-title", "INFORMATION", "个人信息", "個人信息", "個人信息", @"INFORMATION"});
		// The default name differs between columns, so the name a caller gets depends on which
		// locale property it reads.
		dic.Add("info-default-name", new object[]{"info-default-name", "Farmer_Jack", "农场主_123456", "Gardener_Jack", "Gardener_Jack", @"Gardener_Jack"});
		dic.Add("info-sound", new object[]{"info-sound", "Sound", "音效", "音效", "音效", @"Sound"});
		dic.Add("info-music", new object[]{"info-music", "Music", "音乐", "音樂", "音樂", @"Musik"});
		dic.Add("info-on", new object[]{"info-on", "ON", "开", "開", "開", @""});
		dic.Add("info-off", new object[]{"info-off", "OFF", "关", "關", "關", @""});
		// The {0} token appears only in the en_US and zh_CN texts. The zh_TW, zh_HK and de_DE
		// slots of this row and the next three invite rows hold one identical text with no token.
		dic.Add("invite-title", new object[]{"invite-title", "REFER {0} FRIENDS", "邀请{0}个好友", "不需要", "不需要", "不需要"});
		dic.Add("invite-only-new-player", new object[]{"invite-only-new-player", "Only new player", "只有新玩家的登陆", "不需要", "不需要", "不需要"});
		dic.Add("invite-login-could-you", new object[]{"invite-login-could-you", "login could you get it!", "才能使你获得奖励", "不需要", "不需要", "不需要"});
		dic.Add("invite-friends-invited", new object[]{"invite-friends-invited", "Friends Invited:", "已邀请的好友：", "不需要", "不需要", "不需要"});
		dic.Add("mission-title-daily-quests", new object[]{"mission-title-daily-quests", "DAILY QUESTS", "每日任务", "每日任務", "每日任務", @"TÄGL. QUESTS"});
		dic.Add("mission-title-achievements", new object[]{"mission-title-achievements", "ACHIEVEMENTS", "成就", "成就", "成就", @"ERFOLGE"});
		dic.Add("newItem-title", new object[]{"newItem-title", "CONGRATULATIONS!", "恭喜获得！", "恭喜獲得！", "恭喜獲得！", @"GRATULIEREN"});
		dic.Add("newVersion-title", new object[]{"newVersion-title", "UPDATE", "更新", "更新", "更新", @"UPDATE"});
		dic.Add("newVersion-some-updates", new object[]{"newVersion-some-updates", "There are some updates.", "游戏更新已准备好！", "遊戲更新已準備好！", "遊戲更新已準備好！", @"Es gibt einige Updates."});
		dic.Add("newVersion-btn-yes", new object[]{"newVersion-btn-yes", "Yes", "确定", "確定", "確定", @"OK"});
		dic.Add("offline-title", new object[]{"offline-title", "OFFLINE EARNINGS", "离线收益", "離線收益", "離線收益", @"OFFINE EINKOMMEN"});
		dic.Add("offline-you-earned", new object[]{"offline-you-earned", "You Earned", "已赚取收益", "已賺取收益", "已賺取收益", @"Dein Einkommen War"});
		dic.Add("offline-extra20", new object[]{"offline-extra20", "+ Extra 20% Offline Earnings", "额外获得20%离线收益", "額外獲得20%離線收益", "額外獲得20%離線收益", @"+20% Offline Einkommen"});
		dic.Add("offline-getx2", new object[]{"offline-getx2", "GET x 2", "收益x 2", "收益x 2", "收益x 2", @"Erh. x 2"});
		dic.Add("offline-getx3", new object[]{"offline-getx3", "GET x 3", "收益x 3", "收益x 3", "收益x 3", @"Erh. x 3"});
		dic.Add("purchase-title", new object[]{"purchase-title", "GEMS SHOP", "宝石商店", "寶石商店", "寶石商店", @"DIAMANTENLADEN"});
		dic.Add("rank-title", new object[]{"rank-title", "RANK", "排行榜", "排行榜", "排行榜", @"RANG"});
		// As with the invite rows, only en_US and zh_CN differ here; slots 3 to 5 share a single
		// text.
		dic.Add("rank-friends", new object[]{"rank-friends", "FRIENDS", "好友", "不需要", "不需要", "不需要"});
		dic.Add("rank-global", new object[]{"rank-global", "GLOBAL", "全球", "不需要", "不需要", "不需要"});
		dic.Add("rank-ntv-title", new object[]{"rank-ntv-title", "RANK", "排行榜", "排行榜", "排行榜", @"Rang"});
		dic.Add("remind-title", new object[]{"remind-title", "REMIND", "注意", "注意", "注意", @"ERINNERUNG"});
		// The five texts in this row differ in length and detail. Only the en_US text mentions
		// completing the purchase on a computer.
		dic.Add("remind-description", new object[]{"remind-description", "Sorry, the payment function is currently incompatible with your system. Please enter Merge plants vs. animals via Instant Games to complete purchase on a computer.", "对不起，您的系统不支持付费。", "對不起，您的系統不支持付費。", "對不起，您的系統不支持付費。", @"Entschuldigung, die Zahlungsfunktion ist derzeit nicht mit Ihrem System kompatibel."});
		dic.Add("remind-btn-ok", new object[]{"remind-btn-ok", "OK", "确定", "確定", "確定", @"OK"});
		dic.Add("rename-title", new object[]{"rename-title", "NICKNAME", "昵称", "暱稱", "暱稱", @"SPITZNAME"});
		dic.Add("rename-enter-a-new", new object[]{"rename-enter-a-new", "Enter A New Name:", "输入新的名字：", "輸入新的名字：", "輸入新的名字：", @"Geben Sie einen neuen Namen:"});
		dic.Add("PLACEHOLDER_LABEL", new object[]{"PLACEHOLDER_LABEL", "Enter text here...", "在这里输入...", "在這裡輸入...", "在這裡輸入...", @"Text hier eingeben..."});
		dic.Add("rename-btn-confirm", new object[]{"rename-btn-confirm", "CONFIRM", "确认", "確認", "確認", @"WEITER"});
		dic.Add("shop-title", new object[]{"shop-title", "SHOP", "商店", "商店", "商店", @"LADEN"});
		dic.Add("spin-title", new object[]{"spin-title", "LUCKY SPIN", "幸运转盘", "幸運轉盤", "幸運轉盤", @"GLÜCKSDREHEN"});
		// {0} is a placeholder that Context.GetText replaces with its first argument. Every
		// translation of this row and of invite-title keeps exactly one {0}. A {1} added to one
		// language without a second argument would be shown as written.
		dic.Add("spin-ad-cd", new object[]{"spin-ad-cd", "Next free spin in {0}", "距离下次免费还有 {0}", "距離下次免費還有 {0}", "距離下次免費還有 {0}", @"Nächster Freispiel in {0}"});
		// These texts embed markup such as <outline color=black width=1> and <br/>. Nothing in
		// this class parses or strips it, so the tags reach the caller as part of the string.
		dic.Add("subscribe-description-remove-ad", new object[]{"subscribe-description-remove-ad", "<outline color=black width=1>Remove ADs<br/>In Shop !</outline>", "<outline color=black width=1>移除插屏广告</outline>", "<outline color=black width=1>移除插屏廣告</outline>", "<outline color=black width=1>移除插屏廣告</outline>", @"<outline color=black width=1>Entferne Werbung <br/>im Laden !</outline>"});
		dic.Add("subscribe-description-add-loot", new object[]{"subscribe-description-add-loot", "<outline color=black width=1>+30% animals<br/>Loot</outline>", "<outline color=black width=1>+30%动物掉落</outline>", "<outline color=black width=1>+30%動物掉落</outline>", "<outline color=black width=1>+30%動物掉落</outline>", @"<outline color=black width=1>+ 30% Zombies Loot</outline>"});
		dic.Add("subscribe-description-offline-earning", new object[]{"subscribe-description-offline-earning", "<outline color=black width=1>+20% Offline<br/>Earnings</outline>", "<outline color=black width=1>+20%离线收益</outline>", "<outline color=black width=1>+20%離線收益</outline>", "<outline color=black width=1>+20%離線收益</outline>", @"<outline color=black width=1>+20% Offline <br/>Einkommen</outline>"});
		dic.Add("subscribe-lbl-get", new object[]{"subscribe-lbl-get", "Get", "每天获得", "每天獲得", "每天獲得", @"Erhalten"});
		dic.Add("subscribe-lbl-x10everyday", new object[]{"subscribe-lbl-x10everyday", "x10 Everyday !", "x10", "x10", "x10", @"10 Jeden Tag!"});
		dic.Add("subscribe-start-for-free", new object[]{"subscribe-start-for-free", "Start For Free", "免费使用", "免費使用", "免費使用", @"Gratis Start"});
		// Prices and currency symbols are fixed text in each column ($3.99, ¥30, €3.5), not
		// computed. The same amounts are repeated inside the two subscribe-protocol rows below, so
		// a price given through these rows must be changed in each of those places.
		dic.Add("subscribe-3days-free", new object[]{"subscribe-3days-free", "3 days free trial, then $3.99 per week", "3天试用期免费，之后每周¥30", "3天試用期免費，之後每週¥30", "3天試用期免費，之後每週¥30", @"3 Tag kostenlose Testversion, dann €3.5 pro woche"});
		dic.Add("subscribe-owned", new object[]{"subscribe-owned", "OWNED", "已获得", "已獲得", "已獲得", @"OWNED"});
		dic.Add("subscribe-protocol-ios", new object[]{"subscribe-protocol-ios", "Gold Membership offers a weekly subscription, you will have a 3-days FREE trial period, after this period you will be charged $3.99. After buying this subscription, you will unlock following features:130% animals loot; 120% offline earnings; remove pop-up ads; get 10 gems everyday.\u00A0<br/>Subscription Notice : <br/>- Payment will be charged to iTunes at confirmation of purchase.\u00A0<br/>- Subscription automatically renews unless auto-renew is turned off at least 24-hours before the end of the current period.\u00A0<br/>- Account will be charged for renewal within 24-hours prior to the end of the current period, and identify the cost of renewal.\u00A0<br/>- Subscriptions may be managed by the user and auto-renewal may be turned off by going to the user@_@s Account Settings after purchase.<br/>- Any unused portion of a free trial period, if offered, will be forfeited when the user purchases a subscription to that publication, where applicable.", "黄金会员周订阅可免费试用3天，此后每周¥30.00。 在订阅之后，您会解锁以下权益：130%的动物掉落奖励；120%的离线收益；移除插屏广告；每天获得10个宝石。 <br/>订阅须知：<br/>  - 确认购买后，费用将从iTunes账户扣除。 <br/>  - 订阅会自动续费，除非在当前订阅期结束的至少24小时前关闭自动续费。 <br/>  - 在当前订阅期结束前的24小时内，账户会被自动扣款。 <br/>  - 购买后用户可在账户设置中管理订阅，并关闭自动续期。", "黃金會員周訂閱可免費試用3天，此後每週¥30.00。在訂閱之後，您會解鎖以下權益：130%的動物掉落獎勵；120%的離線收益；移除插屏廣告；每天獲得10個寶石。 <br/>訂閱須知：<br/> - 確認購買後，費用將從iTunes賬戶扣除。 <br/> - 訂閱會自動續費，除非在當前訂閱期結束的至少24小時前關閉自動續費。 <br/> - 在當前訂閱期結束前的24小時內，賬戶會被自動扣款。 <br/> - 購買後用戶可在賬戶設置中管理訂閱，並關閉自動續期。", "黃金會員周訂閱可免費試用3天，此後每週¥30.00。在訂閱之後，您會解鎖以下權益：130%的動物掉落獎勵；120%的離線收益；移除插屏廣告；每天獲得10個寶石。 <br/>訂閱須知：<br/> - 確認購買後，費用將從iTunes賬戶扣除。 <br/> - 訂閱會自動續費，除非在當前訂閱期結束的至少24小時前關閉自動續費。 <br/> - 在當前訂閱期結束前的24小時內，賬戶會被自動扣款。 <br/> - 購買後用戶可在賬戶設置中管理訂閱，並關閉自動續期。", "Gold Membership offers a weekly subscription, you will have a 3-days FREE trial period, after this period you will be charged $3.99. After buying this subscription, you will unlock following features:130% zombies loot; 120% offline earnings; remove pop-up ads; get 10 gems everyday.\u00A0<br/>Subscription Notice : <br/>- Payment will be charged to iTunes at confirmation of purchase.\u00A0<br/>- Subscription automatically renews unless auto-renew is turned off at least 24-hours before the end of the current period.\u00A0<br/>- Account will be charged for renewal within 24-hours prior to the end of the current period, and identify the cost of renewal.\u00A0<br/>- Subscriptions may be managed by the user and auto-renewal may be turned off by going to the user@_@s Account Settings after purchase.<br/>- Any unused portion of a free trial period, if offered, will be forfeited when the user purchases a subscription to that publication, where applicable."});
		dic.Add("subscribe-protocol", new object[]{"subscribe-protocol", "Gold Membership offers a weekly subscription, you will have a 3-days FREE trial period, after this period you will be charged $3.99. After buying this subscription, you will unlock following features:130% animals loot; 120% offline earnings; remove pop-up ads; get 10 gems everyday.\u00A0<br/>Subscription Notice : <br/>- Payment will be charged to Google Play at confirmation of purchase.\u00A0<br/>- Subscription automatically renews unless auto-renew is turned off at least 24-hours before the end of the current period.\u00A0<br/>- Account will be charged for renewal within 24-hours prior to the end of the current period, and identify the cost of renewal.\u00A0<br/>- Subscriptions may be managed by the user and auto-renewal may be turned off by going to the user@_@s Account Settings after purchase.<br/>- Any unused portion of a free trial period, if offered, will be forfeited when the user purchases a subscription to that publication, where applicable.", "黄金会员周订阅可免费试用3天，此后每周¥30.00。 在订阅之后，您会解锁以下权益：130%的动物掉落奖励；120%的离线收益；移除插屏广告；每天获得10个宝石。 <br/>订阅须知：<br/>  - 确认购买后，费用将从Google Play账户扣除。 <br/>  - 订阅会自动续费，除非在当前订阅期结束的至少24小时前关闭自动续费。 <br/>  - 在当前订阅期结束前的24小时内，账户会被自动扣款。 <br/>  - 购买后用户可在账户设置中管理订阅，并关闭自动续期。", "黃金會員周訂閱可免費試用3天，此後每週¥30.00。在訂閱之後，您會解鎖以下權益：130%的動物掉落獎勵；120%的離線收益；移除插屏廣告；每天獲得10個寶石。 <br/>訂閱須知：<br/> - 確認購買後，費用將從Google Play賬戶扣除。 <br/> - 訂閱會自動續費，除非在當前訂閱期結束的至少24小時前關閉自動續費。 <br/> - 在當前訂閱期結束前的24小時內，賬戶會被自動扣款。 <br/> - 購買後用戶可在賬戶設置中管理訂閱，並關閉自動續期。", "黃金會員周訂閱可免費試用3天，此後每週¥30.00。在訂閱之後，您會解鎖以下權益：130%的動物掉落獎勵；120%的離線收益；移除插屏廣告；每天獲得10個寶石。 <br/>訂閱須知：<br/> - 確認購買後，費用將從Google Play賬戶扣除。 <br/> - 訂閱會自動續費，除非在當前訂閱期結束的至少24小時前關閉自動續費。 <br/> - 在當前訂閱期結束前的24小時內，賬戶會被自動扣款。 <br/> - 購買後用戶可在賬戶設置中管理訂閱，並關閉自動續期。", "Gold Membership offers a weekly subscription, you will have a 3-days FREE trial period, after this period you will be charged $3.99. After buying this subscription, you will unlock following features:130% zombies loot; 120% offline earnings; remove pop-up ads; get 10 gems everyday.\u00A0<br/>Subscription Notice : <br/>- Payment will be charged to Google Play at confirmation of purchase.\u00A0<br/>- Subscription automatically renews unless auto-renew is turned off at least 24-hours before the end of the current period.\u00A0<br/>- Account will be charged for renewal within 24-hours prior to the end of the current period, and identify the cost of renewal.\u00A0<br/>- Subscriptions may be managed by the user and auto-renewal may be turned off by going to the user@_@s Account Settings after purchase.<br/>- Any unused portion of a free trial period, if offered, will be forfeited when the user purchases a subscription to that publication, where applicable."});
		dic.Add("subscribe-terms-of-use", new object[]{"subscribe-terms-of-use", "Term of use", "服务协议", "服務協議", "服務協議", @"Term of use"});
		dic.Add("subscribe-privacy-policy", new object[]{"subscribe-privacy-policy", "Privacy Policy", "隐私政策", "隱私政策", "隱私政策", @"Privacy Policy"});
		dic.Add("subscribeInvalid-description", new object[]{"subscribeInvalid-description", "<outline color=black width=2>GOLD MEMBERSHIP <br/>HAS BEEN EXPIRED</outline>", "<outline color=black width=2>黄金会员已经失效</outline>", "<outline color=black width=2>黃金會員已經失效</outline>", "<outline color=black width=2>黃金會員已經失效</outline>", @"<outline color=black width=2>GOLD-MITGLIEDSCHAFT <br/>IST ABGELAUFEN</outline>"});
		dic.Add("subscribeInvalid-reactivate", new object[]{"subscribeInvalid-reactivate", "Reactivate!", "重新激活", "重新激活", "重新激活", @"Reaktivieren!"});
		dic.Add("subscribeValid-description", new object[]{"subscribeValid-description", "<outline color=black width=2>YOU@_@VE BEEN <br/>GOLD MEMBERSHIP!</outline>", "<outline color=black width=2>你成为了黄金会员！</outline>", "<outline color=black width=2>你成為了黃金會員！</outline>", "<outline color=black width=2>你成為了黃金會員！</outline>", "<outline color=black width=2>SIE SIND GOLD-MITGLIEDSCHAFT <br/>GEWORDEN!</outline>"});
		dic.Add("uavBonus-title", new object[]{"uavBonus-title", "UAV BONUS", "无人机快递", "無人機禮物", "無人機禮物", @"UAV BONUS"});
		// From here on several keys use mixed case, such as NoCoins and IAPConnectionFailed. They
		// must be looked up with that exact casing.
		dic.Add("NoCoins", new object[]{"NoCoins", "Coins are not enough", "金币不足", "金幣不足", "金幣不足", @"Nicht genug Münzen"});
		dic.Add("NoGems", new object[]{"NoGems", "Gems are not enough", "宝石不足", "寶石不足", "寶石不足", @"Nicht genug Edelsteine"});
		dic.Add("ADNotReady", new object[]{"ADNotReady", "AD is not ready", "广告未加载完毕，请稍后重试", "廣告未加載完畢", "廣告未加載完畢", @"AD ist nicht bereit"});
		// The key and the text need not describe the same thing: lookups depend only on the key
		// string, never on the texts.
		dic.Add("NoSpaceForPlant", new object[]{"NoSpaceForPlant", "No more space", "位置不够啦！", "位置不夠啦！", "位置不夠啦！", @"Keine Parkflächen"});
		dic.Add("TrashTip", new object[]{"TrashTip", "Drag here to sell", "拖动到这里以卖出", "拖動到這里以賣出", "拖動到這里以賣出", @"Hierher ziehen, um zu verkaufen"});
		dic.Add("RankLocked", new object[]{"RankLocked", "Unlock leaderboard until plant lv.7", "获得一株7级植物以解锁排行榜功能", "獲得一株7級花以解鎖排行榜功能", "獲得一株7級花以解鎖排行榜功能", @"Schalte die Bestenliste frei, bis die Blume Stufe 7 erreicht ist"});
		dic.Add("InvalidName", new object[]{"InvalidName", "This name is invalid, try another one", "无效名称，请重新输入", "無效的遊戲名，請重新輸入", "無效的遊戲名，請重新輸入", @"Dieser Name ist ungültig, versuchen Sie es mit einem anderen"});
		// $1 is part of the stored text in every column of the three skillDescs rows. getRow and
		// Item return it unchanged, so the crit row's en_US value is always "Double damage with
		// $1% chance", and any percentage is filled in outside this class.
		dic.Add("skillDescs-slowdown", new object[]{"skillDescs-slowdown", "Slow down the enemy for 1 second with $1% chance", "$1%的几率减速目标1秒", "$1%的機率減速目標1秒", "$1%的機率減速目標1秒", @"den Gegner 1 Sekunde lang mit einer Chance von $1% verlangsamen"});
		dic.Add("skillDescs-crit", new object[]{"skillDescs-crit", "Double damage with $1% chance", "$1%的几率对目标造成双倍伤害", "$1%的機率對目標造成雙倍傷害", "$1%的機率對目標造成雙倍傷害", @"Doppelter Schaden mit $1% Chance"});
		dic.Add("skillDescs-freeze", new object[]{"skillDescs-freeze", "Freeze the enemy for 1 second with $1% chance", "$1%的几率冻结目标1秒", "$1%的機率凍結目標1秒", "$1%的機率凍結目標1秒", @"den Gegner 1 Sekunde lang mit einer Chance von $1% einfrieren"});
		dic.Add("shopItem-skill", new object[]{"shopItem-skill", "SKILL:", "技能：", "技能：", "技能：", @"Fähigkeit:"});
		dic.Add("rankItem-stage", new object[]{"rankItem-stage", "STAGE", "关卡", "關卡", "關卡", @"STUFE"});
		dic.Add("newPlant-title", new object[]{"newPlant-title", "UNLOCKED!", "新植物！", "新植物！", "新植物！", @"ENTSPERRT!"});
		dic.Add("newPlant-next", new object[]{"newPlant-next", "Next", "下一级", "下一級", "下一級", @"Weiter"});
		dic.Add("mission-login-game", new object[]{"mission-login-game", "Login Game", "登录游戏", "登錄遊戲", "登錄遊戲", @"Login Spiel"});
		dic.Add("mission-merge20-flowers", new object[]{"mission-merge20-flowers", "Merge 20 plants", "合成20株植物", "合成20株植物", "合成20株植物", @"20-mal verschmelzen"});
		dic.Add("mission-win10-times", new object[]{"mission-win10-times", "Win 10 Times", "成功抵御10次动物", "成功抵禦10次動物", "成功抵禦10次動物", @"Gewinnen Sie 10 Mal"});
		dic.Add("mission-watch3-videos", new object[]{"mission-watch3-videos", "Watch 3 Videos", "累计观看3次广告", "累計觀看3次廣告", "累計觀看3次廣告", @"3 Werbungen ansehen"});
		// This row uses two named tokens instead of $1. Each of the five text columns contains
		// both, with $number before $level, for example "Besitze $number Lv$level Blumen" in
		// de_DE.
		dic.Add("achieveItem-description", new object[]{"achieveItem-description", "Get $number Lv.$level plants", "获得$number棵$level级的植物", "獲得$number棵$level級的花", "獲得$number棵$level級的花", @"Besitze $number Lv$level Blumen"});
		dic.Add("home-icon-angry", new object[]{"home-icon-angry", "ANGRY", "狂暴", "狂暴", "狂暴", @"WÜTEND"});
		dic.Add("home-icon-shop", new object[]{"home-icon-shop", "SHOP", "商店", "商店", "商店", @"LADEN"});
		dic.Add("subscribe-logo", new object[]{"subscribe-logo", "GOLD MEMBERSHIP", "黄金会员", "黃金會員", "黃金會員", @"GOLD-MITGLIEDSCHAFT"});
		dic.Add("success", new object[]{"success", "SUCCESS", "成功", "成功", "成功", @"ERFOLG"});
		dic.Add("defeated", new object[]{"defeated", "DEFEATED", "失败了", "失敗了", "失敗了", @"BESIEGT"});
		dic.Add("flag-free", new object[]{"flag-free", "FREE !", "免费！", "免費！", "免費！", @"GRATIS!"});
		dic.Add("flag-new", new object[]{"flag-new", "NEW !", "新！", "新！", "新！", @"Neu!"});
		// Only en_US and zh_CN have text in this row. The other three properties return "".
		dic.Add("flag-cheap", new object[]{"flag-cheap", "CHEAP!", "超值！", "", "", ""});
		dic.Add("preparing-zombies", new object[]{"preparing-zombies", "Preparing animals", "正在准备动物", "正在準備動物", "正在準備動物", @"Zombies vorbereiten"});
		dic.Add("crit", new object[]{"crit", "CRIT", "暴击", "暴擊", "暴擊", @"CRIT"});
		dic.Add("IAPConnectionFailed", new object[]{"IAPConnectionFailed", "Network Is Not Well, Please Try Later", "网络连接失败，请稍后再试", "網絡連接失敗，請稍後再試", "網絡連接失敗，請稍後再試", @"Netzwerk ist nicht gut, versuchen Sie es später erneut"});
		dic.Add("guide-1", new object[]{"guide-1", "Click to buy a plant", "点击这里买一株植物", "點擊這裡買一朵花", "點擊這裡買一朵花", @"Klicken Sie, um eine Blume zu kaufen"});
		dic.Add("guide-2", new object[]{"guide-2", "Click one more time", "再点一次", "再點一次", "再點一次", @"Klicken Sie noch einmal"});
		dic.Add("guide-3", new object[]{"guide-3", "Drag to merge a new plant", "拖动到这里合成新的植物", "拖動到這里合成一朵新花", "拖動到這里合成一朵新花", @"Ziehen, um eine neue Blume zu verschmelzen"});
		dic.Add("guide-4", new object[]{"guide-4", "Tap to claim coins", "获取你的奖励", "獲取你的獎勵", "獲取你的獎勵", @"Tippen Sie, um Münzen zu beanspruchen"});
		dic.Add("guide-5", new object[]{"guide-5", "Move plant to defend animals", "移动植物来抵御动物", "移動花朵來抵禦動物", "移動花朵來抵禦動物", @"Blume bewegen, um Zombies zu verteidigen"});
		dic.Add("guide-6", new object[]{"guide-6", "Plant more plants and ...", "种更多的植物并...", "種更多的花朵並...", "種更多的花朵並...", @"Pflanzen Sie mehr Blumen und …"});
		dic.Add("guide-7", new object[]{"guide-7", "Keep animals away!", "抵御动物来袭！", "抵禦動物來襲！", "抵禦動物來襲！", @"Halten Sie Zombies weg!"});
		// As with flag-cheap, zh_TW, zh_HK and de_DE return "" for this key.
		dic.Add("guide-8", new object[]{"guide-8", "Wow, new package arrives!", "哇哦，无人机快递到了！", "", "", ""});
		dic.Add("guideOver", new object[]{"guideOver", "Earn more coins to unlock new plants", "赚更多的钱来获得解锁新的植物", "赚更多的钱来获得解锁新的花朵", "赚更多的钱来获得解锁新的花朵", @"Verdienen Sie mehr Münzen, um neue Blumen freizuschalten"});
		dic.Add("restore", new object[]{"restore", "RESTORE PURCHASE", "恢复购买", "恢復購買", "恢復購買", @"KAUF WIEDERHERSTELLEN"});
		// The $1 token appears once in each of the five columns of this row. In de_DE the row
		// stores the same English sentence as en_US.
		dic.Add("ios-alarm-1h", new object[]{"ios-alarm-1h", "$1 coins are waiting for you, please come back soon!", "$1！好多的金币！快快来领取吧。", "$1！好多的金幣！快快來領取吧。", "$1！好多的金幣！快快來領取吧。", @"$1 coins are waiting for you, please come back soon!"});
		dic.Add("ios-alarm-1h-2", new object[]{"ios-alarm-1h-2", "Come and enjoy your manor!", "农场种菜，牧场养猪，回农村感受不一样的田园生活吧。", "", "", ""});
		// \' in a regular literal is simply an apostrophe, so the stored en_US text contains don't
		// with one plain quote character.
		dic.Add("ios-alarm-23h", new object[]{"ios-alarm-23h", "The plants on the farm are waiting for you, don\'t let them wait too long.", "农场里的植物们在等你回来，别让它们等太久哦。", "", "", ""});
		dic.Add("ios-alarm-24h", new object[]{"ios-alarm-24h", "Hi, Farmer! You have got 3 free spins, many gifts are waiting for you, please come back soon!", "主人，你有3次免费转盘的机会还没使用哦，别浪费掉啦。", "主人，你有3次免費轉盤的機會還沒使用哦，別浪費掉啦。", "主人，你有3次免費轉盤的機會還沒使用哦，別浪費掉啦。", @"Hi, Gardener! You have got 3 free spins, many gifts are waiting for you, please come back soon!"});
		dic.Add("ios-alarm-25h", new object[]{"ios-alarm-25h", "Plants are fighting, come and help them", "植物们正打得不可开交，快来帮帮它们", "", "", ""});
		dic.Add("ios-alarm-47h", new object[]{"ios-alarm-47h", "A lot of animals are coming, come and defend for your harvest.", "一大波动物正在袭来，快来抢救你的收成吧！", "", "", ""});
		// zh_TW and zh_HK carry a sentence of their own here, not a copy of zh_CN. So the
		// Traditional columns can say something different from the Simplified one.
		dic.Add("ios-alarm-48h", new object[]{"ios-alarm-48h", "SOS! Come and destroy these invading animals.", "救命啊！庄稼要被动物吃光啦！", "救命啊！別讓這些動物摧毀我們的植物們！", "救命啊！別讓這些動物摧毀我們的植物們！", @"SOS! Come and destroy these invading zombies."});
		dic.Add("ios-alarm-72h", new object[]{"ios-alarm-72h", "OMG! Your defense is about to be destroyed by animals.", "我们的农场已经很久没人打理啦，快来抵御动物吧！", "我的媽呀~我們的花園已經岌岌可危啦，快來抵禦動物吧！", "我的媽呀~我們的花園已經岌岌可危啦，快來抵禦動物吧！", @"OMG! Your defense is about to be destroyed by zombies."});
		// Both wx-health rows hold text only in zh_CN, so every other locale property returns ""
		// for these keys.
		dic.Add("wx-health-title", new object[]{"wx-health-title", "", "健康游戏公告", "", "", ""});
		// \\n in this regular literal stores two characters, a backslash followed by n, not a line
		// break. This class never converts it.
		dic.Add("wx-health-content", new object[]{"wx-health-content", "", "抵制不良游戏，拒绝盗版游戏。注意自我保护，谨防受骗上当。\\n适度游戏益脑，沉迷游戏伤身。合理安排时间，享受健康生活。", "", "", ""});
		// The dictionary is published in one assignment after every Add has succeeded, so data
		// never refers to a half-filled table. Because data and dic are then the same object, an
		// Add placed after this line would still reach the table.
		data=dic;
	}
}
