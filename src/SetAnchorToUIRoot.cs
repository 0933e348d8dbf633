/*
 * Anchors this NGUI widget to the object named "UI Root" with zero offsets on every side, so it
 * fills that root. The root is found once in Awake. Anchors refresh only when the object is
 * enabled.
 */
using UnityEngine;

public class SetAnchorToUIRoot : MonoBehaviour 
{
	private UIWidget mUiWidget;
	private GameObject mUIRoot;


	void Awake () {
		mUiWidget = GetComponent<UIWidget>();
		mUIRoot = GameObject.Find("UI Root");	
	}
	
	void OnEnable () {
		if(mUIRoot != null)
		{
			mUiWidget.SetAnchor(mUIRoot,0,0,0,0);
			// Anchors are worked out again only on enable, not every frame.
			mUiWidget.updateAnchors = UIRect.AnchorUpdate.OnEnable;
		}
		else
		{
			Debug.LogWarning ("Can't find UI Root");	
		}
	}

}
