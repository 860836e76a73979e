// Stand-in for the UI kit's label: it keeps the text it is given; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}
