/*
 * Static game state shared by scripts: TaoBong reads playGame and countBallWin, and sets winner,
 * die and countBall.
 */
using UnityEngine;

public class Common : MonoBehaviour {
	public	static bool playGame = false;
	public	static bool sound = false;
	public static int score = 0;
	public	static bool die=false;
	public	static bool vibrate = false;
	public	static int countBall=0;
    public  static int countBallWin=0;
	public  static bool winner=false;
}
