// Stand-in for NGUI, the UI plug-in.
using UnityEngine;

public class UIWidget : MonoBehaviour {
}

public class UILabel : UIWidget {

	public string text;
}
