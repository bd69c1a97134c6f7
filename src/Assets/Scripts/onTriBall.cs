using UnityEngine;

public class onTriBall : MonoBehaviour {

	private Vector3 pos;

	// Use this for initialization
	void Start () {
		pos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="Player"){

			Instantiate(Resources.Load("ForceEffect2"), col.transform.position, transform.rotation);
	
			
			Instantiate(Resources.Load("sparkDown"), col.transform.position, transform.rotation);
			col.transform.SendMessage("Reset");
		}
	}
}
