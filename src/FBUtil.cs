using System.Collections.Generic;
using Facebook.MiniJSON;

/// <summary>
/// Reads the Graph API's profile and friend lists into the plain dictionaries the game keeps.
/// </summary>
public static class FBUtil
{
	/// <summary>
	/// The profile's id, name and gender, and its picture address under "url".
	/// </summary>
	public static Dictionary<string, string> DeserializeJSONProfile(string response)
	{
		Dictionary<string, string> profile = new Dictionary<string, string>();
		Dictionary<string, object> data = Json.Deserialize(response) as Dictionary<string, object>;
		if (data == null)
		{
			return profile;
		}
		foreach (string key in new string[] { "id", "first_name", "name", "gender" })
		{
			if (data.ContainsKey(key) && data[key] != null)
			{
				profile[key] = data[key].ToString();
			}
		}
		string url = PictureUrl(data);
		if (url != null)
		{
			profile["url"] = url;
		}
		return profile;
	}

	/// <summary>
	/// The entries of a friend list reply ("data"); an unreadable reply gives none.
	/// </summary>
	public static List<object> DeserializeJSONFriends(string response)
	{
		Dictionary<string, object> reply = Json.Deserialize(response) as Dictionary<string, object>;
		object data;
		if (reply == null || !reply.TryGetValue("data", out data) || !(data is List<object>))
		{
			return new List<object>();
		}
		return (List<object>)data;
	}

	/// <summary>
	/// Each friend as id, name and url of the picture.
	/// </summary>
	public static List<Dictionary<string, string>> getFriends(List<object> friends)
	{
		List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
		foreach (object item in friends)
		{
			Dictionary<string, object> friend = item as Dictionary<string, object>;
			if (friend == null)
			{
				continue;
			}
			Dictionary<string, string> entry = new Dictionary<string, string>();
			entry["id"] = friend.ContainsKey("id") ? friend["id"].ToString() : string.Empty;
			entry["name"] = friend.ContainsKey("name") ? friend["name"].ToString() : string.Empty;
			entry["url"] = PictureUrl(friend) ?? string.Empty;
			list.Add(entry);
		}
		return list;
	}

	/// <summary>
	/// The Facebook ids of the friends.
	/// </summary>
	public static List<string> getFriendsForFacebook1(List<object> friends)
	{
		List<string> ids = new List<string>();
		foreach (Dictionary<string, string> friend in getFriends(friends))
		{
			ids.Add(friend["id"]);
		}
		return ids;
	}

	private static string PictureUrl(Dictionary<string, object> user)
	{
		object picture;
		if (!user.TryGetValue("picture", out picture) || !(picture is Dictionary<string, object>))
		{
			return null;
		}
		object data;
		if (!((Dictionary<string, object>)picture).TryGetValue("data", out data) || !(data is Dictionary<string, object>))
		{
			return null;
		}
		object url;
		return ((Dictionary<string, object>)data).TryGetValue("url", out url) && url != null ? url.ToString() : null;
	}
}
