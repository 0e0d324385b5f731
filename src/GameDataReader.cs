/*
 * Loads level and gun data from two XML files in Resources into lists of serializable classes on
 * Awake, and keeps one instance across scenes through a static Instance. Season data nests three
 * deep: each season element's last child lists series, each series' last child lists levels, and
 * each level's child tags fill a Levels object. Gun store data nests two deep: each store
 * element's children are guns whose tags fill MyGuns. Callers reach a level through zero-based
 * indexes with getSeriesWithID and getLevelsWithId.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class GameDataReader:MonoBehaviour{

	/// <summary>
	/// The first instance to run Awake sets this field; later copies destroy their GameObject.
	/// </summary>
	public static GameDataReader Instance;

	public List<Seasons> AllSeason;

	public List<GunStore> AllGuns;

	private TextAsset GameData;

	private TextAsset GunStoreData;

	//------------------- Declaring data structures & reading Methods -------------//

	[Serializable]
	public class Seasons{

		public string Name;

		public List<Series> listOfSeries;

		/// <summary>
		/// Builds one Series from each child of the season's last child. The season's Name is its
		/// element tag name, not its text.
		/// </summary>
		public Seasons(XmlNode SeasonDataNode){

			listOfSeries=new List<Series>();

			Name = SeasonDataNode.Name;

			for (int i = 0; i < SeasonDataNode.LastChild.ChildNodes.Count; i++) {
				
				XmlNode seriesNode = SeasonDataNode.LastChild.ChildNodes.Item(i);

				Series newSeries=new Series(seriesNode);

				listOfSeries.Add(newSeries);
			}
		}
		/// <summary>
		/// A zero-based index into listOfSeries. An index outside 0 to Count-1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public Series getSeriesWithID(int id){

			return listOfSeries[id];

		}
	}

	[Serializable]
	public class Series {
		
		public string Name;

		public List<Levels> listOfLevels;

		/// <summary>
		/// Like Seasons, it reads only the last child of the series element, and each of that
		/// child's children becomes one Levels in document order.
		/// </summary>
		public Series(XmlNode seriesNode){

			listOfLevels=new List<Levels>();

			Name = seriesNode.Name;

			seriesNode = seriesNode.LastChild;

			for (int i = 0; i < seriesNode.ChildNodes.Count; i++) {

				XmlNode level_values = seriesNode.ChildNodes.Item(i);

				Levels newLevel=new Levels(level_values);

				listOfLevels.Add(newLevel);
			}

		}
		/// <summary>
		/// A zero-based index, so the first level is id 0 whatever its number tag holds.
		/// </summary>
		public Levels getLevelsWithId(int id){

			return listOfLevels [id];

		}
	}

	[Serializable]
	public class Levels {

		public int levelNo { get; set; }

		public string Objective;

		public float LevelTime;

		public int GoldReward;

		public int CashReward;

		public int Xp;

		public string Gun;

		public int Chiefs;

		public int Commandors;

		public int Soldiers;

		public int Rangers;

		public string MainTarget;

		public string GunType;


		 /// <summary>
		 /// Fills only the fields whose tags appear. Missing tags keep default values such as 0 or
		 /// null. Commandors, Soldiers and Rangers are never read. A badly formed number
		 /// makes Int32.Parse throw.
		 /// </summary>
		 public Levels(XmlNode levelDataNode){
			
			// Tags not matched below are skipped, and a repeated tag overwrites the earlier value.
			for (int i = 0; i < levelDataNode.ChildNodes.Count; i++) {
				
				XmlNode levelVar = levelDataNode.ChildNodes.Item (i);

				if (levelVar.Name.Equals ("number")) {
					
					levelNo = Int32.Parse (levelVar.InnerText);

				} else if (levelVar.Name.Equals ("objective")) {
					
					Objective = levelVar.InnerText;

				} else if (levelVar.Name.Equals ("reward_gold")) {
					
					GoldReward = Int32.Parse (levelVar.InnerText);

				} else if (levelVar.Name.Equals ("reward_cash")) {
					
					CashReward = Int32.Parse (levelVar.InnerText);

				} else if (levelVar.Name.Equals ("gun")) {
					
					Gun = levelVar.InnerText;

				} else if (levelVar.Name.Equals ("xp")) {
					
					Xp = Int32.Parse (levelVar.InnerText);

				} else if (levelVar.Name.Equals ("chief")) {
					
					Chiefs = Int32.Parse (levelVar.InnerText);
				
				} else if (levelVar.Name.Equals ("time")) {
					
					// The data writes a decimal point whatever the device's culture.
					LevelTime = float.Parse (levelVar.InnerText, System.Globalization.CultureInfo.InvariantCulture);

				} else if (levelVar.Name.Equals ("target")) {
					
					MainTarget = levelVar.InnerText;

				} else if (levelVar.Name.Equals ("gun_type")) {

					GunType = levelVar.InnerText;

				}
			}
		}
	}


	[Serializable]
	public class GunStore{

		public string Name;

		public List<MyGuns> listOfGuns;

		/// <summary>
		/// Unlike Seasons and Series, this reads the store element's own children, so every child
		/// becomes a MyGuns whatever its tag.
		/// </summary>
		public GunStore(XmlNode StoreNode){
			
			listOfGuns=new List<MyGuns>();

			Name = StoreNode.Name;

			for (int i = 0; i < StoreNode.ChildNodes.Count; i++) {

				XmlNode gunChild = StoreNode.ChildNodes.Item(i);

				MyGuns newGun=new MyGuns(gunChild);

				listOfGuns.Add(newGun);
			}
		}
	}

	[Serializable]
	public class MyGuns{

		public string Name;

		public string PriceType;

		public int Price;

		public int Clip;

		public int Accuracy;

		public int Damage;

		public int Range;

		/// <summary>
		/// Fills fields tag by tag like Levels: unknown tags are ignored, missing ones leave 0 or
		/// null, and a non-numeric price_value, clip, accuracy, damage or range makes Int32.Parse
		/// throw.
		/// </summary>
		public MyGuns(XmlNode gunNode){

			for (int i = 0; i < gunNode.ChildNodes.Count; i++) {

				XmlNode storeNode = gunNode.ChildNodes.Item (i);

				if (storeNode.Name.Equals ("name")) {

					Name = storeNode.InnerText;

				} else if (storeNode.Name.Equals ("price_value")) {

					Price = Int32.Parse (storeNode.InnerText);

				} else if (storeNode.Name.Equals ("price_type")) {

					PriceType = storeNode.InnerText;

				} else if (storeNode.Name.Equals ("clip")) {

					Clip = Int32.Parse (storeNode.InnerText);

				} else if (storeNode.Name.Equals ("accuracy")) {

					Accuracy = Int32.Parse (storeNode.InnerText);

				} else if (storeNode.Name.Equals ("damage")) {

					Damage = Int32.Parse (storeNode.InnerText);

				} else if (storeNode.Name.Equals ("range")) {

					Range = Int32.Parse (storeNode.InnerText);

				}
			}
		}
	}

	//------------------- // Declaring data structures & reading Methods -------------//

	//------------------- Methods -------------//
	//-----------------------------------------------------------------------------------//

	void Awake(){
		
		// Keeps the first instance across scene loads and destroys the GameObject of any later
		// duplicate.
		if (Instance == null){
			Instance = this;
			DontDestroyOnLoad (this);
		}else if(Instance != this){
			Destroy(gameObject);
		}

		GameData = Resources.Load ("CustomData/GameData") as TextAsset;

		// A missing resource skips parsing and leaves the list as it was.
		if (GameData != null) {
			ReadingSeason (GameData.text);
		}

		GunStoreData = Resources.Load ("CustomData/GunStoreData") as TextAsset;

		if (GunStoreData != null) {
			ReadingGunStore (GunStoreData.text);
		}

	}

	void ReadingSeason (string file)
	{
		XmlDocument doc = new XmlDocument ();

		doc.LoadXml (file);

		// Seasons are the children of the last child of the document's last node. The list below
		// is rebuilt from scratch on each call.
		XmlNode Season_Node = doc.LastChild.LastChild;

		AllSeason = new List<Seasons> ();

		for (int i = 0; i < Season_Node.ChildNodes.Count; i++) {

			XmlNode Season = Season_Node.ChildNodes.Item (i);

			Seasons S1=new Seasons(Season);

			// Logs each season name to the Unity console.
			print(S1.Name);

			AllSeason.Add (S1);

		}


	}

	void ReadingGunStore (string file)
	{
		XmlDocument doc = new XmlDocument ();

		doc.LoadXml (file);

		// Uses the same root lookup as ReadingSeason, applied to the gun store file.
		XmlNode GunStore_Node = doc.LastChild.LastChild;

		AllGuns = new List<GunStore> ();

		for (int i = 0; i < GunStore_Node.ChildNodes.Count; i++) {

			XmlNode Store = GunStore_Node.ChildNodes.Item (i);

			GunStore gs=new GunStore(Store);

			AllGuns.Add (gs);

		}
	}
}
