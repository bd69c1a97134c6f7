/*
 * Reacts to an object tagged "Player" entering this trigger, picking a behaviour from the string
 * s. It can finish a level, or launch the player's rigidbody in a set direction with sounds and
 * effects. OnTriggerEnter hands every contact to CheckType; delayed launches run as coroutines
 * started by name, which wait 0.8 seconds before applying force. Some cases set the static
 * GameManager.ballMagnitude to 12 and use Invoke to schedule ResetForceApplied, which sets it back
 * to 1.5. Nothing reacts while the "pause" PlayerPrefs string equals "true".
 */
using UnityEngine;
using System.Collections;

public class onTriggerP : MonoBehaviour {


	/// <summary>
	/// Chooses the case in CheckType; a value that matches no case makes contact do nothing.
	/// </summary>
	public string s;
	/// <summary>
	/// Found by tag in Start, so a GameManager-tagged object must be in the scene before LoadLevel
	/// runs.
	/// </summary>
	GameObject GameM;

	// Use this for initialization
	void Start () {
		 GameM = GameObject.FindWithTag("GameManager");
	}
	

	void Update () {

	}
	void OnTriggerEnter(Collider col){
		CheckType(col);
	}

	/// <summary>
	/// Invoked 1 second after the "b3On" case sets "open" to 1, returning the door animator to 0;
	/// the door is looked up by name on each call.
	/// </summary>
	void OffB3(){
		GameObject.Find("board3Door").GetComponent<Animator>().SetInteger("open", 0);
	}

	/// <summary>
	/// ballMagnitude is static, so a pending Invoke from any trigger sets it back to 1.5 for
	/// everyone.
	/// </summary>
	void ResetForceApplied(){
		GameManager.ballMagnitude = 1.5f;
	}

	void LoadLevel(){
		GameM.SendMessage("LoadLevel");
	}

	/// <summary>
	/// Forces are scaled by mass, so the change in velocity does not depend on the ball: mass 2
	/// gives (0, 800, 40). Unlike the other Force coroutines, velocity is not zeroed first, so the
	/// ball keeps its incoming motion.
	/// </summary>
	IEnumerator ForceUpPoint(Collider col){
		yield return new WaitForSeconds(0.8f);
		Instantiate(Resources.Load("ringFEffect"), new Vector3(transform.position.x, transform.position.y + .7f, transform.position.z), transform.rotation);
		Instantiate(Resources.Load("ForceEffect"), transform.position, transform.rotation);
		col.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		col.transform.rigidbody.AddForce(0, col.rigidbody.mass*400, col.rigidbody.mass*20);
		AudioSource.PlayClipAtPoint (Resources.Load("BALLF") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		Invoke("ResetForceApplied", .6f);
	}

	/// <summary>
	/// After the 0.8 s wait, velocity is zeroed and then the force is applied, so the launch does
	/// not depend on how the ball arrived: mass 1 gives (0, 300, 100).
	/// </summary>
	IEnumerator ForceZPos(Collider col){
		yield return new WaitForSeconds(0.8f);
		AudioSource.PlayClipAtPoint (Resources.Load("BALLF") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		Debug.Log("kjalkdsfjl");
		col.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		col.transform.rigidbody.velocity = new Vector3(0, 0, 0);
		col.transform.rigidbody.AddForce(0, col.rigidbody.mass*300, col.rigidbody.mass*100);
		Instantiate(Resources.Load("ringFEffect"), new Vector3(transform.position.x, transform.position.y + .7f, transform.position.z), transform.rotation);
		Instantiate(Resources.Load("ForceEffect"), transform.position, transform.rotation);
	}

	/// <summary>
	/// Same steps as ForceZPos, but with a stronger push toward negative z: mass 1 gives (0, 300,
	/// -150).
	/// </summary>
	IEnumerator ForceZNeg(Collider col){
		yield return new WaitForSeconds(0.8f);
		AudioSource.PlayClipAtPoint (Resources.Load("BALLF") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		Debug.Log("kjalkdsfjl");
		col.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		col.transform.rigidbody.velocity = new Vector3(0, 0, 0);
		col.transform.rigidbody.AddForce(0, col.rigidbody.mass*300, -(col.rigidbody.mass*150));
		Instantiate(Resources.Load("ringFEffect"), new Vector3(transform.position.x, transform.position.y + .7f, transform.position.z), transform.rotation);
		Instantiate(Resources.Load("ForceEffect"), transform.position, transform.rotation);
	}

	/// <summary>
	/// Mirror of ForceXPos: mass 1 gives (-100, 300, 0).
	/// </summary>
	IEnumerator ForceXNeg(Collider col){
		yield return new WaitForSeconds(0.8f);
		AudioSource.PlayClipAtPoint (Resources.Load("BALLF") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		Debug.Log("X Neg");
		col.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		col.transform.rigidbody.velocity = new Vector3(0, 0, 0);
		col.transform.rigidbody.AddForce(-(col.rigidbody.mass*100), col.rigidbody.mass*300, 0);
		Instantiate(Resources.Load("ringFEffect"), new Vector3(transform.position.x, transform.position.y + .7f, transform.position.z), transform.rotation);
		Instantiate(Resources.Load("ForceEffect"), transform.position, transform.rotation);
	}

	/// <summary>
	/// Mass 1 gives (100, 300, 0) after velocity is zeroed.
	/// </summary>
	IEnumerator ForceXPos(Collider col){
		yield return new WaitForSeconds(0.8f);
		AudioSource.PlayClipAtPoint (Resources.Load("BALLF") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
		Debug.Log("X Pos");
		col.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		col.transform.rigidbody.velocity = new Vector3(0, 0, 0);
		col.transform.rigidbody.AddForce((col.rigidbody.mass*100), col.rigidbody.mass*300, 0);
		Instantiate(Resources.Load("ringFEffect"), new Vector3(transform.position.x, transform.position.y + .7f, transform.position.z), transform.rotation);
		Instantiate(Resources.Load("ForceEffect"), transform.position, transform.rotation);
	}



	void CheckType(Collider col){
		// The pause flag is compared as a string, so any value other than "true" lets the trigger
		// act.
		if (col.gameObject.tag == "Player" && PlayerPrefs.GetString("pause")!="true"){
			switch(s){
			case "DPoint":
				AudioSource.PlayClipAtPoint (Resources.Load("BUTTONSEL") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				// Clamping to length 0 stops the ball; the downward 20 is not scaled by mass.
				col.rigidbody.velocity = Vector3.ClampMagnitude(col.rigidbody.velocity, 0);
				col.rigidbody.AddForce(0, -20, 0);
				GameManager.ballCount++;
				Instantiate(Resources.Load("distEffect"), new Vector3(transform.position.x, transform.position.y + .5f, transform.position.z), transform.rotation);
				Instantiate(Resources.Load("coneEffect"), new Vector3(transform.position.x, transform.position.y + .5f, transform.position.z), transform.rotation);
				// LoadLevel runs 0.25 s later on this component, after the player's parent object
				// below has been destroyed; the Destroy call needs the collider to have a parent.
				Invoke("LoadLevel", .25f);
				Destroy (col.transform.parent.gameObject);
				break;
			
		case "ForceUpPoint":
			AudioSource.PlayClipAtPoint (Resources.Load("BALLIn") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
			// The coroutine is started by its name as a string, so the string has to match the
			// method name exactly.
			StartCoroutine("ForceUpPoint", col);
			break;
			
			case "b3On":
				GameManager.ballMagnitude = 12.0f;
				GameObject.Find("board3Door").GetComponent<Animator>().SetInteger("open", 1);
				Invoke("OffB3", 1f);
				col.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
				// The push along negative x is immediate and keeps the current velocity; the door
				// closes 1 s later and ballMagnitude is reset 0.6 s later.
				col.transform.rigidbody.AddForce(-col.rigidbody.mass*700, 0, 0);
				Invoke("ResetForceApplied", .6f);
				break;
				
			case "ForceC":
				AudioSource.PlayClipAtPoint (Resources.Load("BALLIn") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				GameManager.ballMagnitude = 12.0f;
				Instantiate(Resources.Load("ringFEffect"), new Vector3(transform.position.x, transform.position.y + .7f, transform.position.z), transform.rotation);
				Instantiate(Resources.Load("ForceEffect"), transform.position, transform.rotation);
				col.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
				
				col.transform.rigidbody.velocity = new Vector3(0, 0, 0);
				
				// Needs an object named DBoard4. AddForce pushes in world space, so the LookAt
				// turn does not change the push direction.
				GameObject target = GameObject.Find("DBoard4");
				
				col.transform.LookAt(target.transform);
				col.transform.rigidbody.AddForce(col.rigidbody.mass*100, col.rigidbody.mass*300, 0);
				Invoke("ResetForceApplied", .9f);
				break;	
				
			case "ForceXP":
				AudioSource.PlayClipAtPoint (Resources.Load("BALLIn") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				Debug.Log("Yessssss");
				StartCoroutine("ForceXPos", col);
				break;
				
			case "ForceZN":
				AudioSource.PlayClipAtPoint (Resources.Load("BALLIn") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				Debug.Log("Yessssss");
				StartCoroutine("ForceZNeg", col);
				break;
				
			case "ForceZP":
				AudioSource.PlayClipAtPoint (Resources.Load("BALLIn") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				Debug.Log("Yessssss");
				StartCoroutine("ForceZPos", col);
				break;
				
			case "ForceXN":
				AudioSource.PlayClipAtPoint (Resources.Load("BALLIn") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				Debug.Log("Yessssss");
				StartCoroutine("ForceXNeg", col);
				break;
				
			case "ForceBack":
				AudioSource.PlayClipAtPoint (Resources.Load("BALLIn") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				Debug.Log("Yessssss");
				// The push is immediate and along z only: 700 times mass, with no delay and no
				// zeroing of velocity. ForceFront below is the same push in the other direction.
				col.transform.rigidbody.AddForce(0, 0, -(col.rigidbody.mass*700));
				break;
				
			case "ForceFront":
				AudioSource.PlayClipAtPoint (Resources.Load("BALLIn") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
				Debug.Log("Yessssss");
				col.transform.rigidbody.AddForce(0, 0, col.rigidbody.mass*700);
				break;
		}
		}
		}
}
