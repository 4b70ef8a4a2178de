using UnityEngine;
using System;
using System.Collections.Generic;

public class ObjectMap {
	public int speed;
	public int type;
	public int win;
	public int que;
	public int bong;
	/// <summary>
	/// Values are parsed as Int16, so anything outside -32768..32767 throws.
	/// </summary>
	public ObjectMap( List<string> stringMap, string a,string b,string c,string d,string e){
			speed=Int16.Parse(a);
			type=Int16.Parse(b);
			win=Int16.Parse(c);
			que=Int16.Parse(d);
			bong=Int16.Parse(e);
	}
	
}
