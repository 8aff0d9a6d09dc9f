/*
 * In Awake, before any Start runs, this shows player1 and other1 when the saved Player value is 2,
 * and otherwise player2 and other2, hiding the opposite pair.
 */
using UnityEngine;

public class PlayerSelected : MonoBehaviour {

	public Transform player1, player2, other1, other2;
	
	void Awake () {

		if (PlayerPrefs.GetInt ("Player") == 2) {
			player1.gameObject.SetActive (true);
			other1.gameObject.SetActive (true);
			player2.gameObject.SetActive (false);
			other2.gameObject.SetActive (false);

		} else {
			player2.gameObject.SetActive (true);
			other2.gameObject.SetActive (true);
			player1.gameObject.SetActive (false);
			other1.gameObject.SetActive (false);
		}

	}
}
