// Stand-in for the game server's logic: one reply per client action, computed from the request and the
// in-memory players; field names as the client's GC* classes read them (every field sent, errorCode 0).
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
    public class GameState
    {
        // Payout tiers (conditionType "Progress": payable at progress 10000 with enough balance), relation payout tiers ("Relation"),
        // recruit tasks ("TaskRelation", taskType "Friend"). Amounts are in fen.
        private class Tier
        {
            public int Id;
            public string ConditionType;
            public string TaskType;
            public int ProgressCount;
            public int PlatformMoney;
            public int FriendCount;
            public int LegalMoney;
            public string Desc;
        }

        private static readonly Tier[] Tiers =
        {
            new Tier { Id = 1, ConditionType = "Progress", TaskType = "", ProgressCount = 4, PlatformMoney = 30, Desc = "0.3元提现" },
            new Tier { Id = 2, ConditionType = "Progress", TaskType = "", ProgressCount = 10, PlatformMoney = 100, Desc = "1元提现" },
            new Tier { Id = 3, ConditionType = "Progress", TaskType = "", ProgressCount = 20, PlatformMoney = 300, Desc = "3元提现" },
            new Tier { Id = 4, ConditionType = "Progress", TaskType = "", ProgressCount = 40, PlatformMoney = 1000, Desc = "10元提现" },
            new Tier { Id = 5, ConditionType = "Progress", TaskType = "", ProgressCount = 80, PlatformMoney = 3000, Desc = "30元提现" },
            new Tier { Id = 101, ConditionType = "Relation", TaskType = "", PlatformMoney = 100, Desc = "1元提现" },
            new Tier { Id = 102, ConditionType = "Relation", TaskType = "", PlatformMoney = 500, Desc = "5元提现" },
            new Tier { Id = 103, ConditionType = "Relation", TaskType = "", PlatformMoney = 1000, Desc = "10元提现" },
            new Tier { Id = 104, ConditionType = "Relation", TaskType = "", PlatformMoney = 2000, Desc = "20元提现" },
            new Tier { Id = 201, ConditionType = "TaskRelation", TaskType = "Friend", FriendCount = 1, LegalMoney = 100, Desc = "招募1位好友" },
            new Tier { Id = 202, ConditionType = "TaskRelation", TaskType = "Friend", FriendCount = 2, LegalMoney = 200, Desc = "招募2位好友" },
            new Tier { Id = 203, ConditionType = "TaskRelation", TaskType = "Friend", FriendCount = 5, LegalMoney = 500, Desc = "招募5位好友" },
            new Tier { Id = 204, ConditionType = "TaskRelation", TaskType = "Friend", FriendCount = 10, LegalMoney = 1000, Desc = "招募10位好友" },
        };

        private readonly Dictionary<string, PlayerState> players = new Dictionary<string, PlayerState>();
        private readonly Dictionary<string, string> playerIdByCode = new Dictionary<string, string>();
        private readonly Random random = new Random();
        private readonly string avatarBaseUrl;
        private int nextPlayerId = 100001;

        public GameState(string baseUrl)
        {
            // Avatar URLs do not exist (404), so the client keeps its default avatar
            avatarBaseUrl = baseUrl + "avatar/";
        }

        public JsonObject Answer(string action, JsonObject request)
        {
            switch (action)
            {
                // ball.htm: login chain, config, progress, WeChat payout, records
                case "juniorWeixinLogin": return WeixinLogin(request);
                case "LOGIN": return Login(Player(request));
                case "CONFIG": return Config(Player(request), Str(request, "type"), Str(request, "subType"));
                case "PAYMENT_PROGRESS": return PaymentProgress(Player(request));
                case "ADD_PAYMENT_PROGRESS": return AddPaymentProgress(Player(request), Str(request, "type"));
                case "juniorWeixinCash": return WeixinCash(Player(request), Int(request, "chargeId"));
                case "PAYMENT_RECORD": return PaymentRecord(Player(request));
                // redPack.htm
                case "redPackInfo": return RedPackInfo(Player(request));
                case "redPackRand": return RedPackRand(Player(request));
                case "redPackGain": return RedPackGain(Player(request));
                case "redPackDraw": return RedPackDraw(Player(request), Int(request, "amount"));
                case "redPackDrawRecord": return RedPackDrawRecord(Player(request));
                case "redPackReport": return Ok();
                // userRelate.htm, commonTool.htm, ShareCheckURL
                case "installComplete": return Ok();
                case "userRelateInfo": return UserRelateInfo(Player(request));
                case "getRelateLegalMoney": return RelateLegalMoney(Player(request));
                case "getRelateLegalMoneyDayRecord": return RelateLegalMoneyDayRecord(Player(request));
                case "getRelateLegalMoneyRecord": return RelateLegalMoneyRecord(Player(request));
                case "contribute": return Contribute(Player(request));
                case "TaskReward": return TaskReward(Player(request), Int(request, "taskId"));
                default: return new JsonObject { ["errorCode"] = 404 };
            }
        }

        #region ball.htm

        /// <summary>
        /// Same auth code, same player; an empty code fails to log in.
        /// </summary>
        private JsonObject WeixinLogin(JsonObject request)
        {
            string code = Str(request, "code");
            var reply = Ok();
            if (string.IsNullOrEmpty(code))
            {
                reply["success"] = false;
                reply["userInfoReqSuccess"] = false;
                reply["openid"] = "";
                reply["access_token"] = "";
                reply["avatar"] = "";
                reply["nickName"] = "";
                reply["playerId"] = "";
                return reply;
            }
            if (!playerIdByCode.TryGetValue(code, out string playerId))
            {
                playerId = (nextPlayerId++).ToString();
                playerIdByCode[code] = playerId;
            }
            PlayerState player = Player(playerId);
            player.OpenId = "o" + code;
            reply["success"] = true;
            reply["userInfoReqSuccess"] = true;
            reply["openid"] = player.OpenId;
            reply["access_token"] = "token" + code;
            reply["avatar"] = player.Avatar;
            reply["nickName"] = player.NickName;
            reply["playerId"] = player.PlayerId;
            return reply;
        }

        private JsonObject Login(PlayerState player)
        {
            long now = Now();
            var reply = Ok();
            reply["createTime"] = player.CreateTime;
            reply["serverTime"] = now;
            reply["taskList"] = new JsonArray();
            reply["intData"] = new JsonObject
            {
                ["redPackCoinSignDays"] = 0,
                ["cashSignDays"] = 0,
                ["redPackCoinSignStatus"] = 0,
                ["cashSignStatus"] = 0,
                ["loginDays"] = player.LoginDays,
                ["grade"] = player.PaymentList.Count,
                ["paperMoneyLevel"] = 0,
                ["paperMoneyFreeCount"] = 0,
                ["paperMoneyVideoCount"] = 0,
                ["videoCount"] = player.DailyVideoCount,
                ["clockInCount"] = 0,
                ["videoButtonCount"] = 0,
                ["clockInStatus"] = 0,
                ["dailyVideoCount"] = player.DailyVideoCount,
                ["dailyBarrierCount"] = player.DailyBarrierCount,
                ["relateParentStatus"] = 0
            };
            reply["intListData"] = new JsonObject
            {
                ["paymentList"] = IntArray(player.PaymentList),
                ["redPackCoinSignReward"] = new JsonArray()
            };
            reply["longData"] = new JsonObject
            {
                ["redPackCoin"] = player.RedPackTotal,
                ["paperMoney"] = 0,
                ["paperMoneyFree"] = 0
            };
            reply["stringData"] = new JsonObject { ["relationCode"] = player.RelationCode };
            reply["timeData"] = new JsonObject
            {
                ["loginLatest"] = now,
                ["redPackCoinSignTime"] = 0,
                ["cashSignTime"] = 0,
                ["paperMoneyFreeTime"] = 0
            };
            reply["intKeyValueListData"] = new JsonObject();
            reply["data"] = new JsonObject
            {
                ["clientData"] = new JsonObject
                {
                    ["lastRecFreeRedTime"] = 0,
                    ["videoRedCoinNum"] = 0,
                    ["freeRedCoinNum"] = 0
                }
            };
            return reply;
        }

        /// <summary>
        /// type "PaymentCondition" (default): Progress and Relation tiers; any other type: tiers of that conditionType,
        /// only that taskType when subType is not empty ("TaskRelation"/"Friend": recruit tasks).
        /// </summary>
        private JsonObject Config(PlayerState player, string type, string subType)
        {
            var config = new JsonArray();
            foreach (Tier tier in Tiers)
            {
                bool wanted = string.IsNullOrEmpty(type) || type == "PaymentCondition"
                        ? tier.ConditionType == "Progress" || tier.ConditionType == "Relation"
                        : tier.ConditionType == type && (string.IsNullOrEmpty(subType) || tier.TaskType == subType);
                if (!wanted)
                {
                    continue;
                }
                int incompleted;
                if (tier.ConditionType == "Progress")
                {
                    incompleted = ProgressOf(player, tier.Id) < 10000 ? 1 : 0;
                }
                else if (tier.ConditionType == "Relation")
                {
                    incompleted = player.RelationLegalMoney < tier.PlatformMoney ? 1 : 0;
                }
                else
                {
                    incompleted = player.IdentFriendCount() < tier.FriendCount ? 1 : 0;
                }
                config.Add(new JsonObject
                {
                    ["progressCount"] = tier.ProgressCount,
                    ["conditionType"] = tier.ConditionType,
                    ["incompleted"] = incompleted,
                    ["id"] = tier.Id,
                    ["platformMoney"] = tier.PlatformMoney,
                    ["taskType"] = tier.TaskType,
                    ["friendCount"] = tier.FriendCount,
                    ["legalMoney"] = tier.LegalMoney,
                    ["desc"] = tier.Desc
                });
            }
            var reply = Ok();
            reply["config"] = config;
            return reply;
        }

        /// <summary>
        /// One entry per Progress tier (paid-out ones too; the client filters them); isOn marks the tier now filling.
        /// </summary>
        private JsonObject PaymentProgress(PlayerState player)
        {
            Tier current = CurrentProgressTier(player);
            var list = new JsonArray();
            foreach (Tier tier in Tiers)
            {
                if (tier.ConditionType != "Progress")
                {
                    continue;
                }
                list.Add(new JsonObject
                {
                    ["isOn"] = tier == current,
                    ["paymentId"] = tier.Id,
                    ["progress"] = ProgressOf(player, tier.Id)
                });
            }
            var reply = Ok();
            reply["paymentProgress"] = list;
            return reply;
        }

        /// <summary>
        /// One video ("Video") or cleared level ("Barrier"): the first tier not full and not paid out gains 10000/progressCount.
        /// </summary>
        private JsonObject AddPaymentProgress(PlayerState player, string type)
        {
            if (type == "Barrier")
            {
                player.DailyBarrierCount++;
            }
            else
            {
                player.DailyVideoCount++;
            }
            Tier current = CurrentProgressTier(player);
            if (current != null)
            {
                int step = (10000 + current.ProgressCount - 1) / current.ProgressCount;
                player.Progress[current.Id] = Math.Min(10000, ProgressOf(player, current.Id) + step);
            }
            return PaymentProgress(player);
        }

        /// <summary>
        /// Progress tier: allowed only if full, the red-packet balance suffices and not yet paid, deducting the balance; Relation tier: allowed only if the relation red packet suffices and not yet paid, deducting it.
        /// Otherwise permit=false.
        /// </summary>
        private JsonObject WeixinCash(PlayerState player, int chargeId)
        {
            Tier tier = Array.Find(Tiers, t => t.Id == chargeId);
            bool permit = false;
            if (tier != null && tier.ConditionType == "Progress")
            {
                permit = ProgressOf(player, tier.Id) >= 10000 && player.RedPackTotal >= tier.PlatformMoney && !player.PaymentList.Contains(tier.Id);
                if (permit)
                {
                    player.RedPackTotal -= tier.PlatformMoney;
                    player.PaymentList.Add(tier.Id);
                    player.PaymentRecords.Add(new PlayerState.PaymentRecord { Time = NowText(), Desc = "微信提现" + (tier.PlatformMoney / 100f) + "元" });
                }
            }
            else if (tier != null && tier.ConditionType == "Relation")
            {
                permit = player.RelationLegalMoney >= tier.PlatformMoney && !player.RelationPaymentList.Contains(tier.Id);
                if (permit)
                {
                    player.RelationLegalMoney -= tier.PlatformMoney;
                    player.RelationPaymentList.Add(tier.Id);
                    player.RelationRecords.Add(new PlayerState.RelationRecord { Desc = "关联红包提现", Time = NowText(), Amount = tier.PlatformMoney });
                }
            }
            var reply = Ok();
            reply["permit"] = permit;
            reply["success"] = permit;
            reply["platformMoney"] = tier == null ? 0 : tier.PlatformMoney;
            return reply;
        }

        private JsonObject PaymentRecord(PlayerState player)
        {
            var list = new JsonArray();
            for (int i = player.PaymentRecords.Count - 1; i >= 0; i--)
            {
                list.Add(new JsonObject { ["time"] = player.PaymentRecords[i].Time, ["desc"] = player.PaymentRecords[i].Desc });
            }
            var reply = Ok();
            reply["redPackCoinRecord"] = list;
            return reply;
        }

        #endregion

        #region redPack.htm

        private JsonObject RedPackInfo(PlayerState player)
        {
            var reply = Ok();
            reply["redPackExist"] = player.RedPackExist;
            reply["redPackTotal"] = player.RedPackTotal;
            reply["id"] = player.PlayerId;
            return reply;
        }

        /// <summary>
        /// Random red packet: there is always one to claim.
        /// </summary>
        private JsonObject RedPackRand(PlayerState player)
        {
            player.RedPackExist = true;
            var reply = Ok();
            reply["redPackExist"] = true;
            return reply;
        }

        /// <summary>
        /// Claims the red packet: adds 10..99 fen to the balance; the next one needs another redPackRand.
        /// </summary>
        private JsonObject RedPackGain(PlayerState player)
        {
            int amount = random.Next(10, 100);
            player.RedPackTotal += amount;
            player.RedPackExist = false;
            var reply = Ok();
            reply["redPackExist"] = false;
            reply["amount"] = amount;
            reply["redPackTotal"] = player.RedPackTotal;
            return reply;
        }

        /// <summary>
        /// Alipay withdrawal (fen): succeeds only if 0 &lt; amount &lt;= balance; deducts the balance and records a pending review.
        /// </summary>
        private JsonObject RedPackDraw(PlayerState player, int amount)
        {
            bool success = amount > 0 && amount <= player.RedPackTotal;
            string orderId = "";
            if (success)
            {
                player.RedPackTotal -= amount;
                orderId = DateTime.Now.ToString("yyyyMMddHHmmss") + random.Next(1000, 10000);
                player.DrawRecords.Add(new PlayerState.DrawRecord { CreateTime = Now(), Amount = amount, OrderId = orderId, Completed = false });
            }
            var reply = Ok();
            reply["redPackTotal"] = player.RedPackTotal;
            reply["success"] = success;
            reply["orderId"] = orderId;
            return reply;
        }

        /// <summary>
        /// The latest Alipay withdrawal.
        /// </summary>
        private JsonObject RedPackDrawRecord(PlayerState player)
        {
            var reply = Ok();
            PlayerState.DrawRecord last = player.DrawRecords.Count == 0 ? null : player.DrawRecords[player.DrawRecords.Count - 1];
            reply["recordExist"] = last != null;
            reply["createTime"] = last == null ? 0 : last.CreateTime;
            reply["amount"] = last == null ? 0 : last.Amount;
            reply["orderId"] = last == null ? "" : last.OrderId;
            reply["completed"] = last != null && last.Completed;
            return reply;
        }

        #endregion

        #region userRelate.htm / commonTool.htm

        private JsonObject UserRelateInfo(PlayerState player)
        {
            var reply = Ok();
            reply["playerId"] = player.PlayerId;
            reply["parentPlayerId"] = player.Parent.PlayerId;
            reply["createTime"] = DateTimeOffset.FromUnixTimeMilliseconds(player.CreateTime).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            reply["relationLegalMoney"] = player.RelationLegalMoney;
            reply["intListData"] = RelationIntData(player);
            reply["identFriendCount"] = player.IdentFriendCount();
            reply["relateValidVideoCount"] = player.RelateValidVideoCount;
            var childInfos = new JsonArray();
            foreach (PlayerState.Friend child in player.Children)
            {
                JsonObject childJson = FriendJson(child);
                var grandChildInfos = new JsonArray();
                foreach (PlayerState.Friend grandChild in child.Children)
                {
                    grandChildInfos.Add(FriendJson(grandChild));
                }
                childJson["childInfos"] = grandChildInfos;
                childInfos.Add(childJson);
            }
            reply["inviteInfo"] = new JsonObject
            {
                ["refreshDataDailyTime"] = DateTime.Now.Date.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"),
                ["parentInfo"] = FriendJson(player.Parent),
                ["childInfos"] = childInfos
            };
            return reply;
        }

        /// <summary>
        /// Claim all: unclaimed contributions of disciples and their disciples go into the relation red packet.
        /// </summary>
        private JsonObject RelateLegalMoney(PlayerState player)
        {
            foreach (PlayerState.Friend child in player.Children)
            {
                player.RelationLegalMoney += child.UnreadMoney;
                child.UnreadMoney = 0;
                foreach (PlayerState.Friend grandChild in child.Children)
                {
                    player.RelationLegalMoney += grandChild.UnreadMoney;
                    grandChild.UnreadMoney = 0;
                }
            }
            return UserRelateInfo(player);
        }

        private JsonObject RelateLegalMoneyDayRecord(PlayerState player)
        {
            var record = new JsonArray();
            foreach (PlayerState.DayRecord day in player.DayRecords)
            {
                record.Add(new JsonObject { ["grandChild"] = day.GrandChild, ["time"] = day.Time, ["child"] = day.Child });
            }
            var reply = Ok();
            reply["playerId"] = player.PlayerId;
            reply["record"] = record;
            return reply;
        }

        private JsonObject RelateLegalMoneyRecord(PlayerState player)
        {
            var record = new JsonArray();
            for (int i = player.RelationRecords.Count - 1; i >= 0; i--)
            {
                PlayerState.RelationRecord each = player.RelationRecords[i];
                record.Add(new JsonObject { ["desc"] = each.Desc, ["time"] = each.Time, ["amount"] = each.Amount });
            }
            var reply = Ok();
            reply["playerId"] = player.PlayerId;
            reply["record"] = record;
            return reply;
        }

        /// <summary>
        /// One watched video: recorded (as a contribution to the master).
        /// </summary>
        private JsonObject Contribute(PlayerState player)
        {
            player.ContributeCount++;
            return Ok();
        }

        /// <summary>
        /// Recruit task reward: given only with enough verified friends and not yet claimed (else errorCode 1); added to the relation red packet.
        /// </summary>
        private JsonObject TaskReward(PlayerState player, int taskId)
        {
            Tier tier = Array.Find(Tiers, t => t.Id == taskId && t.ConditionType == "TaskRelation");
            if (tier == null || player.IdentFriendCount() < tier.FriendCount || player.FriendTaskList.Contains(taskId))
            {
                return new JsonObject { ["errorCode"] = 1 };
            }
            player.FriendTaskList.Add(taskId);
            player.RelationLegalMoney += tier.LegalMoney;
            var reply = Ok();
            reply["playerId"] = player.PlayerId;
            reply["value"] = tier.LegalMoney;
            reply["intListData"] = RelationIntData(player);
            return reply;
        }

        private static JsonObject RelationIntData(PlayerState player)
        {
            return new JsonObject
            {
                ["friendTaskList"] = IntArray(player.FriendTaskList),
                ["relationPaymentList"] = IntArray(player.RelationPaymentList)
            };
        }

        private static JsonObject FriendJson(PlayerState.Friend friend)
        {
            return new JsonObject
            {
                ["money"] = friend.Money,
                ["ident"] = friend.Ident,
                ["playerId"] = friend.PlayerId,
                ["todayMoney"] = friend.TodayMoney,
                ["unreadMoney"] = friend.UnreadMoney,
                ["weiXinName"] = friend.Name,
                ["weiXinAvatar"] = friend.Avatar,
                ["videoCount"] = friend.VideoCount
            };
        }

        #endregion

        #region 工具

        /// <summary>
        /// The request's playerId (id for redPack, userid for install reports); an unknown player is created on the spot.
        /// </summary>
        private PlayerState Player(JsonObject request)
        {
            string playerId = Str(request, "playerId") ?? Str(request, "id") ?? Str(request, "userid") ?? "";
            return Player(playerId);
        }

        private PlayerState Player(string playerId)
        {
            if (!players.TryGetValue(playerId, out PlayerState player))
            {
                player = new PlayerState(playerId, avatarBaseUrl, Now());
                players[playerId] = player;
            }
            return player;
        }

        /// <summary>
        /// The first Progress tier neither full nor paid out.
        /// </summary>
        private static Tier CurrentProgressTier(PlayerState player)
        {
            foreach (Tier tier in Tiers)
            {
                if (tier.ConditionType == "Progress" && !player.PaymentList.Contains(tier.Id) && ProgressOf(player, tier.Id) < 10000)
                {
                    return tier;
                }
            }
            return null;
        }

        private static int ProgressOf(PlayerState player, int tierId)
        {
            return player.Progress.TryGetValue(tierId, out int progress) ? progress : 0;
        }

        private static JsonObject Ok()
        {
            return new JsonObject { ["errorCode"] = 0 };
        }

        private static JsonArray IntArray(List<int> values)
        {
            var array = new JsonArray();
            foreach (int value in values)
            {
                array.Add(value);
            }
            return array;
        }

        private static string Str(JsonObject request, string name)
        {
            return request[name] is JsonValue value ? value.ToString() : null;
        }

        private static int Int(JsonObject request, string name)
        {
            return int.TryParse(Str(request, name), out int value) ? value : 0;
        }

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        private static string NowText()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        #endregion
    }
}
