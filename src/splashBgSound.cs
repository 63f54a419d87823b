/*
 * Loads the HomeScene level as soon as this component starts.
 */
using UnityEngine;

public class splashBgSound : MonoBehaviour
{
	/// <summary>
	/// Unity calls Start once, before the component's first frame update.
	/// </summary>
	void Start (){
		Application.LoadLevel("HomeScene");
	}
}
