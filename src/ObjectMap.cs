/*
 * Holds one level's five integer settings, parsed with Int16.Parse; the line list is not kept.
 * Non-numeric or out-of-range text throws.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ObjectMap {
	public int speed;
	public int type;
	public int win;
	public int que;
	public int bong;
	public ObjectMap( List<string> stringMap, string _speed,string _type,string _win,string _que,string _bong){
			speed=Int16.Parse(_speed);
			type=Int16.Parse(_type);
			win=Int16.Parse(_win);
			que=Int16.Parse(_que);
			bong=Int16.Parse(_bong);
	}
	
}
