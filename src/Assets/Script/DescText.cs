/*
 * Sets the text and color of the UILabel on this object.
 */
using UnityEngine;

public class DescText : MonoBehaviour {

	public void SetLabelText(string str, Color color)
	{
		GetComponent<UILabel>().text = str;
		GetComponent<UILabel>().color = color;
	}
}
