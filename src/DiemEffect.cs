using UnityEngine;

public class DiemEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Puts the score text's mesh on a sorting order above default sprites so it draws on top
		// of them.
		gameObject.GetComponent<MeshRenderer>().sortingLayerName = "Default";
		gameObject.GetComponent<MeshRenderer>().sortingOrder = 20;
		// Floats up 0.2 units over 0.8 s; Destroy uses the same 0.8 s so the object disappears
		// when the tween ends.
		iTween.MoveTo(gameObject, iTween.Hash("y",transform.position.y + 0.2f,
		                                      "time",0.8f,
		                                      "easetype",iTween.EaseType.easeInOutQuad));
		Destroy(gameObject,0.8f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
