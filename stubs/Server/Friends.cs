// The stand-in game server, friends and gifts: friendships, gifts waiting for a player, their collection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace StandInServer
{
    /// <summary>A gift waiting for a player (GetMyGifts), until ApplyMyGift credits it.</summary>
    public class Gift
    {
        public long Id, FromId, Amount;
        public int GiftId;
    }

    public partial class GameServer
    {
        const long GiftAmount = 500;
        long nextGiftId;

        /// <summary>The gifts waiting for the user with this id.</summary>
        public List<Gift> GiftsOf(long userId)
        {
            lock (sync) return users.Find(x => x.Id == userId)?.Gifts.ToList() ?? new List<Gift>();
        }

        /// <summary>The ids of the user's friends: his friendships, and the players whose Facebook ids are his Facebook friends.</summary>
        public List<long> FriendsOf(long userId)
        {
            lock (sync)
            {
                User u = users.Find(x => x.Id == userId);
                return u == null ? new List<long>() : Friends(u).Select(x => x.Id).ToList();
            }
        }

        List<User> Friends(User u)
        {
            // The graph's /me/friends lists every other Facebook user the stand-in knows.
            return users.Where(x => x != u && (u.Friends.Contains(x.Id) || (u.FacebookId != "" && x.FacebookId != ""))).ToList();
        }

        Gift GiveGift(User from, User to, long amount, int giftId)
        {
            Gift g = new Gift { Id = ++nextGiftId, FromId = from == null ? 0 : from.Id, Amount = amount, GiftId = giftId };
            to.Gifts.Add(g);
            return g;
        }

        /// <summary>Credits the gifts with these ids to their receivers, takes them off the lists, and answers the total.</summary>
        string ApplyGifts(IEnumerable<string> ids)
        {
            long total = 0;
            foreach (string id in ids)
                foreach (User r in users)
                {
                    Gift g = r.Gifts.Find(x => x.Id.ToString() == id);
                    if (g == null) continue;
                    r.Gifts.Remove(g);
                    r.Cash += g.Amount;
                    total += g.Amount;
                }
            return "{\"Amount\":\"" + total + "\",\"ProductKey\":\"0\"}";
        }

        /// <summary>A form field holding an escaped JSON string array, escaped again by the form: decoded once more.</summary>
        static List<string> IdList(string field)
        {
            if (string.IsNullOrEmpty(field)) return new List<string>();
            return WebUtility.UrlDecode(field).Trim('[', ']').Split(',').Select(x => x.Trim().Trim('"')).Where(x => x != "").ToList();
        }

        string GiftJson(Gift g)
        {
            User from = users.Find(x => x.Id == g.FromId);
            return "{\"GiftUserId\":\"" + g.Id + "\",\"GiftID\":\"" + g.GiftId + "\",\"UserID\":\"" + g.FromId + "\",\"Description\":" + Q(g.Amount + " coins")
                + ",\"Multiplier\":\"1\",\"Nickname\":" + Q(from?.Name ?? "") + ",\"FacebookID\":" + Q(from?.FacebookId ?? "")
                + ",\"PicUrl\":" + Q(PicBase + "gift.png") + ",\"UserPictureUrl\":" + Q(from == null ? "" : Pic(from)) + ",\"isGiftBack\":" + (from != null ? "true" : "false") + "}";
        }

        /// <summary>The friend and gift operations that need a session; null when the operation is not one of them.</summary>
        string FriendsAndGifts(string op, User u, Dictionary<string, string> p)
        {
            switch (op)
            {
                case "AddFriendship":
                    long.TryParse(Get(p, "UserID"), out long fid);
                    User f = users.Find(x => x.Id == fid);
                    if (f != null && f != u) { u.Friends.Add(f.Id); f.Friends.Add(u.Id); }
                    return "true";
                case "setGiftToMyFriends":
                    int.TryParse(Get(p, "GiftId"), out int giftId);
                    List<string> fbIds = IdList(Get(p, "FacebookIds"));
                    foreach (User to in users.Where(x => x != u && (IdList(Get(p, "MyFriends")).Contains(x.Id.ToString()) || (x.FacebookId != "" && fbIds.Contains(x.FacebookId)))))
                        GiveGift(u, to, GiftAmount, giftId);
                    return "true";
                case "GetMyGifts":
                    return "[" + string.Join(",", u.Gifts.Where(g => g.FromId != 0).Select(GiftJson)) + "]";
                case "GetMyGiftsCountAppId":
                    return u.Gifts.Count(g => g.FromId != 0).ToString();
            }
            return null;
        }
    }
}
