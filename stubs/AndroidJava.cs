// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) with the cross-promotion plug-in behind it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AndroidJavaObject { }

	public class AndroidJavaClass : AndroidJavaObject
	{
		const string Promo = "com.CrossPromotionUnity.ads.";
		static readonly AndroidJavaObject activity = new AndroidJavaObject();
		// The promo list that init read: an id and the path of its button image.
		static List<KeyValuePair<long, string>> ads = new List<KeyValuePair<long, string>>();
		string name;

		public AndroidJavaClass(string className) { name = className; }

		public T GetStatic<T>(string fieldName)
		{
			object r = name == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? activity : null;
			return r is T ? (T)r : default(T);
		}

		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			object r = Call(methodName, args);
			return r is T ? (T)r : default(T);
		}

		/// <summary>
		/// Only the promotion plug-in's two classes answer here: ids and image paths come from text
		/// files named by init instead of from Java, and any other class or method gives null.
		/// </summary>
		object Call(string method, object[] args)
		{
			if (name == Promo + "initialisation.CrossInterstitialAd")
			{
				if (method == "init") ads = Read((string)args[1]) ?? Read((string)args[2]) ?? new List<KeyValuePair<long, string>>();
				if (method == "showCrossAd") Console.WriteLine("[ad] cross promotion " + args[1]);
			}
			else if (name == Promo + "button_dictionary.ButtonImageDictionary")
			{
				if (method == "getSize") return ads.Count;
				int i = args.Length > 0 && args[0] is int ? (int)args[0] : -1;
				if (i < 0 || i >= ads.Count) return null;
				if (method == "getAdsID") return ads[i].Key;
				if (method == "getAdsButtonImage") return File.Exists(ads[i].Value) ? File.ReadAllBytes(ads[i].Value) : new byte[0];
			}
			return null;
		}

		static List<KeyValuePair<long, string>> Read(string file)
		{
			string[] lines;
			try { lines = File.ReadAllLines(file); }
			catch (Exception) { return null; }
			List<KeyValuePair<long, string>> list = new List<KeyValuePair<long, string>>();
			string dir = Path.GetDirectoryName(Path.GetFullPath(file));
			foreach (string line in lines)
			{
				string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				long id;
				if (parts.Length > 0 && long.TryParse(parts[0], out id))
					list.Add(new KeyValuePair<long, string>(id, parts.Length > 1 ? Path.Combine(dir, parts[1]) : ""));
			}
			return list;
		}
	}
}
