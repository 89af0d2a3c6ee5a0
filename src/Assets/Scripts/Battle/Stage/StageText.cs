/*
 * Shows the saved "CurrentStage" number, or 0 if unset, in the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageText : MonoBehaviour
{
	void Start()
    {
		GetComponent<Text>().text = "Stage " + PlayerPrefs.GetInt("CurrentStage").ToString();
    }
}
