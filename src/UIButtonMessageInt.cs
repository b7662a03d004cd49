/*
 * Turns NGUI input events into a SendMessage call naming functionName, passing num as the
 * argument. trigger chooses which event counts: hover enter or exit, press, release, click or
 * double click.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonMessageInt : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}
	public int num=0;
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	/// <summary>
	/// Stops OnEnable from sending before Start has run. Later re-enables recheck the hover state,
	/// so an already highlighted button can fire OnMouseOver.
	/// </summary>
	bool mStarted = false;

	void Start () { mStarted = true; }

	void OnEnable ()
	{
		if (mStarted)
			OnHover(UICamera.IsHighlighted(gameObject));
	}

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (isOver && trigger == Trigger.OnMouseOver)	Send();
			if (!isOver && trigger == Trigger.OnMouseOut)	Send();
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && trigger == Trigger.OnPress) Send();
			if (!isPressed && trigger == Trigger.OnRelease) Send();
		}
	}

	void OnSelect (bool isSelected)
	{
		// Deselecting always counts as a hover exit. Selecting counts as a hover enter only under
		// the controller scheme.
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
			OnHover(isSelected);
	}

	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick) Send();
	}

	void Send ()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		// Once this fallback is assigned, target stays pointing at this object.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// The results include target itself and exclude inactive children, so the message
			// reaches target plus its active descendants.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();

			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
		}
	}
}
