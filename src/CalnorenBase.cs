using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CalnorenBase : MonoBehaviour {
	

	//Hàm di chuyển 1 đồng vật theo vector
	public void MoveVector(GameObject _gameObject,Vector3 _direction, int speed)
	{
		// The Time.deltaTime factor makes speed a rate in units per second, whatever the frame
		// rate.
		_gameObject.transform.Translate(_direction * Time.deltaTime * speed);
	}
	//Hàm chuyển giá trị vị trí cho 1 vật thể
	public void MoveCoordinatesPosition(GameObject _gameObject,float _distanceX,float _distanceY)
	{
		// Only x and y change. z is kept.
		Vector3 vector3=_gameObject.transform.position;
		vector3.x+=_distanceX;
		vector3.y+=_distanceY;
		_gameObject.transform.position=vector3;
	}
	//Hàm chuyển giá trị localPosition cho 1 vật thể
	public void MoveCoordinatesLocalPosition(GameObject _gameObject,float _distanceX,float _distanceY)
	{
		Vector3 vector3=_gameObject.transform.localPosition;
		vector3.x+=_distanceX;
		vector3.y+=_distanceY;
		_gameObject.transform.localPosition=vector3;
	}
	//Hàm chuyển giá trị localPosition cho 1 vật thể có giới hạn
	public void MoveCoordinatesLocalPositionClamp(GameObject _gameObject,float _distanceX,float _distanceY,float maxX,float maxY,float minX,float minY)
	{
		Vector3 v=_gameObject.transform.localPosition;
		v.x+=_distanceX;
		v.y+=_distanceY;
		// The clamp is applied after the offset is added, so a large step stops at the limit. z is
		// never clamped.
		_gameObject.transform.localPosition=new Vector3(Mathf.Clamp(v.x,minX,maxX),Mathf.Clamp(v.y,minY,maxY),v.z);
	}
	//Hàm di chuyển hai điểm với vị trí bằng nhau.
	public void MoveTwoPointPosition(GameObject _gameObject,Vector3 target, float time)
	{
		StartCoroutine(MoveObjectPosition(_gameObject.transform, _gameObject.transform.position, target, time));
	}
	//Hàm di chuyển hai điểm với vị trí bằng nhau.
	
	public void MoveTwoPointLocalPosition(GameObject _gameObject,Vector3 target, float time)
	{
		StartCoroutine(MoveObjectLocalposition(_gameObject.transform, _gameObject.transform.localPosition, target, time));
	}
	
	/// <summary>
	/// i can pass 1 on the last frame. Vector3.Lerp clamps t, so the move ends exactly on endPos.
	/// For example, a time of 0.5 gives a rate of 2, which is about 30 frames at 60 fps.
	/// </summary>
	IEnumerator MoveObjectPosition(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		var i= 0.0f;
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i+= Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	IEnumerator MoveObjectLocalposition(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		Debug.Log("a");
		var i= 0.0f;
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i+= Time.deltaTime * rate;
			thisTransform.localPosition = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public void MoveRigidbody(){
		
    }
	//Hàm đồng vật thể thu nhỏ hoặc phóng to.
	
	public void ChangeScale(Vector3 formScale,Vector3 toScale,float time)
	{
		StartCoroutine(ScaleOut(formScale,toScale,time));
	}
	
	/// <summary>
	/// Each step lerps from the current scale rather than a fixed start, so the change eases out.
	/// The loop runs until Unity's approximate Vector3 comparison finds the scale equal to toScale.
	/// </summary>
	IEnumerator ScaleOut(Vector3 formScale,Vector3 toScale,float time) {
	    float currentTime = 0.0f;
	
	    do {
	       	transform.localScale = Vector3.Lerp(transform.localScale, toScale, currentTime / time);
	        currentTime += Time.deltaTime;
	        yield return null;
	    } while (transform.localScale != toScale);
	}
	
	
	//Hàm tạo 1 đối tượng mới
	
	public GameObject createGameobject(bool _parent, Vector3 _position, Vector3 _scale,GameObject _gameObject,GameObject _objParent)
	{
		GameObject newObject= Instantiate(_gameObject) as GameObject;			
		if(_parent)
		{
			// Parenting comes first, so the position and scale below are local to the parent.
			// Without a parent they act as world values.
			newObject.transform.parent=_objParent.transform;
		}
		newObject.transform.localPosition=_position;
		newObject.transform.localScale= _scale;
		return newObject;
	}	
	
	//Hàm quay 1 vật thể no ra 
	
	public void Rotate(float angle)
	{
		transform.Rotate(Vector3.forward*Time.deltaTime*(angle));
	}
	
	//Hàm quay vật cho đến khi nào chạm vào 1 điểm
	
	public void RotateFollowing(GameObject _gameobject,Vector3 _touchPosition){
		 Vector3 direction = _touchPosition - transform.position;
	     // The added 90 turns the object's up axis, not its right axis, toward the point. The
	     // direction is measured from this component's position.
	     float angle = Mathf.Atan2(direction.y, direction.x)* Mathf.Rad2Deg + 90;
	     _gameobject.transform.rotation= Quaternion.AngleAxis (angle, Vector3.forward);
	}
	
	//Hàm cho 1 đối tượng tk2dSprite thay đổi hình ảnh theo id
	public void setSpriteObject(tk2dSprite _tk2dObject, int idSprite) {
		_tk2dObject.spriteId = idSprite;
	}
	
	//Hàm chuyển cảnh 
	
	public void callScene(string _nameScene)
	{
		Application.LoadLevel(_nameScene);
	}
	
	//Hàm trả về tỷ lệ màn hình không đổi
	public Vector2 ratioScreen()
	{
		// Ratio against a 1136x640 reference. A 2272x1280 screen gives 2 on both axes.
		return new Vector2(Screen.width/1136.0f,Screen.height/640.0f);
	}
	
	//Tạo bộ mảng thay vì  Instantiate nhiều lần.
	
	public void AddDataList(int coutList,List<GameObject> _list,GameObject _object, GameObject _parent){
		// Appends coutList inactive copies, parented under _parent, to _list. A count of zero or
		// less adds none.
		for(int i=0;i<coutList;i++)
		{
			GameObject obj=Instantiate(_object) as GameObject;
			obj.transform.parent=_parent.transform;
			obj.transform.localPosition=Vector3.zero;
			obj.transform.localScale=Vector3.one;
			_list.Add(obj);
			obj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Reads the first coutList entries of _object, so the list must hold at least that many.
	/// </summary>
	public void AddDataListTk2dSprite(int coutList,List<tk2dSprite> _list, List<GameObject> _object){
		for(int i=0;i<coutList;i++)
		{
			tk2dSprite sprite= _object[i].GetComponent<tk2dSprite>();
			_list.Add(sprite);
		}
	}
	
	//Lấy gameObject không active trong danh sách và set activeTrue;
	
	public void setActiveGameObjectInList(List<GameObject> listObj){
		// Activates only the first inactive object. If all are active, nothing changes.
		for(int i=0;i<listObj.Count;i++)
		{
			if(!listObj[i].activeInHierarchy)
			{
				listObj[i].SetActive(true);
				break;
			}
		}
	}
	/// <summary>
	/// Returns 0 both when index 0 was activated and when no inactive object exists.
	/// </summary>
	public int getActiveGameObjectInList(List<GameObject> listObj){
		int value=0;
		for(int i=0;i<listObj.Count;i++)
		{
			if(!listObj[i].activeInHierarchy)
			{
				listObj[i].SetActive(true);
				value=i;
				break;
			}
		}
		return value;
	}
}
