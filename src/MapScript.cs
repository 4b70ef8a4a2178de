/*
 * Loads level entries from the Resources text asset Map/map into a static list of ObjectMap
 * objects, and serves them by count or index. Lines are gathered until one containing Map, whose
 * dash-separated fields build one entry.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

public static class MapScript  {

	public static string fileMapPath ;

	private static List<ObjectMap> listObjectMap=new List<ObjectMap>();
	
	
	//-------- READ
	public static void LoadMap(){
		fileMapPath="Map/map";
		listObjectMap.Clear();
		try{
			// This only logs; the asset itself is read through Resources.Load below.
			if(File.Exists(fileMapPath)){
				Debug.Log(" ton tai");
			}
			TextAsset txt = Resources.Load(fileMapPath) as TextAsset;
			StringReader reader= new StringReader(txt.text);
			List<string> listString=new List<string>();
			using (reader) {
				string line = string.Empty;
				string type=string.Empty ;
				string speed= string.Empty;
				string win= string.Empty;
				string qua=string.Empty;
				string bong=string.Empty;
				while ((line = reader.ReadLine())!= null)
				{
					if(line.Contains("Map")){
						string[] sString=line.Split('-');
						// A header like Map-1-3-5-2-10 splits into six parts: type 1, speed 3, win
						// 5, qua 2, bong 10. With any other part count, the previous header's
						// values are reused.
						if(sString.Length==6){
							type=sString[1];
							speed=sString[2];
							win=sString[3];
							qua=sString[4];
							bong=sString[5];
						}
						listObjectMap.Add(new ObjectMap(listString,speed,type,win,qua,bong));
						listString.Clear();
					}else{
						listString.Add(line);
					}	
				} 
			}
			reader.Close();
		}catch(Exception e){
			Debug.Log(e.Message);
			
		}	
	}
	public static int GetCount(){
		if(listObjectMap.Count==0){
			LoadMap();
		}
		return listObjectMap.Count;
	}
	
	public static ObjectMap  GetObjectMap(int map){
		// Clearing first means every call reloads the asset and rebuilds the whole list.
		listObjectMap.Clear();
		if(listObjectMap.Count==0){
			LoadMap();
		}
		if(map<listObjectMap.Count){
			return listObjectMap[map];
		}else{
			return null;
		}
	}
		
}
