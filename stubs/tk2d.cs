// Stand-in for 2D Toolkit: a sprite keeps its sprite id and the camera its zoom; nothing is drawn.
using UnityEngine;

public class tk2dSprite : Component {
	public int spriteId;
}

public class tk2dCamera : Component {
	public float ZoomFactor = 1;
}
