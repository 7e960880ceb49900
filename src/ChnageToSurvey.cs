/*
 * Each frame, shows the second button and text and hides the first while DisplayObjects reports a
 * change to survey, and does the reverse otherwise. Both arrays need two entries.
 */
using UnityEngine;

public class ChnageToSurvey : MonoBehaviour {
	private DisplayObjects displayObj;

    public GameObject[] buttons;
	public GameObject[] text;
	// Use this for initialization
	void Start () {
	
		displayObj = FindObjectOfType<DisplayObjects>();
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
		if(displayObj.getChangeToSurvey())
		{
				buttons[0].SetActive(false);
				text[0].SetActive(false);
				
				buttons[1].SetActive(true);
				text[1].SetActive(true);
		}
		else
		{
				buttons[0].SetActive(true);
				text[0].SetActive(true);
				
				buttons[1].SetActive(false);
				text[1].SetActive(false);
		}
	
	
	}
}
