// Stand-in of the game's server (https://game-server.example): an HttpMessageHandler that answers,
// in process, every path the game calls, computed from the request and one player's state in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class GameServerHandler : HttpMessageHandler
    {
        // Switches: refuse the login (HTTP 503), answer nothing at all (network error), check the token.
        public bool RefuseLogin, Unreachable, RequireToken = true;
        public Func<DateTime> Now = () => DateTime.UtcNow;

        // The player.
        public int Uid, Stage = 1, GoldIngot, FreeClaimsLeft = 3, HighestLevel = 1, RewardedLevel = 1,
            SpeedUpsLeft = 5, DrawsLeft = 30, DrawsDone, PhoneShards, MoneyCards;
        public string Token;
        public bool State;                      // the current stage has been started (its life spent)
        public DateTime LivesSince, SpeedUntil; // start of the running life countdown; end of the speed-up
        public int[] Slots = new int[12];       // servant level per slot, 0 = empty
        public double Energy = 500;
        public long LogoutTime;
        public bool OfflineDoubled;
        public HashSet<int> Industries = new HashSet<int>(), TasksClaimed = new HashSet<int>();
        public List<int> Withdrawals = new List<int>();  // tier indices withdrawn (each once)
        int lives = 10, logins;
        DateTime day, energyAt;

        /// <summary>Lives, at most 10; setting them starts the 1200 s countdown from now.</summary>
        public int Lives { get => lives; set { lives = value; LivesSince = Now(); } }
        public int NextLiveTime => lives >= 10 ? 0 : LifeSeconds - (int)(Now() - LivesSince).TotalSeconds;

        // The server's tables.
        public const int LifeSeconds = 1200, TopLevel = 11, FreeLives = 5;   // servant levels 1..11 as the game's Data/GuideJson
        static readonly double[] Prices = { 0, 100, 250, 600, 1500, 3600, 9000, 22000, 54000, 130000, 320000, 800000 };
        public static double Price(int level) => Prices[Math.Clamp(level, 0, TopLevel)];
        public static double Production(int level) => level < 1 || level > TopLevel ? 0 : 3 * Math.Pow(2, level - 1); // per 3 s
        public static int Unlock(int level) => level == 1 ? 1 : level + 4;   // highest level that opens the shop card
        public static int LevelReward(int level) => 50 * level;
        public static int IndustryUnlock(int id) => 2 * id;               // industries 1..5
        public static int IndustryProduction(int id) => 20 * id;          // per second once upgraded (as Data/IndustyJson)
        public static int TaskLevel(int id) => 2 * id;                     // tasks 1..3 (as Data/TaskJson)
        public static int TaskReward(int id) => 100 * id;
        public static readonly double[] TierCash = { 0.3, 1, 5, 20 };     // cost: 1000 red-packet coupons a yuan
        public static readonly (int type, int num, int weight, string desc)[] Prizes = {
            (101, 100, 30, "红包"), (102, 1, 10, "手机碎片"), (103, 1, 10, "再来一次"), (104, 1, 10, "金钱卡"),
            (105, 1, 15, "体力"), (106, 500, 5, "大红包"), (107, 1, 10, "再来一次"), (108, 2, 10, "体力") };

        readonly Dictionary<string, Func<JObject, object>> routes;

        public GameServerHandler()
        {
            routes = new Dictionary<string, Func<JObject, object>>
            {
                ["POST /new_phrase/wechat_user"] = Login,
                ["GET /new_phrase/game_idiom/user_profile"] = b => Ok(new { Uid, stage_num = Stage, gold_ingot = GoldIngot,
                    power_live = lives, time_end = NextLiveTime, state = State }),
                ["GET /new_phrase/live_power"] = b => Ok(new { next_live_time = NextLiveTime, lives,
                    whether_free = lives == 0 && FreeClaimsLeft > 0 }),
                ["POST /new_phrase/live_power"] = FreePower,
                ["GET /new_phrase/game_idiom/new_stage_rule"] = StartStage,
                ["POST /new_phrase/game_idiom"] = Pass,
                ["POST /new_phrase/game_idiom/currency_video"] = b => Gold((string)b["state"] == "video" ? 300 + 30 * Stage : 100 + 10 * Stage),
                ["POST /new_phrase/game_idiom/treasure_chest_video"] = b => Gold(50 + 10 * ((int?)b["stage_num"] ?? Stage)),
                ["GET /new_phrase/luck_draw"] = b => Ok(Prizes.Select(p => new { p.num, p.weight, p.desc, reward_type = p.type.ToString() })),
                ["GET /new_phrase/game_idiom"] = b => Ok(new { phone = PhoneShards, card = MoneyCards, luck_draw = DrawsLeft,
                    data_start = $"{Now():yyyy.MM}.01", data_end = $"{Now():yyyy.MM}.{DateTime.DaysInMonth(Now().Year, Now().Month)}" }),
                ["GET /new_phrase/luck_draw/user_luck_draw"] = Draw,
                ["GET /new_phrase/servant"] = b => Ok(new { list = Slots, servant_level = BuyLevel, servant_amount = Price(BuyLevel), servant_max_level = HighestLevel }),
                ["POST /new_phrase/servant"] = PostSlots,
                ["GET /new_phrase/small_game/love_energy_display"] = b => Ok(new { source = Num(Math.Floor(Energy)), per_second = Num(Rate()) }),
                ["GET /new_phrase/small_game/remaining_opportunity"] = b => Ok(SpeedUpsLeft),
                ["GET /new_phrase/small_game/accelerate_produce_source"] = SpeedUp,
                ["GET /new_phrase/servant_store_records"] = b => Ok(Enumerable.Range(1, TopLevel).Select(l => new { servant_level = l,
                    servant_price = Price(l), if_purchase = HighestLevel >= Unlock(l), unlock_level = Unlock(l) })),
                ["POST /new_phrase/servant_store_records"] = Buy,
                ["POST /new_phrase/small_game/human_trafficking"] = Sell,
                ["GET /new_phrase/servant/receive_servant_upgrade"] = LevelUpReward,
                ["GET /new_phrase/servant/servant_upgrade"] = b => Ok(new { if_free_upgrade = HighestLevel >= 3, spend = (int)Price(Math.Max(1, HighestLevel - 1)) }),
                ["POST /api/v1/wechat_user/change_info"] = b => { LogoutTime = (long)b["logout_time"]; OfflineDoubled = false; return new { logout_time = LogoutTime }; },
                ["GET /new_phrase/servant/gain_logout_source"] = b => new { source = OfflineEnergy(), if_double = OfflineEnergy() > 0 },
                ["GET /new_phrase/servant/gain_double_source"] = DoubleOffline,
                ["GET /new_phrase/servant_industry"] = b => Ok(IndustryList()),
                ["POST /new_phrase/servant_industry"] = UpgradeIndustry,
                ["GET /new_phrase/servant_task"] = b => Ok(TaskList()),
                ["POST /new_phrase/servant_task"] = ClaimTask,
                ["GET /new_phrase/withdrawal"] = b => Ok(TierCash.Select((c, i) => new { index = i, cash = c, cost = Cost(i),
                    state = Withdrawals.Contains(i) ? 2 : GoldIngot >= Cost(i) ? 1 : 0 })),
                ["POST /new_phrase/withdrawal"] = Withdraw,
            };
        }

        /// <summary>
        /// The task is already complete when returned and the cancellation token is ignored, unlike
        /// a real network call, so an awaiting caller goes on at once on its own thread.
        /// </summary>
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            => Task.FromResult(Send(request, cancellationToken));

        protected override HttpResponseMessage Send(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (Unreachable) throw new HttpRequestException("game-server.example cannot be reached");
            lock (this)
            {
                var key = request.Method.Method + " " + request.RequestUri.AbsolutePath;
                if (!routes.TryGetValue(key, out var handle)) return Reply(HttpStatusCode.NotFound, "no such path");
                if (RequireToken && key != "POST /new_phrase/wechat_user" && (Token == null || !request.Headers.TryGetValues("Authorization", out var auth) || auth.FirstOrDefault() != Token))
                    return Reply(HttpStatusCode.Unauthorized, "not logged in");
                var text = request.Content == null ? "" : new StreamReader(request.Content.ReadAsStream()).ReadToEnd();
                try
                {
                    var body = string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
                    Tick();
                    return Reply(HttpStatusCode.OK, null, handle(body));
                }
                catch (Refused e) { return Reply(e.Code, e.Message); }
                catch (Exception e) { return Reply(HttpStatusCode.BadRequest, e.Message); } // a body the path cannot read
            }
        }

        static HttpResponseMessage Reply(HttpStatusCode code, string error, object body = null) => new HttpResponseMessage(code)
        {
            Content = new StringContent(JsonConvert.SerializeObject(body ?? new { status = (int)code, message = error }), Encoding.UTF8, "application/json")
        };

        class Refused : Exception { public HttpStatusCode Code; public Refused(HttpStatusCode code, string why) : base(why) { Code = code; } }
        static Refused Fail(string why) => new Refused(HttpStatusCode.BadRequest, why);
        static object Ok(object data, string message = "ok") => new { status = 200, message, data };
        static string Num(double d) => Math.Round(d, 2).ToString(CultureInfo.InvariantCulture);

        /// <summary>Brings the clock-driven state up to now (each request does): the daily counts, lives back, energy made.</summary>
        public void Tick()
        {
            var now = Now();
            if (day != now.Date) { if (day != default) { FreeClaimsLeft = 3; DrawsLeft = 30; SpeedUpsLeft = 5; } day = now.Date; }
            for (; lives < 10 && (now - LivesSince).TotalSeconds >= LifeSeconds; LivesSince = LivesSince.AddSeconds(LifeSeconds)) lives++;
            if (lives >= 10) LivesSince = now;
            if (energyAt != default) // a speed-up halves the production interval, so its seconds count twice
                Energy += Rate() * ((now - energyAt).TotalSeconds + Math.Max(0, ((SpeedUntil < now ? SpeedUntil : now) - energyAt).TotalSeconds));
            energyAt = now;
        }

        /// <summary>Energy per second: each servant's production every 3 s, plus the upgraded industries.</summary>
        public double Rate() => Slots.Sum(l => Production(l)) / 3 + Industries.Sum(IndustryProduction);
        int BuyLevel => Math.Max(1, HighestLevel - 4);
        static int Cost(int tier) => (int)(TierCash[tier] * 1000);

        object Login(JObject b)
        {
            if (RefuseLogin) throw new Refused(HttpStatusCode.ServiceUnavailable, "login refused");
            Uid = (int)b["uid"];
            Token = $"token-{Uid}-{++logins}";
            return Ok(new { uid = Uid, stage_num = Stage, access_token = Token });
        }

        object FreePower(JObject b)
        {
            bool result = lives == 0 && FreeClaimsLeft > 0;
            if (result) { FreeClaimsLeft--; lives = FreeLives; }
            return Ok(new { next_live_time = NextLiveTime, lives, result });
        }

        object StartStage(JObject b)
        {
            if (!State)
            {
                if (lives <= 0) throw new Refused(HttpStatusCode.Forbidden, "no lives left");
                lives--;
                State = true;
            }
            return Ok(new { stage_num = Stage });
        }

        object Pass(JObject b)
        {
            bool passed = (string)b["state"] == "correct" && (int?)b["stage_num"] == Stage;
            if (passed) { Stage++; State = false; }
            return new { message = passed ? "success" : "error", status = 200,
                data = new { state = passed ? "gold_ingot_reward" : "error", power = lives } };
        }

        object Gold(int amount)
        {
            GoldIngot += amount;
            return new { data = amount, message = "ok", status = 200 };
        }

        object Draw(JObject b)
        {
            if (DrawsLeft <= 0) throw Fail("no draws left today");
            DrawsLeft--;
            var p = Prizes[DrawsDone++ % Prizes.Length];
            switch (p.type)
            {
                case 101: case 106: GoldIngot += p.num; break;
                case 102: PhoneShards = Math.Min(20, PhoneShards + p.num); break;
                case 104: MoneyCards = Math.Min(20, MoneyCards + p.num); break;
                case 105: case 108: lives = Math.Min(10, lives + p.num); break;
                default: DrawsLeft++; break; // 103/107: draw again
            }
            return Ok(new { surplus_quantity = DrawsLeft, type_id = p.type, reward = p.num });
        }

        object PostSlots(JObject b)
        {
            var list = b["location"]?.ToObject<int[]>();
            if (list == null || list.Length != 12 || list.Any(l => l < 0 || l > TopLevel)) throw Fail("12 slots of levels 0.." + TopLevel);
            Slots = list;
            HighestLevel = Math.Max(HighestLevel, list.Max());
            return Ok(new { new_level_reward = LevelReward(HighestLevel + 1) });
        }

        object SpeedUp(JObject b)
        {
            if (SpeedUpsLeft <= 0) throw Fail("no speed-ups left today");
            SpeedUpsLeft--;
            SpeedUntil = Now().AddSeconds(100);
            return Ok(SpeedUpsLeft);
        }

        object Buy(JObject b)
        {
            int level = (int?)b["level"] ?? 0, free = Array.IndexOf(Slots, 0);
            bool ok = level >= 1 && level <= TopLevel && HighestLevel >= Unlock(level) && Energy >= Price(level);
            if (ok && free >= 0) { Energy -= Price(level); Slots[free] = level; } // with no free slot nothing is bought or charged
            return Ok(new { servant_level = level, servant_price = Price(Math.Max(1, level)), success = ok });
        }

        object Sell(JObject b)
        {
            int pos = (int?)b["position"] ?? -1;
            if (pos < 0 || pos >= 12 || Slots[pos] == 0) throw Fail("no servant in that slot");
            double gain = Price(Slots[pos]);
            Energy += gain;
            Slots[pos] = 0;
            return Ok(gain);
        }

        object LevelUpReward(JObject b)
        {
            int reward = 0;
            for (; RewardedLevel < HighestLevel; RewardedLevel++) reward += LevelReward(RewardedLevel + 1);
            GoldIngot += reward;
            return Ok(new { reward });
        }

        /// <summary>What the servants made since the logout time the client posted (its Unix seconds), at most 8 hours.</summary>
        double OfflineEnergy() => LogoutTime <= 0 ? 0 : Math.Floor(Rate() * Math.Clamp(new DateTimeOffset(Now()).ToUnixTimeSeconds() - LogoutTime, 0, 8 * 3600));

        object DoubleOffline(JObject b)
        {
            double source = OfflineEnergy();
            if (OfflineDoubled || source <= 0) throw Fail("nothing to double");
            OfflineDoubled = true;
            Energy += source;
            return new { source, if_double = false };
        }

        IEnumerable<object> IndustryList() => Enumerable.Range(1, 5).Select(id => new { industry_id = id, production = IndustryProduction(id),
            recieve_status = Industries.Contains(id) ? 1 : HighestLevel >= IndustryUnlock(id) ? 0 : -1 });

        object UpgradeIndustry(JObject b)
        {
            int id = (int?)b["industry_id"] ?? 0;
            if (id < 1 || id > 5 || Industries.Contains(id) || HighestLevel < IndustryUnlock(id)) throw Fail("industry not open for upgrade");
            Industries.Add(id);
            return Ok(IndustryList());
        }

        IEnumerable<object> TaskList() => Enumerable.Range(1, 3).Select(id => new { task_id = id, servant_level = TaskLevel(id),
            recieve_status = TasksClaimed.Contains(id) ? 1 : HighestLevel >= TaskLevel(id) ? 0 : -1 });

        object ClaimTask(JObject b)
        {
            int id = (int?)b["task_id"] ?? 0;
            if (id < 1 || id > 3 || TasksClaimed.Contains(id) || HighestLevel < TaskLevel(id)) throw Fail("task not claimable");
            TasksClaimed.Add(id);
            GoldIngot += TaskReward(id);
            return Ok(new { reward = TaskReward(id) });
        }

        object Withdraw(JObject b)
        {
            int i = (int?)b["number"] ?? -1;
            if (i < 0 || i >= TierCash.Length || Withdrawals.Contains(i) || GoldIngot < Cost(i)) throw Fail("withdrawal not possible");
            GoldIngot -= Cost(i);
            Withdrawals.Add(i);
            return Ok(GoldIngot);
        }
    }
}
